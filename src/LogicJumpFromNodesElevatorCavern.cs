class LogicJumpFromNodesElevatorCavern : LogicJumpFromNodes
{
    LogicMapCavern_Elevator logicMap;
    public LogicJumpFromNodesElevatorCavern(LogicMapCavern_Elevator pLogicMap, MetaMapNode node1, MetaMapNode node2) : base(node1, node2, null)
    {
        logicMap = pLogicMap;
    }

    protected override void onExit()
    {
        base.onExit();
    }

    protected override void onLand()
    {
        base.onLand();
        // Landing bumps the bird that carries the node landed on, so the elevator reacts to each
        // jump.
        logicMap.logicElevator.bumpBasedOnNode(targetNode);
    }

}
