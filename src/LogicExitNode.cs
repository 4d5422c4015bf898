/*
 * A node trigger that runs its callback only when the hero leaves its node while navigating toward
 * targetNode. It checks the navigation target in onExit, after the base behaviour.
 */
using UnityEngine;

public class LogicExitNode : LogicEnterNodeGeneric
{
    public MetaMapNode targetNode;
    Callback callbackOnExit;
    public LogicExitNode(MetaMapNode pNode, MetaMapNode pTargetNode, Callback onExit) : base(pNode,null,null,null,null,null,null,null) 
	{
        targetNode = pTargetNode;
        callbackOnExit = onExit;
    }

    protected override void onExit()
    {
        base.onExit();
        if (!this.isGoingToTarget())
            return;
        if (callbackOnExit != null)
        {
            callbackOnExit.call();
        }
    }

    bool isGoingToTarget()
    {
        // A reference comparison against the navigation's current gotoNode; leaving toward any
        // other node does nothing.
        if( this.getActorMapLogic().fxMap.logicMap.logicNavigateInMap.gotoNode != targetNode)
        {
            return false;
        }
        return true;
    }
}
