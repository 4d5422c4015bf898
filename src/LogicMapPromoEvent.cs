/// <summary>
/// An auto-playing promotion map. Hero input is off, and two trails are linked and filled with
/// promo songs. Each time the hero is placed on a node, a 135 wait selects the next node and adds
/// logic that enters it automatically.
/// </summary>
public class LogicMapPromoEvent : LogicMap
{
	public MetaMapNodeTrail nodeDemo;

	public MetaMapNodeTrail nodeSecret;

	/// <summary>
	/// Static so it can be set before the map starts. buildGraph puts it in the second demo node
	/// only for the promotion-event demo version.
	/// </summary>
	public static ModelStoryCheckpoint m_randomSecondSong = null;

	public override void start()
	{
		base.start();
		logicNavigateInMap.canInput = false;
		actorMapLogic.controlFromMap.setSpeedToComingFromAnotherMapCavern();
		actorMapLogic.fxMap.logicMap.logicMapLevelDetails.disable();
		buildGraph();
		refresh();
		FxBackground.setBackGroundColor(724496u);
	}

	private void buildGraph()
	{
		nodeDemo = createTrailOfNodeWithPrefix("nodeDemo");
		nodeSecret = createTrailOfNodeWithPrefix("nodeSecret");
		// The second demo node also links to the first secret node, so the path branches there.
		metaMapGraph.createAndAddLink2(nodeDemo.getAt(1), nodeSecret.getFirst());
		metaMapGraph.startingNode = nodeDemo.getFirst();
		injectSongInNode(nodeDemo.getAt(0), ModelStoryCheckpointEnum.PROMO_1);
		if (VersionInfo.isVersionType(VersionInfo.VersionType.PROMOTION_EVENT_DEMO))
		{
			injectSongInNode(nodeDemo.getAt(1), m_randomSecondSong);
		}
		else
		{
			injectSongInNode(nodeDemo.getAt(1), ModelStoryCheckpointEnum.PROMO_2);
		}
		injectSongInNode(nodeDemo.getAt(2), ModelStoryCheckpointEnum.PROMO_3);
		injectSongInNode(nodeSecret.getFirst(), ModelStoryCheckpointEnum.PROMO_4);
	}

	public override void placeHeroAndCamOnNode(MetaMapNode metaNode)
	{
		base.placeHeroAndCamOnNode(metaNode);
		waitAndGoToNext(metaNode);
	}

	private void waitAndGoToNext(MetaMapNode metaMap)
	{
		CallbackWaitEffect.addWaitCallbackToActor(actor, new Callback<MetaMapNode>(gotoNextNode, metaMap), 135f);
	}

	private void gotoNextNode(MetaMapNode metaMap)
	{
		MetaMapNode nextNode = getNextNode(metaMap);
		logicNavigateInMap.selectNode(nextNode);
		LogicEnterAutoEnterAfter2Sec item = new LogicEnterAutoEnterAfter2Sec(nextNode);
		logicEnterNodes.addLogicEnternode(item);
	}

	private MetaMapNode getNextNode(MetaMapNode metaMap)
	{
		if (metaMap.isEquals(nodeDemo.getFirst()))
		{
			return nodeDemo.getAt(1);
		}
		if (metaMap.isEquals(nodeDemo.getAt(1)))
		{
			return nodeDemo.getAt(2);
		}
		// The third demo node, and any node not matched above, leads to the first secret node.
		if (metaMap.isEquals(nodeDemo.getAt(2)))
		{
			return nodeSecret.getFirst();
		}
		return nodeSecret.getFirst();
	}

	public override void onEndTransition()
	{
		base.onEndTransition();
	}
}
