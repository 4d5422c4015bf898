
/// <summary>
/// Shows the clip at its last frame through a goto-frame component, then onBeat alternates replay
/// start points, frame 1 first and frame 84 next, flipping firstBeat on each call.
/// </summary>
public class LogicMapIndustryDeco_Saw
{
    MovieClip visual;
    LogicGotoFrame logicGoto;
    public bool firstBeat = true;
    public LogicMapIndustryDeco_Saw(Actor actor, MovieClip displayObject)
    {
        visual = displayObject;
        logicGoto = new LogicGotoFrame(displayObject.totalFrames, displayObject);
        logicGoto.quickGoto();
        actor.addComponent(logicGoto);
    }

    public void onBeat()
    {
        if (firstBeat) visual.gotoAndPlay(1);
        else visual.gotoAndPlay(84);
        firstBeat = !firstBeat;
    }
}
