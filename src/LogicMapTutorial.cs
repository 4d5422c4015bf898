/*
 * Runs the tutorial map. It builds three node trails holding the tutorial songs, then attaches
 * three completion segments: the triangle after the tutorial, the path animation toward the boss
 * and the post-boss cutscene. refresh swaps the boss path for the triangle to paradise once the
 * boss is beaten. When the tutorial was just completed, navigation is kept off after hero
 * placement and after transitions.
 */
using Assets.src.com.galdetra.effect;
using UnityEngine;

public class LogicMapTutorial : LogicMap
{
	public MetaMapNodeTrail nodeIntro;

	public MetaMapNodeTrail nodeTuto;

	public MetaMapNodeTrail nodeIntroBoss;

	private LogicMapIntroTriangleAfterTutorial segmentTutorial;

	private LogicCompleteNodePlayAnim segmentBoss;

	private LogicMapIntroAfterBoss afterBoss;

	private LogicThrowShitAllOverTutoBoss logicThrowShit;

	private bool isPlayingIntro;

	public MovieClip triangleToParadise
	{
		get
		{
			// Each of these properties looks up a named child of the map's animation on every
			// read.
			return (MovieClip)actor.renderComponent.animView.anim.getChildByName("triangleToParadise");
		}
	}

	public MovieClip pathBossMc
	{
		get
		{
			return (MovieClip)actor.renderComponent.animView.anim.getChildByName("pathBossMc");
		}
	}

	public MovieClip triangleTutoEnterLevelMc
	{
		get
		{
			return (MovieClip)actor.renderComponent.animView.anim.getChildByName("triangleTutoEnterLevelMc");
		}
	}

	public override void start()
	{
		base.start();
		buildGraph();
		// The completion logic needs the graph, since it finds nodes by song, and refresh then
		// runs with the segments in place.
		addCompleteAnimLogic();
		refresh();
		tk2dCamera.Instance.ScreenCamera.backgroundColor = new Color32(10, 14, 15, byte.MaxValue);
		isPlayingIntro = false;
		// The flag is set after refresh and is read by placeHeroAndCamOnNode and onEndTransition.
		MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TUTORIAL);
		if (metaLevelFromOnModel.isNewlyCompleted())
		{
			isPlayingIntro = true;
		}
	}

	public override void destroy()
	{
		segmentTutorial.destroyAndRemoveFromActor();
		segmentBoss.destroyAndRemoveFromActor();
		afterBoss.destroyAndRemoveFromActor();
		base.destroy();
	}

	private void addCompleteAnimLogic()
	{
		segmentTutorial = new LogicMapIntroTriangleAfterTutorial(this);
		MetaMapNode first = nodeTuto.getFirst();
		// The tutorial node has no injected song, so its progress is attached directly before the
		// segment tracks it.
		first.metaSongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TUTORIAL);
		segmentTutorial.addNode(first);
		logicCompleteNodes.addCompleteNodeLogic(segmentTutorial);
		segmentBoss = new LogicCompleteNodePlayAnim(pathBossMc, this);
		segmentBoss.addNode(metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.TUTO_1));
		segmentBoss.addNode(metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.TUTO_2));
		segmentBoss.addNode(metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.TUTO_3));
		segmentBoss.rotateShake = true;
		// Three landing positions and three stop frames follow. The link from the fourth intro
		// node to the boss trail is enabled once all three songs are complete.
		segmentBoss.addPosToLandOn(new Point(0f, 0f));
		segmentBoss.addPosToLandOn(new Point(0f, 152f));
		segmentBoss.addPosToLandOn(new Point(0f, 83f));
		segmentBoss.addFrameToStop(117);
		segmentBoss.addFrameToStop(172);
		segmentBoss.addFrameToStop(332);
		segmentBoss.setlinkToEnableWhenAllComplete(metaMapGraph.getLink(nodeIntro.getAt(3), nodeIntroBoss.getAt(0)));
		logicCompleteNodes.addCompleteNodeLogic(segmentBoss);
		afterBoss = new LogicMapIntroAfterBoss(triangleToParadise, this);
		afterBoss.addNode(metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.TUTO_BOSS));
		logicCompleteNodes.addCompleteNodeLogic(afterBoss);
	}

	private void buildGraph()
	{
		nodeTuto = createTrailOfNodeWithPrefix("nodeTuto");
		nodeIntro = createTrailOfNodeWithPrefix("nodeIntro");
		nodeIntroBoss = createTrailOfNodeWithPrefix("nodeIntroBoss");
		// Links join the first intro node to the last tutorial node and the first boss node to the
		// fourth intro node. Play starts at the first tutorial node.
		metaMapGraph.createAndAddLink2(nodeIntro.getFirst(), nodeTuto.getLast());
		metaMapGraph.createAndAddLink2(nodeIntroBoss.getFirst(), nodeIntro.getAt(3));
		metaMapGraph.startingNode = nodeTuto.getFirst();
		injectSongInNode(nodeIntro.getAt(2), ModelStoryCheckpointEnum.TUTO_1);
		injectSongInNode(nodeIntro.getAt(3), ModelStoryCheckpointEnum.TUTO_2);
		injectSongInNode(nodeIntro.getAt(4), ModelStoryCheckpointEnum.TUTO_3);
		injectSongInNode(nodeIntroBoss.getAt(0), ModelStoryCheckpointEnum.TUTO_BOSS);
	}

	public override void refresh()
	{
		base.refresh();
		refreshBossSpot();
	}

	private void refreshBossSpot()
	{
		MetaMapNode first = nodeIntroBoss.getFirst();
		// The boss node marker is always hidden; which clip is shown in its place depends on
		// completion.
		first.visual.visible = false;
		if (first.metaSongProgress.isCompleted())
		{
			triangleToParadise.visible = true;
			pathBossMc.visible = false;
		}
		else
		{
			triangleToParadise.visible = false;
			pathBossMc.visible = true;
		}
	}

	public override void placeHeroAndCamOnNode(MetaMapNode metaNode)
	{
		base.placeHeroAndCamOnNode(metaNode);
		if (isPlayingIntro)
		{
			logicNavigateInMap.enabled = false;
		}
	}

	public override void onEndTransition()
	{
		base.onEndTransition();
		if (isPlayingIntro)
		{
			logicNavigateInMap.enabled = false;
		}
	}

	internal void hide()
	{
		actor.renderComponent.animView.anim.visible = false;
		actorMapLogic.heroCursor.heroRenderer.Show(false);
		// Hides the map clip and the hero and sets the background color to 0 under the paradise
		// flash.
		FxBackground.setBackGroundColor(0u);
	}
}
