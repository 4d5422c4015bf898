/*
 * Sets up a map scene. It builds a three-node trail with hidden node visuals and puts the
 * PARADISE_BOSS song on node 2. It attaches intro animation, thunder, rotation and throw
 * components to the actor, and starts ambiance music. start branches on whether PARADISE_BOSS was
 * the last level entered: if so, play begins on node 2 with the intro skipped, otherwise on the
 * first node with the intro still to play. Navigation is switched on by onEndTransition after
 * returning from the boss, or by onEndAnim when the intro ends, and both paths disable the link
 * between nodes 1 and 0.
 */
using UnityEngine;
using Rewired;

public class LogicMapParadiseNewGame : LogicMap {
    public MetaMapNodeTrail nodeParadiseNewGame;
	public LogicMapParadiseNewGame_Anim logicAnim;
	public LogicMapVolcan_Entry_Rain logicRain;
	public LogicMapParadiseNewGame_Thunder logicThunder;
	public EffectRotateInSin effectRotate;
	private LogicThrowShitAllOverNewGame logicThrowShit;
	private LogicMap_ParadiseNew_MusicSelect logicMusic;


	public LogicMapParadiseNewGame() : base() {

	}

	override public void start() {
		base.start();

		// buildGraph and buildAnim run before the branch below, which reads nodeParadiseNewGame
		// and calls logicAnim.skipToEnd.
		buildGraph();
		buildAnim();
		logicCamStatic.enabled = false;
		// logicMusic is first assigned here, and isAllAssetsLoaded reads it.
		logicMusic = new LogicMap_ParadiseNew_MusicSelect(this);
		logicNavigateInMap.enabled = false;

		MetaSongProgress boss = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_BOSS);
		if (boss.isLastEntered()){
			metaMapGraph.startingNode = nodeParadiseNewGame.getAt(2);
			logicAnim.skipToEnd();
			// The Anim constructor hid the hero, so returning from the boss shows it again here.
			actorMapLogic.heroCursor.heroRenderer.Show(true);
			var link = metaMapGraph.getLink(nodeParadiseNewGame.getAt(1), nodeParadiseNewGame.getAt(0));
			link.isEnabled = false;
		} else {
			metaMapGraph.startingNode = nodeParadiseNewGame.getFirst();
			// On a fresh entry the intro animation starts after a wait of 300, through a callback
			// on the actor; onEndAnim later enables navigation.
			CallbackWaitEffect.addWaitCallFctToActor(actor, logicAnim.startAnim, 300);
		}
	}

	private void buildAnim(){
		logicAnim = new LogicMapParadiseNewGame_Anim(this, animAppearMc);
		actor.addComponent(logicAnim);
		logicThunder = new LogicMapParadiseNewGame_Thunder();
		actor.addComponent(logicThunder);

		effectRotate = new EffectRotateInSin(CameraFlash.mainCamera.gameVisualContainer.container);
		actor.addComponent(effectRotate);

		logicThrowShit = new LogicThrowShitAllOverNewGame();
		logicThrowShit.y = -50;
		actor.addComponent(logicThrowShit);
	}

	private void buildGraph(){
		this.nodeParadiseNewGame = createTrailOfNodeWithPrefix("nodeParadiseNewGame");
		this.nodeParadiseNewGame.getAt(0).visual.visible = false;
		this.nodeParadiseNewGame.getAt(1).visual.visible = false;
		this.nodeParadiseNewGame.getAt(2).visual.visible = false;
		this.injectSongInNode(nodeParadiseNewGame.getAt(2), ModelStoryCheckpointEnum.PARADISE_BOSS);
	}

	override public void onEndTransition() {
		base.onEndTransition();

		MetaSongProgress boss = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_BOSS);
		if (boss.isLastEntered()){
			logicNavigateInMap.enabled = true;
		}
	}

	public override bool isAllAssetsLoaded(){
		return logicMusic.isAllMusicLoaded();
	}

	public override ModelFlashAnimation GetGameOverNodeAnim(ModelStoryCheckpoint i_ModelSongOfNode){
		return base.GetGameOverNodeAnim(i_ModelSongOfNode);
	}

	internal void onEndAnim(){
		// On game over the method returns before enabling navigation or showing the hero.
		if (this.actorMapLogic.wasGameOver()){
            return;
        }
		logicNavigateInMap.enabled = true;
		actorMapLogic.heroCursor.heroRenderer.Show(true);
		logicNavigateInMap.selectNode(nodeParadiseNewGame.getAt(1));
		var link = metaMapGraph.getLink(nodeParadiseNewGame.getAt(1), nodeParadiseNewGame.getAt(0));
		link.isEnabled = false;
	}

	public MovieClip visual{
		get{
			return actor.renderComponent.animView.anim;
		}
	}

	public MovieClip animAppearMc{
		get{
			return (visual.getChildByName("animAppearMc") as MovieClip);
		}
	}
}
