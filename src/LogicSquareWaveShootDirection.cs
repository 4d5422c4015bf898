/// <summary>
/// Handles one side of a square wave: a shockDanceMc clip whose children dance in staggered phase,
/// and a baseMc. warnAndShoot makes both blink for the warning time. It then sets two timers that
/// turn isShooting on and later off. While isShooting is true, each update advances the dance
/// children four extra frames, stretches the dance vertically and fires the wave at this side's
/// angle.
/// </summary>
public class LogicSquareWaveShootDirection : ActorComponent
{
    public MovieClip visual;

    public SquareWave squareWave;

    public ModelSide modelSide;

    public bool isShooting;

    public LogicSquareWaveShootDirection(SquareWave pSquareWave, ModelSide pModelSide)
    {
        squareWave = pSquareWave;
        modelSide = pModelSide;
        visual = squareWave.getFromSide(modelSide);
        initFirstFrame();
    }

    private void initFirstFrame()
    {
        // Spreads the children evenly over the first child's length. With 40 frames and 4 children
        // the step is 10, so children 1 to 3 start at frames 10, 20 and 30.
        float frameOfChild = getFrameOfChild() / shockDanceMc.numChildren;
        for (int i = 0; i < shockDanceMc.numChildren; i++)
        {
            MovieClip child = shockDanceMc.getChildAt(i) as MovieClip;
            float idx = i;
            // The frame is worked out before the null check, so children that are not clips still
            // take up a slot in the spacing.
            int frame = (int)MathFlash.ceil(idx * frameOfChild);
            if (null == child)
            {
                continue;
            }
            child.gotoAndPlay(frame);
        }
    }

    private float getFrameOfChild()
    {
        MovieClip child0 = shockDanceMc.getChildAt(0) as MovieClip;
        return child0.totalFrames;
    }

    private void speedDance()
    {
        for (int i = 0; i < shockDanceMc.numChildren; i++)
        {
            MovieClip child = shockDanceMc.getChildAt(i) as MovieClip;
            if (null == child)
            {
                continue;
            }
            // Moves one frame forward and wraps at the end: on frame 12 of 12 the result is 12 %
            // 12 + 1, which is frame 1.
            int frame = child.currentFrame % child.totalFrames + 1;
            child.gotoAndPlay(frame);
        }
    }

    public override void update()
    {
        base.update();
        if (isShooting)
        {
            // update calls shoot before updateScale, so the scale matches the shooting state for
            // this same update.
            shoot();
        }
        updateScale();
    }

    private void updateScale()
    {
        if (isShooting)
        {
            shockDanceMc.scaleY = 1.5f;
        }
        else
        {
            shockDanceMc.scaleY = 1f;
        }
    }

    private void shoot()
    {
        // Four calls make the dance run four frames faster per update while shooting.
        speedDance();
        speedDance();
        speedDance();
        speedDance();
        squareWave.shootAtRot(modelSide.getAngle());
    }

    public void warnAndShoot(float warning, float shootTime)
    {
        // Converts milliseconds to frames at 60 per second, so a warning of 500 gives 30 blink
        // frames.
        EffectBlinking.addToActorWithSpecificMc(actor, shockDanceMc, (int)(warning / 1000f * 60f)).blinkingDelay = 3f;
        EffectBlinking.addToActorWithSpecificMc(actor, baseMc, (int)(warning / 1000f * 60f)).blinkingDelay = 3f;
        Callback<bool> callback = new Callback<bool>(setIsShooting, true);
        Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(actor, callback, warning);
        callback = new Callback<bool>(setIsShooting, false);
        // Both timers start at this call, so shootTime counts from now and not from the end of the
        // warning. With a warning of 500 and shootTime of 1500, shooting lasts about 1000.
        Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(actor, callback, shootTime);
    }

    private void setIsShooting(bool b)
    {
        isShooting = b;
    }

    public MovieClip shockDanceMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("shockDanceMc");
        }
    }

    public DisplayObject baseMc
    {
        get
        {
            return visual.getChildByName("baseMc");
        }
    }
}
