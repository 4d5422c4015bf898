/// <summary>
/// Controls one hexagon room. The room's frame is chosen by name or by the spawn's seeded random,
/// and the room drives the hexagon child clip through a LogicGotoFrame. If the hexagon has a
/// warningHitMc child, the room also owns a LogicSpectraRoomHit for it. The hexagon child, the goto
/// target and the hit logic are rebuilt together whenever the frame changes. Components built
/// before start are added to the actor in start, and components built afterwards are added at once.
/// </summary>
public class LogicSpectraRoom : ActorComponent
{
    public MovieClip visual;

    public MovieClip visualChildHexagon;

    private LogicGotoFrame logicGoto;

    private LogicSpectraRoomHit logicRoomHit;

    private Spawn fxSpectraStage;

    private int index;

    private bool started;

    public LogicSpectraRoom(Spawn pFxSpectraStage, MovieClip pVisual, int i)
    {
        index = i;
        fxSpectraStage = pFxSpectraStage;
        visual = pVisual;
        // The frame has to be chosen before the hexagon child is read, because that child belongs
        // to the displayed frame.
        visual.gotoAndStop(getFrameBasedOnName());
        visual.ConstructFrame();
        visualChildHexagon = visual.getChildAt(0) as MovieClip;
        // The goto's target is the hexagon's last frame, and quickGoto jumps straight there.
        logicGoto = new LogicGotoFrame(visualChildHexagon.totalFrames, visualChildHexagon);
        logicGoto.quickGoto();
        // Rooms whose hexagon has no warningHitMc child get no hit logic, and hexagonHit and
        // isHitting then do nothing or return false.
        if (null != warningHitMc)
        {
            logicRoomHit = new LogicSpectraRoomHit(warningHitMc);
        }
    }

    private int getFrameBasedOnName()
    {
        // The rooms named hex7 and hex8 always use frames 1 and 6; every other room takes a seeded
        // random frame.
        if ("hex7" == visual.name)
        {
            return 1;
        }
        if ("hex8" == visual.name)
        {
            return 6;
        }
        return getRandomFrame();
    }

    private int getRandomFrame()
    {
        float rd = MyMath.randomFromMetaSpawn(fxSpectraStage.metaSpawn, index);
        // Maps rd in [0,1) to frames 1..totalFrames; with 6 frames and rd 0.5, floor(3) + 1 gives
        // frame 4.
        int frame = (int)(MathFlash.floor(rd * visual.totalFrames) + 1f);
        return frame;
    }

    public void setFrameOfHexagion(int frame)
    {
        visual.gotoAndStop(frame);
        // A new frame can hold a different hexagon clip, so the child is read again and the goto
        // is pointed at it.
        visualChildHexagon = visual.getChildAt(0) as MovieClip;
        logicGoto.visualMc = visualChildHexagon;
        if (null != logicRoomHit)
        {
            // The old hit logic belongs to the previous hexagon, so it is removed before a new one
            // is made.
            logicRoomHit.destroyAndRemoveFromActor();
        }
        if (null != warningHitMc)
        {
            logicRoomHit = new LogicSpectraRoomHit(warningHitMc);
            // Before start the new hit logic is left for start() to add, so it is never added
            // twice.
            if (started)
            {
                actor.addComponent(logicRoomHit);
            }
        }
    }

    public override void start()
    {
        base.start();
        started = true;
        actor.addComponent(logicGoto);
        if (null != logicRoomHit)
        {
            actor.addComponent(logicRoomHit);
        }
    }

    public void rotate()
    {
        // Targets frame 108, rewinds the hexagon to frame 1 and turns it 60 degrees, so six calls
        // make a full turn.
        logicGoto.frame = 108;
        visualChildHexagon.gotoAndStop(1);
        visualChildHexagon.rotation += 60f;
    }

    public void rotateSpikeOnly()
    {
        logicGoto.frame = 108;
        // Plays from frame 81 toward the same target without changing the rotation.
        visualChildHexagon.gotoAndStop(81);
    }

    public void hexagonHit(SpectraRoomMsg spectraRoomMsg)
    {
        if (null == logicRoomHit)
        {
            return;
        }
        logicRoomHit.hexagonHit(spectraRoomMsg);
    }

    public MovieClip warningHitMc
    {
        get
        {
            // Looked up on every access, so it always follows the current hexagon child.
            return visualChildHexagon.getChildByName("warningHitMc") as MovieClip;
        }
    }

    public bool isHitting()
    {
        if (null == warningHitMc)
        {
            return false;
        }
        // A warning clip on or past its last frame counts as idle; any earlier frame means a hit
        // is in progress.
        if (warningHitMc.currentFrame >= warningHitMc.totalFrames)
        {
            return false;
        }
        return true;
    }
}
