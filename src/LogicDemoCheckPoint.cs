/// <summary>
/// Checkpoint checking for demo levels, with an empty onNewCheckPoint reaction.
/// </summary>
public class LogicDemoCheckPoint : LogicCheckPointCheck{
    public LogicDemoCheckPoint(ActorNormalLevelLogic pActorGameLogic) : base(pActorGameLogic) { }
    protected override void onNewCheckPoint()
    {}

}
