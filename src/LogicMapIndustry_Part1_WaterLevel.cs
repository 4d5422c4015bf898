/*
 * Drains the water on the first industry map step by step as its three part-1 checkpoints are
 * completed, and opens the way to part 2 once all three are done. The constructor registers four
 * frame players: the water clip and one turn-off clip per checkpoint. InitWaterLevel then restores
 * the state from earlier visits, and CheckWaterLevel sets the link. checkNewlyComplete plays the
 * turn-off clip for a fresh completion, and AddWaterLevel raises waterLevel and moves the water
 * clip to the next stored frame. At level 3, WaterFinish calls helicoState.SetLand, and update
 * keeps the water effect at the height of the water surface.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicMapIndustry_Part1_WaterLevel : LogicCompleteNode {
	private LogicMapIndustry_Part1 logicMapIndustry_Part1;
	private LogicGotoFrame logicFrame_waterLevel;
	private LogicGotoFrame logicFrame_turnOffWater_Left;
	private LogicGotoFrame logicFrame_turnOffWater_Center;
	private LogicGotoFrame logicFrame_turnOffWater_Right;
	/// <summary>
	/// Count of finished checkpoints, 0 to 3, used as the index into frameLevelList.
	/// </summary>
	private int waterLevel;
	/// <summary>
	/// Water clip frame for each level: index 0 is frame 1, and index 3 becomes the clip's last
	/// frame in the constructor.
	/// </summary>
	private List<int> frameLevelList;
	/// <summary>
	/// The turn-off clip now playing, remembered so that AddWaterLevel can finish it.
	/// </summary>
	private LogicGotoFrame currentLogicGoto;
	private MovieClip mcWaterLevel;

	public LogicMapIndustry_Part1_WaterLevel(LogicMapIndustry_Part1 i_LogicMapIndustry_Part1, MovieClip i_AnimWaterLevel, MovieClip i_TurnOffWater_Left, MovieClip i_TurnOffWater_Center, MovieClip i_TurnOffWater_Right) {
		frameLevelList = new List<int> () {1, 211, 413, 690};
		logicMapIndustry_Part1 = i_LogicMapIndustry_Part1;
		logicFrame_waterLevel = new LogicGotoFrame (1, i_AnimWaterLevel);
		logicMapIndustry_Part1.actor.addComponent (logicFrame_waterLevel);
		logicFrame_turnOffWater_Left = new LogicGotoFrame (1, i_TurnOffWater_Left);
		logicMapIndustry_Part1.actor.addComponent (logicFrame_turnOffWater_Left);
		logicFrame_turnOffWater_Center = new LogicGotoFrame (1, i_TurnOffWater_Center);
		logicMapIndustry_Part1.actor.addComponent (logicFrame_turnOffWater_Center);
		logicFrame_turnOffWater_Right = new LogicGotoFrame (1, i_TurnOffWater_Right);
		logicMapIndustry_Part1.actor.addComponent (logicFrame_turnOffWater_Right);
		// Needs logicFrame_waterLevel to exist already, since the WaterLevel getter reads its
		// clip; update reads this child every update.
		mcWaterLevel = WaterLevel;
		// Replaces the 690 entry so that the last level plays the water clip to its end.
		frameLevelList [3] = i_AnimWaterLevel.totalFrames;
		waterLevel = 0;
		InitWaterLevel ();
		// Runs after InitWaterLevel because it reads the waterLevel that InitWaterLevel sets.
		CheckWaterLevel ();
	}

	private void CheckWaterLevel(){
		// The link from node 13 of part 1 to the first node of part 2 is enabled, and its first
		// node shown, only at level 3 or above. Below that, both are off.
		MetaMapLink link = logicMapIndustry_Part1.metaMapGraph.getLink (logicMapIndustry_Part1.nodePart1.getAt(13), logicMapIndustry_Part1.nodePart2.getFirst());
		if (waterLevel >= 3) {
			link.isEnabled = true;
			link.getNode1 ().visual.visible = true;
		} else {
			link.isEnabled = false;
			link.getNode1 ().visual.visible = false;
		}
	}

	private void InitWaterLevel(){
		MetaSongProgress metaLvl_1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel (ModelStoryCheckpointEnum.INDUSTRY_PART1_1);
		// Only completions that are no longer new count here, so a just-finished checkpoint is
		// left for checkNewlyComplete to animate. Checkpoint 1 drives the right clip, 2 the center
		// and 3 the left, and quickGoto applies each frame at once.
		if (LogicMapIndustry_Part1.DEBUG_FastHelico || metaLvl_1.isCompletedButNotNew ()) {
			waterLevel++;
			logicFrame_turnOffWater_Right.frame = logicFrame_turnOffWater_Right.visualMc.totalFrames;
		} else {
			logicFrame_turnOffWater_Right.frame = 1;
		}
		logicFrame_turnOffWater_Right.quickGoto ();

		MetaSongProgress metaLvl_2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel (ModelStoryCheckpointEnum.INDUSTRY_PART1_2);
		if (LogicMapIndustry_Part1.DEBUG_FastHelico || metaLvl_2.isCompletedButNotNew ()) {
			waterLevel++;
			logicFrame_turnOffWater_Center.frame = logicFrame_turnOffWater_Center.visualMc.totalFrames;
		} else {
			logicFrame_turnOffWater_Center.frame = 1;
		}
		logicFrame_turnOffWater_Center.quickGoto ();

		MetaSongProgress metaLvl_3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel (ModelStoryCheckpointEnum.INDUSTRY_PART1_3);
		if (LogicMapIndustry_Part1.DEBUG_FastHelico || metaLvl_3.isCompletedButNotNew ()) {
			waterLevel++;
			logicFrame_turnOffWater_Left.frame = logicFrame_turnOffWater_Left.visualMc.totalFrames;
		} else {
			logicFrame_turnOffWater_Left.frame = 1;
		}
		logicFrame_turnOffWater_Left.quickGoto ();

		// Example: with checkpoints 1 and 3 done and 2 not, waterLevel is 2 and the water clip
		// jumps to frame 413. With the debug flag all three count and it goes to the last frame.
		logicFrame_waterLevel.frame = frameLevelList [waterLevel];
		logicFrame_waterLevel.quickGoto ();
	}

	public override void checkNewlyComplete ()
	{
		// Each newly completed checkpoint starts its own clip through startTriangleAnim, using the
		// same right, center and left mapping as InitWaterLevel.
		base.checkNewlyComplete ();

		MetaSongProgress metaLvl_1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel (ModelStoryCheckpointEnum.INDUSTRY_PART1_1);
		if(metaLvl_1.isNewlyCompleted ()){
			startTriangleAnim (logicFrame_turnOffWater_Right);
		}

		MetaSongProgress metaLvl_2= MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel (ModelStoryCheckpointEnum.INDUSTRY_PART1_2);
		if(metaLvl_2.isNewlyCompleted ()){
			startTriangleAnim (logicFrame_turnOffWater_Center);
		}

		MetaSongProgress metaLvl_3= MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel (ModelStoryCheckpointEnum.INDUSTRY_PART1_3);
		if(metaLvl_3.isNewlyCompleted ()){
			startTriangleAnim (logicFrame_turnOffWater_Left);
		}
	}

	private void startTriangleAnim(LogicGotoFrame logicGoto){
		JukeBox.playSound (ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
		// Target frame 100 is the stop where AddWaterLevel is called; the sound at 110 lies past
		// that stop. Navigation stays off and the music stays lowered until AddWaterLevel restores
		// them below level 3.
		logicGoto.frame = 100;
		LogicCallbackOnFrame.addSoundCallback (logicMapIndustry_Part1.actor, ModelSoundEnum.SFX_HEX_GENERIC_TRIANGLE_BREAK_SOMETHING, 47, logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback (logicMapIndustry_Part1.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_MACHINE_ACTIVATE, 110, logicGoto.visualMc);
		logicGoto.callbackOnReach = new Callback (AddWaterLevel);
		currentLogicGoto = logicGoto;
		logicMapIndustry_Part1.logicNavigateInMap.enabled = false;
		logicMapIndustry_Part1.logicMusic.fadeVolumeForCutscene ();
	}

	private void AddWaterLevel(){
		EffectShake.addToActor (CameraFlash.mainCamera.actorForTransform, 30, 30);

		// In debug the water level is not raised. Instead the clip is finished and the hero is
		// placed on the first node of part 3.
		if (LogicMapIndustry_Part1.DEBUG_FastHelico) {
			currentLogicGoto.frame = currentLogicGoto.visualMc.totalFrames;
			logicMapIndustry_Part1.logicNavigateInMap.enabled = true;
			logicMapIndustry_Part1.logicNavigateInMap.quickPlaceHeroOnNode (logicMapIndustry_Part1.nodePart3.getAt(0));
		} else {
			// Each non-debug completion raises waterLevel by one, sets the water clip's target to
			// the next stored frame, and lets the turn-off clip play to its end.
			waterLevel++;
			logicFrame_waterLevel.frame = frameLevelList [waterLevel];
			currentLogicGoto.frame = currentLogicGoto.visualMc.totalFrames;
			// Below level 3, the music returns one frame before the water target is reached (frame
			// 412 at level 2), and navigation comes back straight away. The water-down sound at
			// 138 or 354 falls inside the stretch played for that level (1 to 211, or 211 to 413).
			if (waterLevel < 3) {
				LogicCallbackOnFrame.addCallbackOnFrame (logicMapIndustry_Part1.actor, new Callback (logicMapIndustry_Part1.logicMusic.fadeVolumeBackToNormal), logicFrame_waterLevel.frame -1, logicFrame_waterLevel.visualMc);
				logicMapIndustry_Part1.logicNavigateInMap.enabled = true;
				if (waterLevel == 1)
					LogicCallbackOnFrame.addSoundCallback (logicMapIndustry_Part1.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_WATER_DOWN, 138, logicFrame_waterLevel.visualMc);
				if (waterLevel == 2)
					LogicCallbackOnFrame.addSoundCallback (logicMapIndustry_Part1.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_WATER_DOWN, 354, logicFrame_waterLevel.visualMc);
			} else {
				// At level 3 the water plays to its last frame with timed sounds, and reaching
				// that frame calls WaterFinish. Navigation and music are not restored in this
				// branch.
				LogicCallbackOnFrame.addSoundCallback (logicMapIndustry_Part1.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_WATER_DOWN, 557, logicFrame_waterLevel.visualMc);
				LogicCallbackOnFrame.addSoundCallback (logicMapIndustry_Part1.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART1_CONSTRUCTION, 600, logicFrame_waterLevel.visualMc);
				LogicCallbackOnFrame.addSoundCallback (logicMapIndustry_Part1.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_HAMMER_PRESS_DROP, 633, logicFrame_waterLevel.visualMc);
				LogicCallbackOnFrame.addSoundCallback (logicMapIndustry_Part1.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_HAMMER_PRESS_DROP, 666, logicFrame_waterLevel.visualMc);
				LogicCallbackOnFrame.addSoundCallback (logicMapIndustry_Part1.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART1_PATH_COMPLETE, 666, logicFrame_waterLevel.visualMc);
				logicFrame_waterLevel.callbackOnReach = new Callback (WaterFinish);
			}
			// Re-evaluated after every raise, so the part-2 link opens in the same call that
			// reaches level 3.
			CheckWaterLevel ();
		}
	}

	private void WaterFinish(){
		logicMapIndustry_Part1.helicoState.SetLand ();
	}

	public override void update(){
		base.update ();
		// The water effect's py is the water clip's y plus its WaterLevel child's y, so the effect
		// follows the surface as the clip plays.
		logicMapIndustry_Part1.fxWater.py = logicFrame_waterLevel.visualMc.y + mcWaterLevel.y;
	}

	public MovieClip WaterLevel{
		// Null when the water clip has no MovieClip child with this name.
		get {return logicFrame_waterLevel.visualMc.getChildByName ("WaterLevel") as MovieClip;}
	}
}
