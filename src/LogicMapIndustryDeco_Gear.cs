
/// <summary>
/// Shows a movie clip at its last frame through a goto-frame component added to the actor, then
/// replays the clip from frame 1 on every onBeat.
/// </summary>
class LogicMapIndustryDeco_Gear
{
    MovieClip visual;
    LogicGotoFrame logicGoto;
    public LogicMapIndustryDeco_Gear(Actor actor, MovieClip displayObject)
    {
        visual = displayObject;
        logicGoto = new LogicGotoFrame(displayObject.totalFrames, displayObject);
        logicGoto.quickGoto();
        actor.addComponent(logicGoto);
    }

    public void onBeat()
    {
        visual.gotoAndPlay(1);
    }
}
