/*
 * Extends map-node entry so that once the node is reached it waits 45 ticks on the map logic's
 * actor and then enters the node through map navigation.
 */
using UnityEngine;

public class LogicEnterAutoEnterAfter2Sec : LogicEnterNode
{
    #region INIT

    public LogicEnterAutoEnterAfter2Sec(MetaMapNode pNode)
        : base(pNode)
    {
    }
    #endregion

    #region OVERRIDE
    protected override void onReached()
    {
        base.onReached();
        CallbackWaitEffect.addWaitCallFctToActor(getActorMapLogic(), enterNode, 45);
    }
    #endregion

    #region METHODS
    void enterNode()
    {
        getLogicMap().logicNavigateInMap.enterNode(node);
    }
    #endregion
}
