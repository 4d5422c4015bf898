/*
 * One spark of a firework burst. It is tinted, flies outward from where it was spawned at a random
 * angle while spinning, and then falls under gravity as its alpha fades. start aims the flight
 * from the current px and py, so the spawner sets those before start runs.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class FxParadiseFireworkParticle : Actor
{
    EffectGotoEaseOut effectGoto;
    float forceScale = 1f;

    public FxParadiseFireworkParticle(float pForceScale) : base()
    {
        forceScale = pForceScale;
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        physicComponent = PhysicComponent.addToActor(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_TRIANGLE_BLUE);
        // Weaker particles are drawn bigger: force 0.6 gives scale 0.9, and force 1 gives 0.5.
        renderComponent.animView.setScale(1.5f - pForceScale * 1f);
        DisplayObject child = getChild();
      
        Utils.setColorUnity255(child, 255f, 255f, 255f, MathFlash.random() * 0.5f);
        child.alpha = MathFlash.random() * 0.5f + 0.5f;
    }
    public override void start()
    {
        base.start();
        float offsetBase = 150f * forceScale;
        // Flight distance is 150 times force, jittered by up to 5 either way.
        float offset = offsetBase + MathFlash.random() * 10 - 5;
        float angle = MathFlash.random() * 360f;
        effectGoto = EffectGotoEaseOut.addToActor(this, px + MyMath.myCos(angle) * offset, py + MyMath.mySin(angle) * offset);
        effectGoto.duration = 60f + MathFlash.random() * 60f;
        // The white fade-out runs over the first half of the flight. When the flight ends,
        // fadeDown stops the ease and hands the actor to gravity and an alpha fade.
        CallbackWaitEffect.addWaitCallFctToActor(this, delegate () { fadeDown(); }, effectGoto.duration);
        EffectFadeOut effect = EffectFadeOut.addToActor(this, (int)(effectGoto.duration * 0.5f), 16777215);
    }
    void fadeDown()
    {
        effectGoto.enabled = false;
        LogicFadeInAlphaToDestroy logic = LogicFadeInAlphaToDestroy.addToActor(this);
        // The fade starts from the current alpha, so the handover shows no jump.
        logic.alpha = renderComponent.animView.anim.alpha;
        logic.alphaFadeSpeed = 0.03f;
        physicComponent.gravY = 0.03f;
    }
    public override void update()
    {
        base.update();
        // Spin per update grows with force, 4 at force 1.
        renderComponent.animView.rotation += 4f * forceScale;
    }
    public DisplayObject getChild()
    {
        DisplayObjectContainer cont =  renderComponent.animView.anim as DisplayObjectContainer;
        return cont.getChildAt(0);
    }
}
