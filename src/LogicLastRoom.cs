/// <summary>
/// Drives the stage's last-room intro clip through a LogicGotoFrame whose target frame is first 1;
/// playLastRoomIntro moves the target to the clip's final frame.
/// </summary>
public class LogicLastRoom : ActorComponent
{
    private FxTryThisStage fxStage;

    private LogicGotoFrame logicGoto;

    public LogicLastRoom(FxTryThisStage pFxStage)
    {
        fxStage = pFxStage;
        logicGoto = new LogicGotoFrame(1, fxStage.lastRoomIntro);
    }

    public override void start()
    {
        base.start();
        // The goto component is created in the constructor but only added to the actor here, once
        // the actor is known.
        actor.addComponent(logicGoto);
    }

    public void playLastRoomIntro()
    {
        logicGoto.frame = logicGoto.visualMc.totalFrames;
    }
}
