/*
 * Runs the one-time opening cutscene of the first industry map, or starts the plant conveyor
 * straight away when the cutscene is skipped. The constructor adds itself and every helper to the
 * map actor: three frame players, a plant group and a follow camera. It then calls InitIntro,
 * which either freezes the map for the cutscene or starts the plants. CheckPlayIntro later waits,
 * then plays the friend clip to its end with frame-timed sounds and pipe shakes. EndIntro hands
 * control back and starts the plants, and onBeat drives the plant group and its pipe shakes.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapIndustry_Part1_Intro : ActorComponent {
	private LogicMapIndustry_Part1 logicMapIndustry_Part1;
	private LogicGotoFrame logicFrame_FriendIntro;
	private LogicGotoFrame logicFrame_TuyauShake_Top;
	private LogicGotoFrame logicFrame_TuyauShake_Right;
	private LogicIndustryEntryPlantGroup logicPlantGroup;
	private LogicCamFollowMovieClip logicCam;

	public LogicMapIndustry_Part1_Intro(LogicMapIndustry_Part1 i_LogicMapIndustry_Part1, MovieClip i_Anim_FriendIntro, MovieClip i_Anim_TuyauShake_Top, MovieClip i_Anim_TuyauShake_Right) {
		logicMapIndustry_Part1 = i_LogicMapIndustry_Part1;
		logicMapIndustry_Part1.actor.addComponent (this);
		// Each player starts at frame 1; ShakeTopTuyau, ShakeRightTuyau and AfterWaitIntro later
		// move these targets to the clip's last frame.
		logicFrame_FriendIntro = new LogicGotoFrame (1, i_Anim_FriendIntro);
		logicMapIndustry_Part1.actor.addComponent (logicFrame_FriendIntro);
		logicFrame_TuyauShake_Top = new LogicGotoFrame (1, i_Anim_TuyauShake_Top);
		logicMapIndustry_Part1.actor.addComponent (logicFrame_TuyauShake_Top);
		logicFrame_TuyauShake_Right = new LogicGotoFrame (1, i_Anim_TuyauShake_Right);
		logicMapIndustry_Part1.actor.addComponent (logicFrame_TuyauShake_Right);
		logicPlantGroup = new LogicIndustryEntryPlantGroup (logicMapIndustry_Part1.anim_PlantConvoyerMc);
		logicPlantGroup.modelAnim = ModelFlashAnimationEnum.FX_INDUSTRY_ENTRY_PLANT3;
		// Kept disabled so that onBeat schedules no pipe shakes until StartPlantMoving enables the
		// group.
		logicPlantGroup.enabled = false;
		logicPlantGroup.wait = 63;
		logicMapIndustry_Part1.actor.addComponent (logicPlantGroup);
		// Must come after logicFrame_FriendIntro is created, because camFollowMc reads that
		// player's clip; the camera stays off until the cutscene needs it.
		logicCam = new LogicCamFollowMovieClip (camFollowMc);
		logicMapIndustry_Part1.actor.addComponent (logicCam);
		logicCam.enabled = false;

		InitIntro ();
	}

	private void InitIntro(){
		// When the intro will play, the camera follows the cutscene clip, and the hero and map
		// navigation stay off until EndIntro. Otherwise the plants start at once.
		if (shouldStartIntro ()) {
			logicCam.enabled = true;
			logicMapIndustry_Part1.actorMapLogic.heroCursor.heroRenderer.Show (false);
			logicMapIndustry_Part1.logicNavigateInMap.enabled = false;
		} else {
			StartPlantMoving ();
		}
	}

	public void CheckPlayIntro(){
		if (shouldStartIntro ()) {
			logicMapIndustry_Part1.logicMusic.fadeVolumeForCutscene ();
			logicMapIndustry_Part1.logicNavigateInMap.enabled = false;
			// The cutscene itself starts in AfterWaitIntro after a wait of 100 on this actor.
			// Nothing re-checks shouldStartIntro when the wait ends.
			CallbackWaitEffect.addWaitCallFctToActor (actor, AfterWaitIntro, 100);
		}
	}

	public bool shouldStartIntro(){
		// Returns true only when none of the three part-1 checkpoints is completed or last
		// entered, and never under fastDebug. Example: a player who entered checkpoint 2 and left
		// gets false, so the intro is skipped.
		if (logicMapIndustry_Part1.fastDebug)
			return false;

		MetaSongProgress metaLvl_1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel (ModelStoryCheckpointEnum.INDUSTRY_PART1_1);
		MetaSongProgress metaLvl_2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel (ModelStoryCheckpointEnum.INDUSTRY_PART1_2);
		MetaSongProgress metaLvl_3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel (ModelStoryCheckpointEnum.INDUSTRY_PART1_3);

		if (metaLvl_1.isCompleted ())
			return false;
		if (metaLvl_1.isLastEntered ())
			return false;
		
		if (metaLvl_2.isCompleted ())
			return false;
		if (metaLvl_2.isLastEntered ())
			return false;

		if (metaLvl_3.isCompleted ())
			return false;
		if (metaLvl_3.isLastEntered ())
			return false;

		return true;
	}

	private void AfterWaitIntro(){
		// Moving the target to the last frame plays the friend clip through, and reaching that
		// frame calls EndIntro. Every sound and pipe-shake callback is keyed to frames of this
		// same clip, so frame 250 both plays the clank and shakes the right pipe.
		logicFrame_FriendIntro.frame = logicFrame_FriendIntro.visualMc.totalFrames;
		logicFrame_FriendIntro.callbackOnReach = new Callback (EndIntro);
		LogicCallbackOnFrame.addSoundCallback (actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PRINOMEX_FRIEND_FALL_ON_METAL, 160, logicFrame_FriendIntro.visualMc);
		LogicCallbackOnFrame.addSoundCallback (actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PIPE_CLANK, 250, logicFrame_FriendIntro.visualMc);
		LogicCallbackOnFrame.addSoundCallback (actor, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_2, 435, logicFrame_FriendIntro.visualMc);
		LogicCallbackOnFrame.addSoundCallback (actor, ModelSoundEnum.SFX_HEX_PLAYER_BOUNCES_BIG, 455, logicFrame_FriendIntro.visualMc);
		LogicCallbackOnFrame.addSoundCallback (actor, ModelSoundEnum.SFX_HEX_PLAYER_BOUNCE, 480, logicFrame_FriendIntro.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame (actor, new Callback(ShakeTopTuyau), 85, logicFrame_FriendIntro.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame (actor, new Callback(ShakeRightTuyau), 250, logicFrame_FriendIntro.visualMc);
		logicCam.enabled = true;
	}

	private void PlayFriendFallSound(){
		JukeBox.playSound (ModelSoundEnum.SFX_HEX_INDUSTRY_PIPE_CLANK);
	}

	private void EndIntro(){
		// Undoes InitIntro and CheckPlayIntro: music, hero, navigation and camera are restored,
		// the clip hides on its last frame, and the plants start.
		logicMapIndustry_Part1.logicMusic.fadeVolumeBackToNormal ();
		logicMapIndustry_Part1.actorMapLogic.heroCursor.heroRenderer.Show (true);
		logicFrame_FriendIntro.invisibleOnLastFrame = true;
		logicMapIndustry_Part1.logicNavigateInMap.enabled = true;
		logicCam.enabled = false;
		StartPlantMoving ();
	}

	private void StartPlantMoving(){
		// Shakes the top pipe once when the plants start, whether or not the intro ran.
		ShakeTopTuyau ();
		logicPlantGroup.enabled = true;
	}

	public void onBeat(){
		// The group is told about every beat even while disabled. Pipe shakes are scheduled only
		// once it is enabled: the top one after a wait of 50 and the right one after 120.
		logicPlantGroup.onBeat ();

		if (logicPlantGroup.enabled) {
			CallbackWaitEffect.addWaitCallFctToActor (actor, ShakeTopTuyau, 50);
			CallbackWaitEffect.addWaitCallFctToActor (actor, ShakeRightTuyau, 120);
		}
	}

	private void ShakeTopTuyau(){
		// Setting the target to the last frame and restarting at frame 1 replays the whole shake,
		// even if a previous shake is still running.
		logicFrame_TuyauShake_Top.frame = logicFrame_TuyauShake_Top.visualMc.totalFrames;
		logicFrame_TuyauShake_Top.visualMc.gotoAndPlay (1);
	}

	private void ShakeRightTuyau(){
		logicFrame_TuyauShake_Right.frame = logicFrame_TuyauShake_Right.visualMc.totalFrames;
		logicFrame_TuyauShake_Right.visualMc.gotoAndPlay (1);
	}

	public MovieClip camFollowMc{
		// Null when the friend clip has no MovieClip child with this name.
		get {return logicFrame_FriendIntro.visualMc.getChildByName ("camFollowMc") as MovieClip;}
	}
}
