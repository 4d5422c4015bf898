/*
 * Drives a stopped plus-shaped animation through frame spans chosen by messages. "rotate" and
 * "rotateAt" play frames 1 to 30, "expand" jumps to 64 and plays to 71, and "retract" jumps to 103
 * and plays to the end. "fadeOut" flashes the actor white and fades it out. Callbacks on frame 70
 * and on the second-to-last frame start a rotating shake as expand or retract completes. The actor
 * also has a physics component and an out-of-camera destroy logic whose offset follows size.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxPlus : Spawn
{

    public float size = 100;
    public float rotation;

    public LogicGotoFrame logicGoto;
    LogicDestroyOutsideOfCamBounds logicDestroy;
    LogicCallbackOnFrame lFrame1;
    LogicCallbackOnFrame lFrame2;
    public FxPlus()
        : base() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add (this);
        physicComponent = PhysicComponent.addToActor(this);
		renderComponent = RenderComponent.addToActor (this, CameraFlashContainers.instance.backFxVisual,ModelFlashAnimationEnum.FX_PLUS_ANIM);
        renderComponent.animView.stop();
        logicGoto = new LogicGotoFrame(1, renderComponent.animView.anim);
        addComponent(logicGoto);
        lFrame1 = LogicCallbackOnFrame.addCallbackOnFrame (this, new Callback (onExpanded),70, renderComponent.animView.anim);
        lFrame2 = LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(onExpanded), renderComponent.animView.anim.totalFrames - 1, renderComponent.animView.anim);

        logicDestroy = LogicDestroyOutsideOfCamBounds.addToActor(this);
    }

    void onExpanded()
    {
        EffectShakeRotateUI.addToActor(this, this.renderComponent.animView.anim, 15);
    }

    override public void setRandomPos()
    {

    }

    public override void receiveMessage(string str)
    {
        base.receiveMessage(str);
        var arr = str.Split('_');
        switch (arr[0])
        {
            case "rotateAt":
                // The text after the first underscore is the angle step, so "rotateAt_90" adds 90
                // to rotation.
                var mod = FlashUtils.myParseFloat(arr[1]);
                rotateMod(mod);
                break;
            case "rotate":
                logicGoto.visualMc.gotoAndStop(1);
                logicGoto.frame = 30;
                break;
            case "expand":
                logicGoto.visualMc.gotoAndStop(64);
                logicGoto.frame = 71;
                // Both callbacks are cleared before one is added again, so only the shake for the
                // current move can fire.
                destroyComponentIfNotNull(lFrame1);
                destroyComponentIfNotNull(lFrame2);
                lFrame1 = LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(onExpanded), 70, renderComponent.animView.anim);
                break;
            case "retract":
                logicGoto.visualMc.gotoAndStop(103);
                logicGoto.frame = logicGoto.visualMc.totalFrames;
                destroyComponentIfNotNull(lFrame1);
                destroyComponentIfNotNull(lFrame2);
                lFrame2 = LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(onExpanded), renderComponent.animView.anim.totalFrames - 1, renderComponent.animView.anim);
                break;
            case "fadeOut":
                EffectFadeOut.addToActor(this, 30, (uint)ColorsFlash.white);
                LogicFadeInAlphaToDestroy.addToActor(this).wait=0;
                break;
        }
    }

    void destroyComponentIfNotNull(ActorComponent ac)
    {
        if (ac == null)
        {
            return;
        }
        if (ac.destroyed)
        {
            return;
        }
        ac.destroyAndRemoveFromActor();
    }

    void rotateMod(float mod)
    {
        // The rotation step is applied on frame 5 of the rotate span, not at once, and the clip
        // restarts from frame 1 toward 30.
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback<float>(rotate,mod),5, renderComponent.animView.anim);
        logicGoto.visualMc.gotoAndStop(1);
        logicGoto.frame = 30;
    }
    void rotate(float mod)
    {
        // Rotation accumulates across calls; refresh then writes it and the size/100 scale to the
        // view.
        rotation += mod;
        refresh();
    }

    override public void initWithMetaspawn(MetaSpawn m) {
        base.initWithMetaspawn (m);
        rotation = m.metaParams.getNumber (ModelParamEnum.ROTATION_OFFSET);
        size = m.metaParams.getNumber (ModelParamEnum.SIZE);
        // The out-of-bounds offset follows the size.
        logicDestroy.offset = size;
		refresh ();
    }

	override public void refresh() {
        base.refresh();
        renderComponent.animView.rotation = rotation;
        // Size is a percentage: 100 keeps scale 1 and 50 halves it.
        renderComponent.animView.setScale(size / 100);
    }

    static public FxPlus create()
    {
        return new FxPlus();
    }
}
