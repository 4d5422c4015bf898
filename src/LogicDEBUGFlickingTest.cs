/*
 * Debug stress component. On start it loads a fresh GameScene, and on every update it spawns two
 * one-shot enemy-appear effects at 640, 360 in the default UI container. Each effect gets a
 * physics component with a random gravity between -0.25 and 0.25 on each axis, so the particles
 * spread out. Each also gets a numbered name (enemy1, enemy2, …), which is copied to its
 * animation.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

internal class LogicDEBUGFlickingTest : ActorComponent
{
    public override void start()
    {
        base.start();
        this.simpleTimer.waitMax = 3f;
        this.simpleTimer.reset();
        MainGame.instance.gameSceneManager.loadScene(new GameScene());
    }

    public override void update()
    {
        base.update();
        this.createParticle();
        this.createParticle();
    }

    private void createParticle()
    {
        GameEffectPlayOnce gameEffectPlayOnce = GameEffectPlayOnce.createStaticFx(UIBase.defaultUIContainer, ModelFlashAnimationEnum.ENEMY_APPEAR_ANIM, 640f, 360f);
        gameEffectPlayOnce.physicComponent = PhysicComponent.addToActor(gameEffectPlayOnce);
        gameEffectPlayOnce.physicComponent.gravX = MathFlash.random() * 0.5f - 0.25f;
        gameEffectPlayOnce.physicComponent.gravY = MathFlash.random() * 0.5f - 0.25f;
        this.count++;
        gameEffectPlayOnce.name = "enemy" + this.count;
        gameEffectPlayOnce.renderComponent.animView.anim.name = gameEffectPlayOnce.name;
    }

    private int count;

    private SimpleTimer simpleTimer = new SimpleTimer();
}
