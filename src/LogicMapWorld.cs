/*
 * Sets up the world map: a water effect in the background, a helicopter and a boat bound to the
 * map actor, and a fixed graph of nodes lvl0 to lvl6 plus a heliport and a boat station. Links are
 * made by node name, so every node is created before any link. The vehicles are placed on their
 * station nodes last. destroy removes the water effect after the base teardown.
 */
using UnityEngine;

public class LogicMapWorld : LogicMap
{
    private FxWater fxWater;
    public Helico helico;
    public Boat boat;
    public HelicoTryToEnter vehicleControlLogic;

	public LogicMapWorld()
    {
    }

    public override void start()
    {
        base.start();
        fxWater = new FxWater(CameraFlashContainers.instance.backgroundVisual, true, 100, 50);
        helico = new Helico(actorMapLogic);
        boat = new Boat(actorMapLogic);
        // Runs last, because the heliport and boat nodes need helico and boat to exist.
        buildGraph();
    }

    public override void destroy()
    {
        base.destroy();
        fxWater.destroy();
    }

    protected void buildGraph()
    {
        // The hero starts on lvl0.
        metaMapGraph.startingNode = createAndAddNode("lvl0");
        MetaMapNode helicoStation = createAndAddHeliport("lvl_heliport0", helico);
        MetaMapNode boatStation = createAndAddBoat("lvl_boat0", boat);
        createAndAddNode("lvl1");
        createAndAddNode("lvl2");
        createAndAddNode("lvl3");
        createAndAddNode("lvl4");
        createAndAddNode("lvl5");
        createAndAddNode("lvl6");

        // Links refer to nodes by name, so they come after all nodes exist.
        metaMapGraph.createAndAddLink_DEPRECATED("lvl0", "lvl1");
        metaMapGraph.createAndAddLink_DEPRECATED("lvl1", "lvl2");

        metaMapGraph.createAndAddLink_DEPRECATED("lvl3", "lvl1");
        metaMapGraph.createAndAddLink_DEPRECATED("lvl2", "lvl4");
        metaMapGraph.createAndAddLink_DEPRECATED("lvl5", "lvl4");
        metaMapGraph.createAndAddLink_DEPRECATED("lvl5", "lvl6");    
        // Connects the heliport to lvl0 and, below, lvl4 to the boat station, tying the vehicle
        // stations into the level chain.
        metaMapGraph.createAndAddLink_DEPRECATED("lvl_heliport0", "lvl0");
        metaMapGraph.createAndAddLink_DEPRECATED("lvl4", "lvl_boat0");
        // Placement waits until the station nodes and their links are built.
        helico.placeOnNode(helicoStation);
        boat.placeOnNode(boatStation);

    }
}
