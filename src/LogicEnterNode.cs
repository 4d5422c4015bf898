
/// <summary>
/// Base handler that ties one map node to seven callback groups: reached, exit, action and the four
/// directions. The constructor registers each matching virtual method in its group. Subclasses
/// react by overriding the method, while other code can still add extra callbacks to the same
/// group. Helpers reach the actor map logic and the map logic through the node.
/// </summary>
public class LogicEnterNode
{
    public MetaMapNode node;

    public CallbackGroup callbackOnReached = new CallbackGroup();
    public CallbackGroup callbackOnExit = new CallbackGroup();
    public CallbackGroup callbackOnAction = new CallbackGroup();
    public CallbackGroup callbackOnLeft = new CallbackGroup();
    public CallbackGroup callbackOnRight = new CallbackGroup();
    public CallbackGroup callbackOnUp = new CallbackGroup();
    public CallbackGroup callbackOnDown = new CallbackGroup();

        
    public LogicEnterNode(MetaMapNode pNode)
    {
        node = pNode;

        // Because the virtual methods are registered here, any override in a subclass runs
        // whenever its group is called, with no further wiring needed.
        callbackOnAction.addCallback(new Callback(onAction));
        callbackOnExit.addCallback(new Callback(onExit));
        callbackOnReached.addCallback(new Callback(onReached));

        callbackOnLeft.addCallback(new Callback(OnLeft));
        callbackOnRight.addCallback(new Callback(OnRight));
        callbackOnUp.addCallback(new Callback(OnUp));
        callbackOnDown.addCallback(new Callback(OnDown));

	}

    virtual protected void onAction() { }
    virtual protected void onReached() {}
    virtual protected void onExit() { }

    virtual protected void OnLeft() { }
    virtual protected void OnRight() { }
    virtual protected void OnUp() { }
    virtual protected void OnDown() { }

    public bool isMyNode(MetaMapNode pNode)
    {
        return node == pNode;
    }

    /// <summary>
    /// Returns false here; a subclass tied to a song progress can override it to report a match.
    /// </summary>
    public virtual bool isMyNodeFromSongProgress(MetaSongProgress pNode)
    {
        return false;
    }

    public ActorMapLogic getActorMapLogic()
    {
        return node.actorMapLogic;
    }

    public LogicMap getLogicMap()
    {
        return getActorMapLogic().fxMap.logicMap;
    }
}
