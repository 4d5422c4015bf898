/// <summary>
/// Node-entry logic for a boat: after the base action, if map control is idle and enabled, it
/// starts the boat's enter animation for this node and hands the graph's boat ports to the landing
/// logic.
/// </summary>
public class LogicEnterBoat : LogicEnterNode {
    Boat boat;
    public LogicEnterBoat(MetaMapNode pNode, Boat pBoat) : base(pNode) {
        boat = pBoat;
    }

    protected override void onAction() {
        base.onAction();
        if (boat.actorGameLogic.controlFromMap.isMoving()) {
            return;
        }
        if (!boat.actorGameLogic.controlFromMap.enabled) {
            return;
        }

        boat.boatTryToEnter.animEnterBoat(node);
        boat.boatTryToLand.allSpots = boat.actorGameLogic.fxMap.logicMap.metaMapGraph.allBoatPorts;
    }

    protected override void onReached() {
        base.onReached();
    }
}
