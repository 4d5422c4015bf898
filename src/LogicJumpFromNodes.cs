/// <summary>
/// Arc-jumps the hero from a source node to a fixed target node when the hero leaves the source
/// heading for that target. onExit builds a LogicArcMove, locks map control and navigation, plays
/// the jump sound if autoPlaySound is set, and disables the optional link. onLand restores control,
/// refreshes the navigation goto point and fires callbackOnLand. Outside code can call
/// setPosOfJumpLand to move the landing point of a jump already in flight.
/// </summary>
public class LogicJumpFromNodes : LogicEnterNode
{
    public MetaMapNode targetNode;
    MetaMapLink linkToRemove;
    LogicArcMove newLogicArcMove;
    public Callback callbackOnLand;
    public bool autoPlaySound = true;

    public LogicJumpFromNodes(MetaMapNode pNode, MetaMapNode pTargetNode, MetaMapLink i_LinkToRemove = null):base(pNode)
	{
        this.targetNode = pTargetNode;
        this.linkToRemove = i_LinkToRemove;
    }

    protected override void onExit()
    {
        base.onExit();
        // Leaving toward any node other than the target does not start a jump.
        if (isGoingToTarget() == false)
            return;
        Hero heroCursor = getActorMapLogic().heroCursor;
        newLogicArcMove = new LogicArcMove();
        newLogicArcMove.prctEase = 0.03f;
        newLogicArcMove.callbackOnEnd = new Callback(onLand);
        newLogicArcMove.startX = heroCursor.px;
        newLogicArcMove.startY = heroCursor.py;
        newLogicArcMove.landX = targetNode.x;
        newLogicArcMove.landY = targetNode.y;
        // The peak is the smaller y of start and landing minus 75; for startY 300 and landY 200
        // that is 125.
        newLogicArcMove.maxY = MathFlash.min(newLogicArcMove.startY - 75, newLogicArcMove.landY - 75);
        heroCursor.addComponent(newLogicArcMove);
        getActorMapLogic().controlFromMap.enabled = false;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = false;		
        if (autoPlaySound)
        {
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_JUMP_SIDES);
        }
        if (linkToRemove != null)
        {
            // The link is switched off as the jump starts; nothing in this class switches it back
            // on.
            linkToRemove.isEnabled = false;
        }
    }

    virtual protected void onLand()
    {
        getActorMapLogic().controlFromMap.enabled = true;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = true;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.UpdateGotoPoint(false);
        // A null move means no jump is in flight, so later setPosOfJumpLand calls do nothing.
        newLogicArcMove = null;
        if (callbackOnLand != null)
        {
            callbackOnLand.call();
        }
    }

    public void setPosOfJumpLand(MetaMapNode node)
    {
        // Calls for any node other than this jump's target, or with no jump in flight, are
        // ignored.
        if (node != this.targetNode)
            return;
        if (newLogicArcMove == null)
            return;
        
        newLogicArcMove.landX = node.x;
        newLogicArcMove.landY = node.y;
        // maxY is recomputed from the new landY so the peak stays 75 beyond the smaller of the
        // start and landing y.
        newLogicArcMove.maxY = MathFlash.min(newLogicArcMove.startY - 75, newLogicArcMove.landY - 75);
        
    }

    private bool isGoingToTarget()
    {
        if (getActorMapLogic().fxMap.logicMap.logicNavigateInMap.gotoNode != targetNode)
            return false;
        return true;
    }

}
