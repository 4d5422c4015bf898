/// <summary>
/// Component that stores a parent spawn when it is added to that spawn by addToActor.
/// </summary>
public class LogicCloneThisOnRewind : ActorComponent {
    public Spawn parent;

    public LogicCloneThisOnRewind(Spawn pParent) : base() {
        parent = pParent;

    }

    public override void start() {
        base.start();

    }


    static public LogicCloneThisOnRewind addToActor(Spawn actor) {
        LogicCloneThisOnRewind lr = new LogicCloneThisOnRewind(actor);
        actor.addComponent(lr);
        return lr;
    }
}
