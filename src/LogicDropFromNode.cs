/// <summary>
/// Drops the hero cursor onto a target node. Drop hands movement to a LogicDropMove component and
/// switches player control off. onLand restores control and snaps the hero onto the node. onLand is
/// reached only through the move's end callback, so Drop must run first.
/// </summary>
public class LogicDropFromNode  {
    private MetaMapNode targetNode;
    private LogicMap logicMap;
    private LogicDropMove logicDropMove;

    public LogicDropFromNode(LogicMap i_logicMap, MetaMapNode pTargetNode)
	{
        this.logicMap = i_logicMap;
        this.targetNode = pTargetNode;
	}

    public void Drop()
    {
        Hero heroCursor = logicMap.actorMapLogic.heroCursor;
        // Direction updates, map control and navigation are switched off together so input cannot
        // steer the hero mid-drop; onLand re-enables the same three.
        heroCursor.heroRenderer.canUpdateDirection = false;
        logicMap.actorMapLogic.controlFromMap.enabled = false;
        logicMap.actorMapLogic.fxMap.logicMap.logicNavigateInMap.enabled = false;
        logicDropMove = new LogicDropMove();
        logicDropMove.callbackOnEnd = new Callback(onLand);
        logicDropMove.startX = heroCursor.px;
        logicDropMove.startY = heroCursor.py;
        logicDropMove.landX = targetNode.x;
        logicDropMove.landY = targetNode.y;
        heroCursor.addComponent(logicDropMove);
    }

    private void onLand()
    {
        Hero heroCursor = logicMap.actorMapLogic.heroCursor;
        heroCursor.heroRenderer.canUpdateDirection = true;
        logicMap.actorMapLogic.controlFromMap.enabled = true;
        logicMap.actorMapLogic.fxMap.logicMap.logicNavigateInMap.enabled = true;
        // The position is forced to the node's coordinates before the control callback and
        // quickPlaceHeroOnNode run, so both see the hero exactly on the target.
        heroCursor.px = targetNode.x;
        heroCursor.py = targetNode.y;
        logicMap.actorMapLogic.controlFromMap.callCallback();
        logicMap.logicNavigateInMap.quickPlaceHeroOnNode(targetNode);
        
    }

}
