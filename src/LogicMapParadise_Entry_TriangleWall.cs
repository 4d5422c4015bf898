/*
 * Controls a triangle wall that blocks a map link until three levels, PARADISE_ENTRY_1 to 3, are
 * done. Each level has a clip driven by a LogicGotoFrame. refresh snaps those clips to match saved
 * progress and picks the triangle's animation. checkNewlyComplete animates freshly finished
 * levels, and when a clip ends, CheckAllWall either reopens navigation or starts the escape.
 * AfterEscape restores the map camera, unlocks the portal's last triangle and enables the link.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapParadise_Entry_TriangleWall : LogicCompleteNode{
	private LogicMapParadise_Entry logicMapParadise_Entry;
	private LogicGotoFrame logicFrameLevel1;
	private LogicGotoFrame logicFrameLevel2;
	private LogicGotoFrame logicFrameLevel3;
	private MetaMapLink linkToActivate;
	private MovieClip parent;
	private GameEffect triangleContainer;
	private LogicCamFollowMovieClip logicCam;

	public LogicMapParadise_Entry_TriangleWall(LogicMapParadise_Entry i_LogicMapParadise_Entry, MovieClip i_TriangleContainer, MetaMapLink i_LinkToActivate){
		this.logicMapParadise_Entry = i_LogicMapParadise_Entry;
		this.parent = i_TriangleContainer;
		this.linkToActivate = i_LinkToActivate;
		// The link stays closed until refresh sees all three levels completed but not new, or
		// until AfterEscape runs.
		this.linkToActivate.isEnabled = false;

		this.triangleContainer = GameEffect.createFx(this.parent, ModelFlashAnimationEnum.FX_TRIANGLE_IDLE, 0, 0);

		// This camera is added disabled and is switched on only by CheckAllWall for the escape
		// animation.
		logicCam = logicMapParadise_Entry.actor.addComponent(new LogicCamFollowMovieClip(this.camFollowMc)) as LogicCamFollowMovieClip;
		logicCam.enabled = false;
	}

	/// <summary>
	/// SetLevel1 to SetLevel3 must each be called before refresh or checkNewlyComplete, which use
	/// the three frame drivers.
	/// </summary>
	public void SetLevel1(MovieClip anim){
		logicFrameLevel1 = new LogicGotoFrame(1, anim);
		this.logicMapParadise_Entry.actor.addComponent(logicFrameLevel1);
	}

	public void SetLevel2(MovieClip anim){
		logicFrameLevel2 = new LogicGotoFrame(1, anim);
		this.logicMapParadise_Entry.actor.addComponent(logicFrameLevel2);
	}

	public void SetLevel3(MovieClip anim){
		logicFrameLevel3 = new LogicGotoFrame(1, anim);
		this.logicMapParadise_Entry.actor.addComponent(logicFrameLevel3);
	}

	public override void destroy(){
		base.destroy();
		if (triangleContainer != null){
			this.triangleContainer.destroy();
		}
	}

	public override void refresh(){
		base.refresh();
		
		MetaSongProgress metaLevel1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_1);
		// A level completed on an earlier visit shows its finished state at once; a new or
		// unfinished one is reset to frame 1, from where checkNewlyComplete can animate it to the
		// end.
		if (metaLevel1.isCompletedButNotNew()){
			logicFrameLevel1.frame = logicFrameLevel1.visualMc.totalFrames;
		} else {
			logicFrameLevel1.frame = 1;
		}
		logicFrameLevel1.quickGoto();

		MetaSongProgress metaLevel2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_2);
		if (metaLevel2.isCompletedButNotNew()){
			logicFrameLevel2.frame = logicFrameLevel2.visualMc.totalFrames;
		} else {
			logicFrameLevel2.frame = 1;
		}
		logicFrameLevel2.quickGoto();

		MetaSongProgress metaLevel3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_3);
		if (metaLevel3.isCompletedButNotNew()){
			logicFrameLevel3.frame = logicFrameLevel3.visualMc.totalFrames;
		} else {
			logicFrameLevel3.frame = 1;
		}
		logicFrameLevel3.quickGoto();

		// For example, level 1 unfinished gives the try-escape animation; all three completed on
		// earlier visits hides the wall and opens the link; level 1 done but level 2 newly
		// completed falls to idle.
		if (!metaLevel1.isCompleted()){
			this.triangleContainer.renderComponent.setAnim(ModelFlashAnimationEnum.FX_TRIANGLE_TRY_ESCAPE);
		} else if (metaLevel1.isCompletedButNotNew() &&  metaLevel2.isCompletedButNotNew() && metaLevel3.isCompletedButNotNew()){
			this.parent.visible = false;
			linkToActivate.isEnabled = true;
		} else {
			this.triangleContainer.renderComponent.setAnim(ModelFlashAnimationEnum.FX_TRIANGLE_IDLE);
		}

	}

	public override void checkNewlyComplete(){
		base.checkNewlyComplete();
		MetaSongProgress metaLevel1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_1);
		// A newly completed level animates its clip to the last frame, with navigation off until
		// CheckAllWall runs when the clip gets there.
		if (metaLevel1.isNewlyCompleted()){
			logicFrameLevel1.frame = logicFrameLevel1.visualMc.totalFrames;

			logicFrameLevel1.callbackOnReach = new Callback(CheckAllWall);

			logicMapParadise_Entry.logicNavigateInMap.enabled = false;
		}
		MetaSongProgress metaLevel2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_2);
		if (metaLevel2.isNewlyCompleted()){
			logicFrameLevel2.frame = logicFrameLevel2.visualMc.totalFrames;

			logicFrameLevel2.callbackOnReach = new Callback(CheckAllWall);
			logicMapParadise_Entry.logicNavigateInMap.enabled = false;
		}
		MetaSongProgress metaLevel3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_3);
		if (metaLevel3.isNewlyCompleted()){
			logicFrameLevel3.frame = logicFrameLevel3.visualMc.totalFrames;
			logicFrameLevel3.callbackOnReach = new Callback(CheckAllWall);
			logicMapParadise_Entry.logicNavigateInMap.enabled = false;
		}
	}

	private void CheckAllWall(){
		MetaSongProgress metaLevel1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_1);
		MetaSongProgress metaLevel2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_2);
		MetaSongProgress metaLevel3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_3);
		// isCompleted also counts newly completed levels, so the wall escapes as soon as the last
		// of the three is finished.
		if (metaLevel1.isCompleted() &&  metaLevel2.isCompleted() && metaLevel3.isCompleted()){
			this.triangleContainer.renderComponent.setAnim(ModelFlashAnimationEnum.FX_TRIANGLE_ESCAPE);
			this.triangleContainer.renderComponent.animView.addEndCallback(new Callback(AfterEscape));
			// camFollowMc is read again after setAnim so the camera targets the child of the clip
			// now shown.
			logicCam.visual = camFollowMc;
			logicCam.enabled = true;

			// The map's camera logic, its follow and the static camera are switched off so only
			// logicCam drives the view during the escape.
			logicMapParadise_Entry.actorMapLogic.cameraLogic.enabled = false;
			logicMapParadise_Entry.actorMapLogic.cameraLogic.follow.enabled = false;
			logicMapParadise_Entry.logicCamStatic.enabled = false;
		} else {
			// Not all three are done yet, so navigation comes back after checkNewlyComplete
			// disabled it.
			logicMapParadise_Entry.logicNavigateInMap.enabled = true;
		}
	}

	private void AfterEscape(){
		// Parks the escape clip on its last frame and hides it, then hands the camera back to the
		// map with no follow target.
		this.triangleContainer.renderComponent.animView.gotoAndStopLastFrame();
		this.triangleContainer.renderComponent.animView.visual.visible = false;
		logicCam.enabled = false;
		logicMapParadise_Entry.actorMapLogic.cameraLogic.follow.actorToFollow = null;
		logicMapParadise_Entry.actorMapLogic.cameraLogic.enabled = true;
		logicMapParadise_Entry.actorMapLogic.cameraLogic.follow.enabled = true;


		logicMapParadise_Entry.portalOpen.UnlockLastTriangle();

		// The link opens only once the escape animation has ended.
		linkToActivate.isEnabled = true;
	}

	private MovieClip camFollowMc{
		get{
			return this.triangleContainer.renderComponent.animView.anim.getChildByName("camFollowMc") as MovieClip;
		}
	}
}
