/// <summary>
/// Plays a room's warning-and-hit clip through a LogicGotoFrame. The clip starts parked on its last
/// frame. hexagonHit rewinds it to frame 1 and holds it there. After the timeline's remaining
/// warning time, hit sends the goto target back to the last frame.
/// </summary>
public class LogicSpectraRoomHit : ActorComponent
{
    private LogicGotoFrame logicGoto;

    private MovieClip visual;

    public LogicSpectraRoomHit(MovieClip pVisual)
    {
        visual = pVisual;
        logicGoto = new LogicGotoFrame(visual.totalFrames, visual);
        // Jumps straight to the last frame, so a new room shows no warning.
        logicGoto.quickGoto();
    }

    public override void start()
    {
        base.start();
        actor.addComponent(logicGoto);
    }

    public void hexagonHit(SpectraRoomMsg spectraRoomMsg)
    {
        float warningMs = spectraRoomMsg.timeline.getTimeLeftWarning();
        float outstroMs = spectraRoomMsg.timeline.getTimeLeftOutro();
        visual.gotoAndStop(1);
        // With target 1 and the clip at 1, the warning stays on its first frame until the timer
        // fires.
        logicGoto.frame = 1;
        // warningMs is passed as the delay, so the hit lines up with the end of the timeline's
        // warning.
        Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallFctToActor(actor, hit, warningMs);
    }

    private void hit()
    {
        // The delayed callback can fire after this component has been destroyed, and then it does
        // nothing.
        if (destroyed)
        {
            return;
        }
        visual.gotoAndStop(1);
        logicGoto.frame = visual.totalFrames;
    }

    private void stopHit()
    {
        if (destroyed)
        {
            return;
        }
        visual.gotoAndStop(15);
        logicGoto.frame = visual.totalFrames;
    }
}
