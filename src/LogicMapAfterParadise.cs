/// <summary>
/// Map subclass that adds a pink water strip to the background and builds its graph from named
/// clips. The graph has three numbered trails, one single peak node and three cross links, with
/// nodeVolcanoLeft0 as the starting node. A looping-animation handler on nodeVolcanoRight2 plays
/// the boatAnimMc clip.
/// </summary>
public class LogicMapAfterParadise : LogicMap
{
    FxWater fxWater;
    public LogicMapAfterParadise()
	{

	}

    override public void start()
    {
        base.start();
        fxWater = new FxWater(CameraFlashContainers.instance.backgroundVisual, true, 100, 50);
        fxWater.setAnimdId(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_PINK);
        fxWater.py = 600;
        fxWater.bounds = new Assets.Plugins.jalvelixEngine.utils.Rectangle();
        // The bounds span x from -156 to 6255, so the width is 6255 - (-156) = 6411.
        fxWater.bounds.x = -156;
        fxWater.bounds.width = 6255 - fxWater.bounds.x;

        // The graph is built after base.start, which creates metaMapGraph and navigation.
        buildGraph();
    }

    private void buildGraph()
    {
        createTrailOfNodeWithPrefix("nodeVolcanoLeft");

        createTrailOfNodeWithPrefix("nodeVolcanoRight");
        createTrailOfNodeWithPrefix("nodeVolcanoPeakRight");
        createAndAddNode("nodeVolcanoPeakLeft");

        // These links find nodes by name, so they depend on the trails above having created
        // nodeVolcanoLeft4, nodeVolcanoRight0 and the others.
        metaMapGraph.createAndAddLink_DEPRECATED("nodeVolcanoLeft4", "nodeVolcanoRight0");
        metaMapGraph.createAndAddLink_DEPRECATED("nodeVolcanoPeakLeft", "nodeVolcanoLeft2");
        metaMapGraph.createAndAddLink_DEPRECATED("nodeVolcanoPeakRight1", "nodeVolcanoRight1");

        metaMapGraph.startingNode = metaMapGraph.getMapNodeByName("nodeVolcanoLeft0");

        LogicAnimPlayLoopOnReachNode logicTeleport = new LogicAnimPlayLoopOnReachNode(actorMapLogic, 
                                                                                      metaMapGraph.getMapNodeByName("nodeVolcanoRight2"), 
                                                                                      boatAnimMc);
        this.logicEnterNodes.addLogicEnternode(logicTeleport);



    }

    public MovieClip boatAnimMc
    {
        // A direct cast: it throws if the child exists but is not a MovieClip.
        get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("boatAnimMc"); }
    }


}
