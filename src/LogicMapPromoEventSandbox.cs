/*
 * Builds a sandbox map with a water effect, a boat and a helicopter on six node trails. start
 * creates the vehicles before buildGraph. buildGraph then registers their boarding spots and
 * places them. It links the boat and helicopter trails to either end of the cavern trail through
 * two connector trails, and adds jumps between cavern nodes.
 */
using Assets.Plugins.jalvelixEngine.utils;

public class LogicMapPromoEventSandbox : LogicMap
{
	public MetaMapNodeTrail nodeBoat;

	public MetaMapNodeTrail nodeHelico;

	public MetaMapNodeTrail nodeCavern;

	public MetaMapNodeTrail nodeHelicoMontagne;

	public MetaMapNodeTrail nodeToCavernRight;

	public MetaMapNodeTrail nodeToCavernLeft;

	public Boat boat;

	public Helico helico;

	public FxWater fxWater;

	public override void start()
	{
		base.start();
		fxWater = new FxWater(CameraFlashContainers.instance.backgroundVisual, true, 100f, 50f);
		fxWater.py = 350f;
		fxWater.bounds = new Rectangle();
		fxWater.bounds.x = -63f;
		// The width is measured from x, so the water spans -63 to 1550, a width of 1613.
		fxWater.bounds.width = 1550f - fxWater.bounds.x;
		helico = new Helico(actorMapLogic);
		boat = new Boat(actorMapLogic);
		actorMapLogic.controlFromMap.setSpeedToComingFromAnotherMapCavern();
		actorMapLogic.fxMap.logicMap.logicMapLevelDetails.disable();
		buildGraph();
		refresh();
		FxBackground.setBackGroundColor(724496u);
	}

	private void buildGraph()
	{
		nodeBoat = createTrailOfNodeWithPrefix("nodeBoat");
		nodeHelico = createTrailOfNodeWithPrefix("nodeHelico");
		nodeCavern = createTrailOfNodeWithPrefix("nodeCavern");
		nodeHelicoMontagne = createTrailOfNodeWithPrefix("nodeHelicoMontagne");
		nodeToCavernRight = createTrailOfNodeWithPrefix("nodeToCavernRight");
		nodeToCavernLeft = createTrailOfNodeWithPrefix("nodeToCavernLeft");
		// Boat spots sit at the end of the boat trail and the start of the helicopter trail.
		// Helicopter spots sit at the second helicopter node and the start of the mountain trail.
		addBoatSpot(nodeBoat.getLast(), boat);
		addBoatSpot(nodeHelico.getFirst(), boat);
		addHelicoSpot(nodeHelico.getAt(1), helico);
		addHelicoSpot(nodeHelicoMontagne.getFirst(), helico);
		boat.placeOnNode(nodeBoat.getLast());
		helico.placeOnNode(nodeHelico.getAt(1));
		metaMapGraph.createAndAddLink2(nodeBoat.getAt(2), nodeToCavernLeft.getLast());
		metaMapGraph.createAndAddLink2(nodeToCavernLeft.getFirst(), nodeCavern.getFirst());
		metaMapGraph.createAndAddLink2(nodeHelico.getLast(), nodeToCavernRight.getLast());
		metaMapGraph.createAndAddLink2(nodeToCavernRight.getFirst(), nodeCavern.getLast());
		metaMapGraph.startingNode = nodeBoat.getFirst();
		// Each jump joins two consecutive cavern nodes, covering indices 4 through 9.
		addJumps(nodeCavern.getAt(4), nodeCavern.getAt(5));
		addJumps(nodeCavern.getAt(5), nodeCavern.getAt(6));
		addJumps(nodeCavern.getAt(6), nodeCavern.getAt(7));
		addJumps(nodeCavern.getAt(7), nodeCavern.getAt(8));
		addJumps(nodeCavern.getAt(8), nodeCavern.getAt(9));
	}

	public override void onEndTransition()
	{
		base.onEndTransition();
	}
}
