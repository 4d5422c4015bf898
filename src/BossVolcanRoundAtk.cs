// The volcano boss's round attack: from where the boss lands on the water two runners race out left and right along it, throwing spikes up behind them.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// The runners are made in start at the attack's place; they throw through
/// LogicBossVolcanRoundAtkParticle, seeded by this attack, and go once they leave the view.
/// </summary>
public class BossVolcanRoundAtk : Spawn
{
    public const float RUNNER_SPEED = 8f;

    public BossVolcanRoundAtk()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.boundsFOV.bottom;
    }

    public override void start()
    {
        base.start();
        createRunner(-1);
        createRunner(1);
        destroy();
    }

    private void createRunner(int direction)
    {
        GameEffect runner = GameEffect.createFx(CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.EMPTY, px, py);
        runner.physicComponent = PhysicComponent.addToActor(runner);
        runner.physicComponent.vx = direction * RUNNER_SPEED;
        runner.addComponent(new LogicBossVolcanRoundAtkParticle(this));
        LogicDestroyOutsideOfCamBounds.addToActor(runner);
    }

    public static BossVolcanRoundAtk create()
    {
        return new BossVolcanRoundAtk();
    }
}
