/// <summary>
/// Makes the hero arc-jump from one node to a target node whose position may change. When the hero
/// leaves the source heading for the target, onExit starts a LogicArcMove and disables map control
/// and navigation. The move's update callback copies the target's current coordinates into the
/// landing point, so the arc follows a moving target. onLand restores control and snaps the hero
/// onto the target.
/// </summary>
public class LogicJumpFromMovingNodes : LogicEnterNode
{
    private MetaMapNode targetNode;
    private LogicArcMove logicArcMove;

    public LogicJumpFromMovingNodes(MetaMapNode pNode, MetaMapNode pTargetNode):base(pNode)
	{
        this.targetNode = pTargetNode;
    }

    protected override void onExit()
    {
        base.onExit();

        // A departure toward any other node leaves the normal walk alone; only a departure aimed
        // at the target starts the jump.
        if (isGoingToTarget() == false)
            return;

        Hero heroCursor = getActorMapLogic().heroCursor;
        logicArcMove = new LogicArcMove();
        logicArcMove.prctEase = 0.03f;
        logicArcMove.callbackOnEnd = new Callback(onLand);
        logicArcMove.startX = heroCursor.px;
        logicArcMove.startY = heroCursor.py;

        // The landing point must be set here because maxY is computed from landY on the next line.
        RefreshLandPos();

        // The peak is the smaller y of the two ends minus 75: startY 300 and landY 200 give
        // min(225, 125) = 125. It is computed once, from the landing point at take-off.
        logicArcMove.maxY = MathFlash.min(logicArcMove.startY - 75, logicArcMove.landY - 75);
        logicArcMove.updateCallback = new Callback(RefreshLandPos);
        heroCursor.addComponent(logicArcMove);
        getActorMapLogic().controlFromMap.enabled = false;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = false;
    }

    private void RefreshLandPos()
    {
        logicArcMove.landX = targetNode.x;
        logicArcMove.landY = targetNode.y;
    }

    void onLand()
    {
        getActorMapLogic().controlFromMap.enabled = true;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = true;
        Hero heroCursor = getActorMapLogic().heroCursor;
        heroCursor.px = targetNode.x;
        heroCursor.py = targetNode.y;
        getActorMapLogic().controlFromMap.callCallback();
    }


    private bool isGoingToTarget()
    {
        if (getActorMapLogic().fxMap.logicMap.logicNavigateInMap.gotoNode != targetNode)
            return false;
        return true;
    }

}
