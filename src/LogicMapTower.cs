/*
 * Drives a tower map with a two-node trail whose node visuals are hidden and whose second node
 * holds TOWER_BOSS_2. start places the hero on node 1 with the map clip on its last frame if
 * TOWER_BOSS_2 or TOWER_BOSS_3 was last entered or completed. Otherwise it starts on the first
 * node at frame 1, hides the hero and sets isPlayingIntro. When TOWER_BOSS_1 is newly completed,
 * onEndTransition plays the clip from frame 1, and AfterAnimation then shows the hero and enables
 * navigation.
 */
using UnityEngine;

public class LogicMapTower : LogicMap {
    public MetaMapNodeTrail nodeTower;
	private bool isPlayingIntro;

	public LogicMapTower() : base() {

	}

	override public void start() {
		base.start();

		buildGraph();
		buildAnimations();
		logicCamStatic.enabled = false;
		isPlayingIntro = false;

		MetaSongProgress boss3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TOWER_BOSS_2);
		MetaSongProgress boss4 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TOWER_BOSS_3);
		if (boss3.isLastEntered() || boss3.isCompleted() || boss4.isLastEntered() || boss4.isCompleted()){
			metaMapGraph.startingNode = nodeTower.getAt(1);
			actor.renderComponent.animView.gotoAndStopLastFrame();
		} else {
			metaMapGraph.startingNode = nodeTower.getFirst();
			actor.renderComponent.animView.gotoAndStop(1);
			actorMapLogic.heroCursor.heroRenderer.Show(false);
			isPlayingIntro = true;
		}
		// Both branches start with navigation and the map camera logic off, and the camera pinned
		// to 0,0.
		logicNavigateInMap.enabled = false;
		actorMapLogic.cameraLogic.enabled = false;
		CameraFlash.mainCamera.px = 0;
		CameraFlash.mainCamera.py = 0;

	}

	override public void update() {
		base.update();
		// Re-zeroed every update so the camera stays at the origin whatever else moves it.
		CameraFlash.mainCamera.px = 0;
		CameraFlash.mainCamera.py = 0;
	}


	public override void destroy() {
		base.destroy();
	}

	private void buildGraph(){
		this.nodeTower = createTrailOfNodeWithPrefix("towerNode_");
		this.nodeTower.getAt(0).visual.visible = false;
		this.nodeTower.getAt(1).visual.visible = false;
		this.injectSongInNode(nodeTower.getAt(1), ModelStoryCheckpointEnum.TOWER_BOSS_2);
	}


	private void buildAnimations(){

	}

	public override void onEndTransition() {
		MetaSongProgress boss2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TOWER_BOSS_1);
		if (boss2.isNewlyCompleted()){
			actor.renderComponent.animView.gotoAndPlay(1);
			actor.renderComponent.animView.addEndCallback(new Callback(AfterAnimation));
		}
		base.onEndTransition();
		// After the base transition, the follow target is cleared and, while the intro flag is
		// set, navigation is turned off again.
		actorMapLogic.cameraLogic.follow.actorToFollow = null;
		if (isPlayingIntro){
			logicNavigateInMap.enabled = false;
		}
	}

	public override void placeHeroAndCamOnNode(MetaMapNode metaNode){
		base.placeHeroAndCamOnNode(metaNode);
		if (isPlayingIntro){
			logicNavigateInMap.enabled = false;
		}
	}

	private void AfterAnimation(){
		actor.renderComponent.animView.gotoAndStopLastFrame();
		actorMapLogic.heroCursor.heroRenderer.Show(true);
		logicNavigateInMap.enabled = true;
	}
}
