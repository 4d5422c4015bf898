/*
 * Stages the friend's wall-break and switch cutscene that opens the third gate (index 2) on the
 * part 4 map once the part 3 checkpoint is beaten. The constructor registers the component, two
 * frame-driven clips and a disabled camera follower on the map actor, then restores the visual
 * state from saved progress. checkNewlyComplete starts a chain of steps. The break-wall clip runs
 * to its end and calls AfterBreakWall, which runs the friend clip with frame-keyed sounds and
 * shakes and then calls AfterFriendSwitch. AfterFriendSwitch asks trailToFinalBoss to open gate 2
 * and gets AfterFadeIn back as its callback. ShowFriend and hideFriend let the goodbye cutscene
 * switch the friend between frames 2 and 1.
 */
using System;
using UnityEngine;

public class LogicMapIndustry_Part4_FriendSwitch : LogicCompleteNode
{
	public LogicMapIndustry_Part4_FriendSwitch(LogicMapIndustry_Part4 i_LogicMapIndustry_Part4, MovieClip i_Anim_Friend_Switch, MovieClip i_Anim_Friend_BreakWall)
	{
		this.logicMap = i_LogicMapIndustry_Part4;
		this.logicMap.actor.addComponent(this);
		this.logicFrame_FriendSwitch = new LogicGotoFrame(1, i_Anim_Friend_Switch);
		this.logicMap.actor.addComponent(this.logicFrame_FriendSwitch);
		this.logicFrame_BreakWall = new LogicGotoFrame(1, i_Anim_Friend_BreakWall);
		this.logicMap.actor.addComponent(this.logicFrame_BreakWall);
		// camFollowMc1 reads logicFrame_BreakWall.visualMc, so this line has to stay after that
		// clip is created; the follower starts disabled and is only turned on by the cutscene.
		this.logicCam = new LogicCamFollowMovieClip(this.camFollowMc1);
		this.logicMap.actor.addComponent(this.logicCam);
		this.logicCam.enabled = false;
		MetaSongProgress metaSongPart3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_3);
		MetaSongProgress metaSongPart1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_1);
		MetaSongProgress metaSongPart2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_2);
		// Three states. If part 3 is completed and already acknowledged, both clips go to their
		// last frame and gate index 2 (the third gate) snaps open. If any of the three parts is
		// entered or completed, the friend goes to frame 2. Otherwise both clips stay on frame 1.
		// For example, with only part 1 completed the first test fails and the second picks frame
		// 2.
		if (metaSongPart3.isCompletedButNotNew())
		{
			this.logicFrame_FriendSwitch.frame = this.logicFrame_FriendSwitch.visualMc.totalFrames;
			this.logicFrame_FriendSwitch.quickGoto();
			this.logicFrame_BreakWall.frame = this.logicFrame_BreakWall.visualMc.totalFrames;
			this.logicFrame_BreakWall.quickGoto();
			this.logicMap.gateManager.InstantOpen(2);
		}
		else if (metaSongPart3.isLastEntered() || metaSongPart3.isCompleted() || metaSongPart1.isLastEntered() || metaSongPart1.isCompleted() || metaSongPart2.isLastEntered() || metaSongPart2.isCompleted())
		{
			this.logicFrame_FriendSwitch.frame = 2;
			this.logicFrame_FriendSwitch.quickGoto();
		}
	}

	/// <summary>
	/// Public toggles used by the goodbye cutscene, which hides the friend while it plays and shows
	/// it again afterwards; frame 2 is the same frame the constructor picks while a part is in
	/// progress.
	/// </summary>
	public void ShowFriend()
	{
		this.logicFrame_FriendSwitch.frame = 2;
		this.logicFrame_FriendSwitch.quickGoto();
	}

	public void hideFriend()
	{
		this.logicFrame_FriendSwitch.frame = 1;
		this.logicFrame_FriendSwitch.quickGoto();
	}

	/// <summary>
	/// The base completion check runs first, then the cutscene starts only when part 3's completion
	/// is newly recorded, so an already acknowledged completion takes the constructor's snap-to-end
	/// path instead.
	/// </summary>
	public override void checkNewlyComplete()
	{
		base.checkNewlyComplete();
		MetaSongProgress metaSongPart3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_3);
		if (metaSongPart3.isNewlyCompleted())
		{
			// The target frame is set without quickGoto, unlike in the constructor, so the clip is
			// left to move toward its last frame, with AfterBreakWall attached for when that frame
			// is reached.
			this.logicFrame_BreakWall.frame = this.logicFrame_BreakWall.visualMc.totalFrames;
			this.logicFrame_BreakWall.callbackOnReach = new Callback(this.AfterBreakWall);
			this.logicCam.enabled = true;
			this.logicCam.visual = this.camFollowMc1;
			// Map control, navigation and the map camera are switched off so that only logicCam
			// drives the view during the cutscene.
			this.logicMap.actorMapLogic.controlFromMap.enabled = false;
			this.logicMap.logicNavigateInMap.enabled = false;
			this.logicMap.enableCam(false);
			this.logicMap.logicMusic.fadeVolumeForCutscene();
			// The break sound is tied to frame 77 of the break-wall clip, so it stays in step with
			// that animation rather than with elapsed time.
			LogicCallbackOnFrame.addSoundCallback(this.logicFrame_BreakWall.actor, ModelSoundEnum.SFX_HEX_GENERIC_TRIANGLE_BREAK_SOMETHING, 77, this.logicFrame_BreakWall.visualMc);
			JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
		}
	}

	private void CameraShake()
	{
		EffectShake.addToActor(CameraFlash.mainCamera, 0f, 25f);
	}

	/// <summary>
	/// Second stage: the friend clip runs to its last frame and the camera moves to the follow
	/// target inside that clip. Sounds and CameraShake are keyed to that clip's frames: punches at
	/// 84, 139, 186 and 228, shakes at 106, 157, 203 and 249, and two sounds on frame 271.
	/// </summary>
	private void AfterBreakWall()
	{
		this.logicFrame_FriendSwitch.frame = this.logicFrame_FriendSwitch.visualMc.totalFrames;
		this.logicFrame_FriendSwitch.callbackOnReach = new Callback(this.AfterFriendSwitch);
		this.logicCam.visual = this.camFollowMc2;
		LogicCallbackOnFrame.addSoundCallback(this.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_FRIEND_PUNCH_GROUND, 84, this.logicFrame_FriendSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_FRIEND_PUNCH_GROUND, 139, this.logicFrame_FriendSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_FRIEND_PUNCH_GROUND, 186, this.logicFrame_FriendSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_FRIEND_PUNCH_GROUND, 228, this.logicFrame_FriendSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_FALL_ON_METAL, 244, this.logicFrame_FriendSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.actor, ModelSoundEnum.SFX_HEX_TOWER_HIT_SWITCH, 271, this.logicFrame_FriendSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.actor, ModelSoundEnum.SFX_INDUSTRY_HIT_SWITCH_HARD, 271, this.logicFrame_FriendSwitch.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_EARS, 289, this.logicFrame_FriendSwitch.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback(this.CameraShake), 106, this.logicFrame_FriendSwitch.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback(this.CameraShake), 157, this.logicFrame_FriendSwitch.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback(this.CameraShake), 203, this.logicFrame_FriendSwitch.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback(this.CameraShake), 249, this.logicFrame_FriendSwitch.visualMc);
	}

	private void AfterFriendSwitch()
	{
		// Gate index 2 matches the gate the constructor snaps open; AfterFadeIn is passed as the
		// completion callback.
		this.logicMap.trailToFinalBoss.OpenGate(2, this.AfterFadeIn);
	}

	private void AfterFadeIn()
	{
		// Turning logicCam off ends the cutscene camera once trailToFinalBoss calls back.
		this.logicCam.enabled = false;
	}

	/// <summary>
	/// Both follow targets are children named camFollowMc and are looked up on each read: the first
	/// in the break-wall clip, the second in the friend clip.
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
			return (MovieClip)this.logicFrame_FriendSwitch.visualMc.getChildByName("camFollowMc");
		}
	}

	private LogicMapIndustry_Part4 logicMap;

	private LogicGotoFrame logicFrame_FriendSwitch;

	private LogicGotoFrame logicFrame_BreakWall;

	private LogicCamFollowMovieClip logicCam;
}
