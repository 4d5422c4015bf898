
/// <summary>
/// Timer component that steps a cooldown clip from its first frame to its last over a wait of 600,
/// then calls the callback given to startCooldown a single time. Each update sets the frame before
/// it advances the timer: with 11 total frames and the timer half done, floor(10 × 0.5) + 1 = 6,
/// clamped to the range 1 to 11. startCooldown can be called again to arm another run.
/// </summary>
internal class LogicCooldown : ActorComponent
{
    public LogicCooldown()
    {
    }

    public LogicCooldown(MovieClip cooldownMc)
    {
        this.cooldownMc = cooldownMc;
    }

    public override void start()
    {
        base.start();
        this.simpleTimer.waitMax = 600f;
        this.simpleTimer.wait = 600f;
    }

    public override void update()
    {
        base.update();
        this.refreshCooldown();
        this.simpleTimer.update();
        if (this.simpleTimer.isCompleted())
        {
            this.triggerEnd();
        }
    }

    private void refreshCooldown()
    {
        int frameSpan = this.cooldownMc.totalFrames - 1;
        int frame = MathFlash.floorInt((float)frameSpan * this.simpleTimer.getPrctCompleted()) + 1;
        frame = (int)Utils.minMax(frame, 1, this.cooldownMc.totalFrames);
        this.cooldownMc.gotoAndStop(frame);
    }

    private void triggerEnd()
    {
        if (this.callbackOnEnd == null)
        {
            return;
        }
        // Called once on completion; the callback is cleared before it runs.
        Callback callback = this.callbackOnEnd;
        this.callbackOnEnd = null;
        callback.call();
    }

    public void startCooldown(Callback pCallback)
    {
        this.simpleTimer.reset();
        this.callbackOnEnd = pCallback;
    }

    private Callback callbackOnEnd;

    public SimpleTimer simpleTimer = new SimpleTimer();

    private MovieClip cooldownMc;
}
