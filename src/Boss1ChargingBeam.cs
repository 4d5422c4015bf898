
/// <summary>
/// Draws a charging line at a random angle from its actor, while a round spike starts 1280 units
/// out along that angle and closes in on the actor. start sets the direction and speed from the
/// random number, creates the spike and an ease-out tween from 0 to 1, and schedules startMoving
/// 1000 later on the music timer to give the tween its ease. Each refresh turns the tween value
/// into the spike's position, scale and alpha and into the beam child's scale. When the tween
/// reaches 1, onEnd removes this component, destroys the spike and makes the actor shake, fade,
/// grow and squash.
/// </summary>
public class Boss1ChargingBeam : ActorComponent
{
    public float rotation;
    public Point v = new Point();
    public float speed = 1;
    public RoundSpikes spike;
    public TweenEaseOutNumberComponent tweenNumber;
    float randomNumber;
    public RenderComponent renderComponent;
    public Boss1ChargingBeam(float pRandomNumber) {
        randomNumber = pRandomNumber;
        // The random number is scaled to degrees, so 0.25 gives 90.
        rotation = randomNumber * 360;
    }

    public override void start()
    {
        base.start();
        v.x = MyMath.myCos(rotation);
        v.y = MyMath.mySin(rotation);
        // Speed grows with the random number, so 0.25 gives 1.25. It sets both the tween's ease
        // and the spike's size.
        speed = randomNumber + 1;
        spike = RoundSpikes.create();
        spike.px = actor.px;
        spike.py = actor.py;
        // At the start the spike sits 1280 units away, usually off camera, so its off-camera
        // destroy logic is removed.
        spike.getComponent(typeof(LogicDestroyOutsideOfCamBounds)).destroyAndRemoveFromActor();
        spike.autoUpdateFromWidth = true;
        tweenNumber = TweenEaseOutNumberComponent.addToActor(spike);
        tweenNumber.gotoValue = 1;
        tweenNumber.value = 0;
        renderComponent = RenderComponent.addToActor(actor, CameraFlashContainers.instance.ammoVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_LINECHARGING_ANIM);
        renderComponent.animView.rotation = rotation;
        tweenNumber.callbackOnReach = new Callback( onEnd );
        TimerBasedOnMusic.addWaitCallbackToActor(actor, new Callback(startMoving), 1000);
        DangerZone.refreshDangerZone();

    }

    public override void destroy()
    {
        base.destroy();
        if (renderComponent!=null)
        {
            renderComponent.destroyAndRemoveFromActor();
            renderComponent = null;
        }
    }

    public void startMoving() {
        // For example, a speed of 1.25 gives an ease of 0.05, so faster beams close in sooner.
        tweenNumber.ease = 0.04f * speed;
    }

    void onEnd() {
        destroyAndRemoveFromActor();
        spike.destroy();
        EffectShake.addToActor(actor, 2, 2);
        // Each finished beam grows the actor by 0.015, up to a cap of 2.
        float scale = actor.renderComponent.animView.scaleX + 0.015f;
        scale = MathFlash.min(scale, 2);
        actor.renderComponent.animView.setScale(scale);
        EffectFadeOut e = EffectFadeOut.addToActor(actor, 3, 0xffffff);
        e.prct = 0.5f;
        e.start();
        EffectSquash effectSquash =  (actor.getComponent(typeof(EffectSquash))) as EffectSquash;
        if (effectSquash == null)
        {
            effectSquash = EffectSquash.addToActor(actor);
        }
        effectSquash.numRevolution = 1;
        effectSquash.rot = 0;
        effectSquash.speedRot = 60;
        effectSquash.xScaleMax = 0.1f;
        effectSquash.yScaleMax = -0.1f;
    }

    public override void update()
    {
        base.update();
        refresh();
    }

    public override void refresh()
    {
        base.refresh();
        // myNumLeft falls from 1 to 0 as the tween reaches 1. The spike's distance, alpha and size
        // shrink with it.
        float myNumLeft = 1 - tweenNumber.value;
        // With speed 1.25, the scale runs from 1.25 * 3.5 = 4.375 at the far point down to 0.625
        // at the actor.
        float scale = speed * (0.5f + myNumLeft*3);
        spike.px = actor.px + myNumLeft* v.x* 1280f;
        spike.py = actor.py + myNumLeft* v.y* 1280f;
        spike.setScale(scale);
        Utils.setColorUnity255(spike.renderComponent.animView.anim, 255, 255, 255, myNumLeft);

        // The beam child's x scale tracks the spike's remaining distance, and its y scale copies
        // the animation's x scale.
        beamMcChild.scaleX = myNumLeft * 1.3168725f;
        beamMcChild.scaleY = renderComponent.animView.anim.scaleX;
    }

    public void drawDangerZone(DangerZone dangerZone) {

    }

    public static Boss1ChargingBeam addToActor(Actor actor, float randomNumber) {
        Boss1ChargingBeam c = new Boss1ChargingBeam(randomNumber);
        actor.addComponent(c);
        return c;
    }
    
    public MovieClip beamMc
    {
        get
        {
            return (renderComponent.animView.anim).getChildByName("beamMc") as MovieClip;
        }
    }
    public DisplayObject beamMcChild
    {
        get
        {
            return beamMc.getChildAt(0);
        }
    }
}
