/*
 * Stages the helicopter cutscene that opens the second gate (index 1) on the part 4 map once the
 * part 2 checkpoint is beaten, using the same pattern as the friend switch. The constructor builds
 * the helicopter and break-wall clips and a disabled camera follower, then restores the visual
 * state from progress. checkNewlyComplete starts the break-wall clip, and AfterBreakWall then runs
 * the helicopter clip with frame-keyed sounds. AfterHelicoSwitch asks trailToFinalBoss to open
 * gate 1, and AfterFadeIn puts the helicopter on its final frame and shows the hero again.
 * ShowHelico and hideFriend switch between frames 2 and 1 for the goodbye cutscene.
 */
using System;
using UnityEngine;

public class LogicMapIndustry_Part4_HelicoSwitch : LogicCompleteNode
{
	public LogicMapIndustry_Part4_HelicoSwitch(LogicMapIndustry_Part4 i_LogicMapIndustry_Part4, MovieClip i_Anim_Helico_Switch, MovieClip i_Anim_Friend_BreakWall)
	{
		this.logicMap = i_LogicMapIndustry_Part4;
		this.logicMap.actor.addComponent(this);
		this.logicFrame_HelicoSwitch = new LogicGotoFrame(1, i_Anim_Helico_Switch);
		this.logicMap.actor.addComponent(this.logicFrame_HelicoSwitch);
		this.logicFrame_BreakWall = new LogicGotoFrame(1, i_Anim_Friend_BreakWall);
		this.logicMap.actor.addComponent(this.logicFrame_BreakWall);
		// camFollowMc1 reads logicFrame_BreakWall.visualMc, so this line has to come after that
		// clip is created.
		this.logicCam = new LogicCamFollowMovieClip(this.camFollowMc1);
		this.logicMap.actor.addComponent(this.logicCam);
		this.logicCam.enabled = false;
		MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_2);
		MetaSongProgress metaLevelFromOnModel2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_1);
		MetaSongProgress metaLevelFromOnModel3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_3);
		// If part 2 is completed and already acknowledged, both clips go to their last frame and
		// gate index 1 snaps open. If part 2, 1 or 3 is entered or completed, the helicopter goes
		// to frame 2. Otherwise both clips stay on frame 1. For example, with part 3 last entered
		// and part 2 untouched, the helicopter shows frame 2.
		if (metaLevelFromOnModel.isCompletedButNotNew())
		{
			this.logicFrame_BreakWall.frame = this.logicFrame_BreakWall.visualMc.totalFrames;
			this.logicFrame_BreakWall.quickGoto();
			this.logicFrame_HelicoSwitch.frame = this.logicFrame_HelicoSwitch.visualMc.totalFrames;
			this.logicFrame_HelicoSwitch.quickGoto();
			this.logicMap.gateManager.InstantOpen(1);
		}
		else if (metaLevelFromOnModel.isLastEntered() || metaLevelFromOnModel.isCompleted() || metaLevelFromOnModel2.isLastEntered() || metaLevelFromOnModel2.isCompleted() || metaLevelFromOnModel3.isLastEntered() || metaLevelFromOnModel3.isCompleted())
		{
			this.logicFrame_HelicoSwitch.frame = 2;
			this.logicFrame_HelicoSwitch.quickGoto();
		}
	}

	public void ShowHelico()
	{
		this.logicFrame_HelicoSwitch.frame = 2;
		this.logicFrame_HelicoSwitch.quickGoto();
	}

	public void hideFriend()
	{
		this.logicFrame_HelicoSwitch.frame = 1;
		this.logicFrame_HelicoSwitch.quickGoto();
	}

	/// <summary>
	/// Only a newly recorded part 2 completion starts the cutscene. The helicopter jumps to frame 3
	/// at once, while the break-wall clip is left to move toward its last frame and then call
	/// AfterBreakWall.
	/// </summary>
	public override void checkNewlyComplete()
	{
		base.checkNewlyComplete();
		MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_2);
		if (metaLevelFromOnModel.isNewlyCompleted())
		{
			this.logicFrame_BreakWall.frame = this.logicFrame_BreakWall.visualMc.totalFrames;
			this.logicFrame_BreakWall.callbackOnReach = new Callback(this.AfterBreakWall);
			this.logicMap.actorMapLogic.controlFromMap.enabled = false;
			this.logicMap.logicNavigateInMap.enabled = false;
			this.logicFrame_HelicoSwitch.frame = 3;
			this.logicFrame_HelicoSwitch.quickGoto();
			this.logicCam.enabled = true;
			this.logicCam.visual = this.camFollowMc1;
			this.logicMap.enableCam(false);
			this.logicMap.logicMusic.fadeVolumeForCutscene();
			LogicCallbackOnFrame.addSoundCallback(this.logicFrame_BreakWall.actor, ModelSoundEnum.SFX_HEX_GENERIC_TRIANGLE_BREAK_SOMETHING, 77, this.logicFrame_BreakWall.visualMc);
			JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
		}
	}

	/// <summary>
	/// Frame 3 is jumped to again before the hero is hidden, and then the helicopter clip is aimed
	/// at totalFrames - 1 rather than its last frame. Sounds are keyed to its frames, with two
	/// sounds on frame 265 and two on frame 370.
	/// </summary>
	private void AfterBreakWall()
	{
		this.logicFrame_HelicoSwitch.frame = 3;
		this.logicFrame_HelicoSwitch.quickGoto();
		this.logicMap.actorMapLogic.heroCursor.heroRenderer.Show(false);
		this.logicFrame_HelicoSwitch.frame = this.logicFrame_HelicoSwitch.visualMc.totalFrames - 1;
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_INDUSTRY_PART4_HELICO_LIFT_OFF, 171, this.logicFrame_HelicoSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART2_HUG, 265, this.logicFrame_HelicoSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_BIG_HUG3, 265, this.logicFrame_HelicoSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_FALL_ON_METAL, 370, this.logicFrame_HelicoSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_INDUSTRY_HIT_SWITCH_HARD, 370, this.logicFrame_HelicoSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_EARS, 418, this.logicFrame_HelicoSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_PLAYER_CURSING, 448, this.logicFrame_HelicoSwitch.visualMc);
		// AfterHelicoSwitch is attached for when the target is reached, and the camera moves to
		// the follow target inside the helicopter clip.
		this.logicFrame_HelicoSwitch.callbackOnReach = new Callback(this.AfterHelicoSwitch);
		this.logicCam.enabled = true;
		this.logicCam.visual = this.camFollowMc2;
	}

	private void AfterHelicoSwitch()
	{
		// Gate index 1 matches the gate the constructor snaps open; AfterFadeIn runs once
		// trailToFinalBoss calls it back.
		this.logicMap.trailToFinalBoss.OpenGate(1, new Action(this.AfterFadeIn));
	}

	private void AfterFadeIn()
	{
		this.ResetHelicoSwitch();
		this.logicCam.enabled = false;
	}

	/// <summary>
	/// Jumps from the animation's target, totalFrames - 1, to the very last frame, which is the
	/// frame the constructor uses for a completed part 2, and shows the hero that AfterBreakWall
	/// hid.
	/// </summary>
	private void ResetHelicoSwitch()
	{
		this.logicFrame_HelicoSwitch.frame = this.logicFrame_HelicoSwitch.visualMc.totalFrames;
		this.logicFrame_HelicoSwitch.quickGoto();
		this.logicMap.actorMapLogic.heroCursor.heroRenderer.Show(true);
	}

	/// <summary>
	/// Both follow targets are children named camFollowMc and are looked up on each read: the first
	/// in the break-wall clip, the second in the helicopter clip.
	/// </summary>
	private MovieClip camFollowMc1
	{
		get
		{
			return (MovieClip)this.logicFrame_BreakWall.visualMc.getChildByName("camFollowMc");
		}
	}

	private MovieClip camFollowMc2
	{
		get
		{
			return (MovieClip)this.logicFrame_HelicoSwitch.visualMc.getChildByName("camFollowMc");
		}
	}

	private LogicMapIndustry_Part4 logicMap;

	private LogicGotoFrame logicFrame_HelicoSwitch;

	private LogicGotoFrame logicFrame_BreakWall;

	private LogicCamFollowMovieClip logicCam;
}
