/// <summary>
/// Plays a bar animation at the camera's starting position, turned by ROTATION_OFFSET, with camera
/// shakes at frames 140 and 158 and a rotational shake at 165. A "nextStep" message stops timeline
/// syncing and jumps ahead to the next shake frame. When the outro time completes, gravity along
/// rotation starts pulling the bar, which carries LogicDestroyOutsideOfCamBounds.
/// </summary>
public class FxLunarWhaleBar : Spawn
{
    private LogicSyncRenderWithTimeline logiceSync;
    public float rotation;
    public FxLunarWhaleBar() : base()
    {
        this.rotation = 180f;
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_LUNARWHALEBAR_ANIM);
        this.logiceSync = LogicSyncRenderWithTimeline.addToActor(this, 120, 170, 185);
        this.logiceSync.destroyActorOnEnd = false;
        this.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(this.shakeRot), 165);
        this.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(this.smallShake), 140);
        this.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(this.smallShake), 158);
        this.renderComponent.animView.isLooping = false;
        this.physicComponent = PhysicComponent.addToActor(this);
        LogicDestroyOutsideOfCamBounds.addToActor(this);
    }

    public override void destroy()
    {
        base.destroy();
    }

    private void smallShake()
    {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 0f, 10f);
    }

    private void shakeRot()
    {
        EffectShakeRotateUI.addToActor(this, this.renderComponent.animView.anim, 10f);
    }

    public override void setRandomPos()
    {
        this.px = CameraFlash.mainCamera.startingPos.x;
        this.py = CameraFlash.mainCamera.startingPos.y;
    }

    public override void start()
    {
        base.start();
    }

    public override void initWithMetaspawn(MetaSpawn m)
    {
        base.initWithMetaspawn(m);
        this.rotation = this.metaSpawn.metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
        this.refresh();
    }

    public override void refresh()
    {
        base.refresh();
        // The visual rotation is offset a quarter turn from rotation, e.g. the default 180 shows
        // at 270; the gravity in onOutroTimeComplete uses rotation without that offset.
        this.renderComponent.animView.rotation = (this.rotation + 90f);
    }

    public override void onOutroTimeComplete()
    {
        base.onOutroTimeComplete();
        // Gravity is a unit vector along rotation, so its strength is 1 at any angle.
        this.physicComponent.gravX = MyMath.myCos(this.rotation);
        this.physicComponent.gravY = MyMath.mySin(this.rotation);
    }

    public override void update()
    {
        base.update();
    }

    public override void receiveMessage(string str)
    {
        base.receiveMessage(str);
        var str_prim = str;
        if (str_prim == "nextStep")
        {
            this.nextStep();
            return;
        }
    }

    private void nextStep()
    {
        // Syncing is disabled before the jump and is not re-enabled here.
        this.logiceSync.enabled = false;
        this.renderComponent.animView.isLooping = false;
        int currentFrame = this.renderComponent.animView.getCurrentFrame();
        // Frames below 140 jump to 140, frames 140 to 157 jump to 158, and from 158 on nothing
        // changes; 140 and 158 are the frames the smallShake callbacks are registered on.
        if ((currentFrame < 140))
        {
            this.renderComponent.animView.gotoAndPlay(140);
        }
        else if ((currentFrame < 158))
        {
            this.renderComponent.animView.gotoAndPlay(158);
        }
    }

    public static FxLunarWhaleBar create()
    {
        return new FxLunarWhaleBar();
    }
}
