/*
 * Plays the crane-push animation (anim_HelicoRescue) and then keeps it moving on the beats of a
 * glitched song. The constructor picks the starting state: intro preloads two songs, after-boss
 * jumps to the end with the storm and glitched music running, and any other start jumps to the end
 * without music. ShowHelicoRescue hangs sounds, hero placement, music changes, conveyor and
 * squeeze steps, and glitch-frame changes on the timeline. It stops at frame 1130 first. After
 * that, onBeatGlitched moves the goto target forward one band per big beat, and updateSfxPosition
 * seeks the corrupt sound to match. logicThrowShit and effectShakeConstant are created together in
 * initShitStorm and removed together in stopShitStorm.
 */
using flash.display;
using System;

public class LogicMapIndustry_Part3_HelicoPushCrane : LogicCompleteNode
{
	private LogicMapIndustry_Part3 logicMap;

	private LogicGotoFrame logicGoto;

	private LogicCamFollowMovieClip logicCam;

	private EffectShakeConstant effectShakeConstant;

	private LogicMap_Music musicGlitched;

	private LogicMap_Music musicIntense;

	private LogicThrowShitAllOverNewGame logicThrowShit;

	private JukeboxSfxComponent sfxGlitched;

	private MovieClip camFollowMc
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.logicGoto.visualMc).getChildByName("camFollowMc");
		}
	}

	private MovieClip friendGlitchMc
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.logicGoto.visualMc).getChildByName("friendGlitchMc");
		}
	}

	/// <summary>
	/// This component adds itself to the map actor. Because invisibleOnFirstFrame is set, frame 1
	/// of the animation stays hidden until ShowHelicoRescue moves to frame 2.
	/// </summary>
	public LogicMapIndustry_Part3_HelicoPushCrane(LogicMapIndustry_Part3 i_LogicMapIndustry_Part3)
	{
		this.logicMap = i_LogicMapIndustry_Part3;
		this.logicMap.actor.addComponent(this);
		this.logicGoto = new LogicGotoFrame(1, this.logicMap.anim_HelicoRescue);
		this.logicMap.actor.addComponent(this.logicGoto);
		this.logicGoto.invisibleOnFirstFrame = true;
		this.logicCam = new LogicCamFollowMovieClip(this.camFollowMc);
		this.logicMap.actor.addComponent(this.logicCam);
		this.logicCam.enabled = false;
		if (this.logicMap.isStartingFromIntro())
		{
			LogicMap_Music.preload(ModelStoryCheckpointEnum.INDUSTRY_PART3_2);
			LogicMap_Music.preload(ModelStoryCheckpointEnum.FAKE_SONG_INDUSTRY_GAMEPLAY_INTENSE);
		}
		else if (this.logicMap.isStartingFromBossBattle())
		{
			this.hideHelico();
			this.initShitStorm();
			// Setting the last frame and calling quickGoto snaps the animation to its end, with no
			// playback.
			this.logicGoto.setFrameToLast();
			this.logicGoto.quickGoto();
			this.musicGlitched = this.logicMap.logicMusicSelect.setGlitchedMusic();
			this.musicGlitched.callbackOnBeat = new Callback(this.onBeatGlitched);
			this.setRandomGlitchFrame();
			this.logicMap.actorMapLogic.cameraLogic.follow.actorToFollow = this.logicMap.actorMapLogic.heroCursor;
			this.logicMap.actorMapLogic.cameraLogic.follow.enabled = true;
			this.logicMap.actorMapLogic.cameraLogic.enabled = true;
			this.logicCam.enabled = false;
			if (this.logicMap.plantsDanceMc != null)
			{
				this.logicMap.plantsDanceMc.visible = false;
			}
		}
		else
		{
			this.logicGoto.setFrameToLast();
			this.logicGoto.quickGoto();
			this.initShitStorm();
			// initShitStorm puts the storm at visualMc.y + 120, so after this shift it sits at
			// visualMc.y + 37.
			this.logicThrowShit.y -= 83f;
			this.friendGlitchMc.visible = false;
		}
	}

	/// <summary>
	/// The goto first moves to frame 2 so the clip becomes visible. Helicopter collisions are
	/// turned off for the scene.
	/// </summary>
	public void ShowHelicoRescue()
	{
		this.logicGoto.frame = 2;
		this.logicGoto.quickGoto();
		this.logicMap.helico.helicoCollisionsPhysic.enabled = false;
		// This totalFrames target is replaced by 1130 further down, before playback advances. The
		// clip halts at 1130 until onBeatGlitched pushes the target on.
		this.logicGoto.frame = this.logicGoto.visualMc.totalFrames;
		this.logicMap.logicMusicSelect.fadeVolumeForCutscene();
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PIPE_CLANK, 99, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PLAYER_HIT_METAL, 115, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_CLAW_BREAKING, 239, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PLAYER_HIT_METAL, 873, this.logicGoto.visualMc);
		// hideHelico at frame 100 runs just before setPlayerOnFirstNode at frame 101, so the hero
		// is shown and then placed on the first node.
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.hideHelico), 100, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.setPlayerOnFirstNode), 101, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.stopMusic), 378, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.startIntenseMusic), 426, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback<bool>(this.logicMap.logicIntro.playConvoyeur, true), 888, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback<bool>(this.logicMap.logicIntro.playConvoyeur, false), 940, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.logicMap.triangleSqueeze.animSqueeze), 979, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.glitchMusic), 1057, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.setRandomGlitchFrame), 1125, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.setRandomGlitchFrame), 1195, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.setRandomGlitchFrame), 1240, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.setRandomGlitchFrame), 1253, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.setRandomGlitchFrame), 1370, this.logicGoto.visualMc);
		// The end callback sits on the second-to-last frame. Its target is only reached after the
		// beat stepping in getNextBeatFrame reaches totalFrames.
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.EndHelicoRescue), this.logicGoto.visualMc.totalFrames - 1, this.logicGoto.visualMc);
		// The first stop for beat-driven stepping; getNextBeatFrame's bands start here.
		this.logicGoto.frame = 1130;
		this.logicMap.logicIntro.stopPlantDropping();
		this.logicCam.visual = this.camFollowMc;
		this.logicCam.enabled = true;
		this.logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
		this.logicMap.actorMapLogic.cameraLogic.enabled = false;
		// This switches off the map camera, the static camera and navigation while logicCam
		// follows the clip; EndHelicoRescue re-enables the map camera and navigation.
		this.logicMap.logicCamStatic.enabled = false;
		this.logicMap.logicNavigateInMap.enabled = false;
		this.musicIntense = LogicMap_Music.create(ModelStoryCheckpointEnum.FAKE_SONG_INDUSTRY_GAMEPLAY_INTENSE, null);
		// Only the glitched song gets the beat callback; the intense song is created with none.
		this.musicGlitched = LogicMap_Music.create(ModelStoryCheckpointEnum.INDUSTRY_PART3_2, new Callback(this.onBeatGlitched));
		this.setRandomGlitchFrame();
		// The debug skip jumps to frame 500. It clears the plants and hides the helicopter
		// directly, standing in for the frame-100 callback, which lies before that jump.
		if (LogicMapIndustry_Part3.DEBUG_SKIP_HELICO_PUSH_CRANE)
		{
			this.logicGoto.visualMc.gotoAndStop(500);
			this.logicMap.logicIntro.destroyAllPlants();
			this.hideHelico();
		}
	}

	/// <summary>
	/// This is called from the friend-saved scene. It hides the clip and disables its goto so no
	/// further frame stepping happens.
	/// </summary>
	internal void hideAnim()
	{
		this.logicGoto.visualMc.visible = false;
		this.logicGoto.enabled = false;
	}

	private void setPlayerOnFirstNode()
	{
		this.logicMap.logicNavigateInMap.quickPlaceHeroOnNode(this.logicMap.nodeTop.getFirst());
	}

	/// <summary>
	/// playIfStopped comes before fadeTo so the fade acts on a running song. The target volume 0.8
	/// is what later scales beat shake in onBeatGlitched.
	/// </summary>
	private void startIntenseMusic()
	{
		this.musicIntense.playIfStopped();
		this.musicIntense.fadeTo(0.8f, 240);
		this.logicMap.logicCamBreath.setForIndustryCloseToMe();
	}

	private void stopMusic()
	{
		this.logicMap.logicMusicSelect.destroyCurrentSong();
		JukeBox.playSound(ModelSoundEnum.ID_SFX_HIT_2);
		JukeBox.playSound(ModelSoundEnum.ID_SFX_HIT_1);
	}

	/// <summary>
	/// musicIntense is not released here; glitchMusic destroys it when the glitch starts.
	/// </summary>
	public override void destroy()
	{
		base.destroy();
		if (this.musicGlitched != null)
		{
			this.musicGlitched.destroy();
			this.musicGlitched = null;
		}
	}

	private void glitchMusic()
	{
		// The handle is kept so updateSfxPosition can seek this sound on each beat step.
		this.sfxGlitched = JukeBox.playSound(ModelSoundEnum.SFX_HEX_INDUSTRY_FRIEND_CORRUPT);
		if (this.musicIntense != null)
		{
			this.musicIntense.destroyAndRemoveFromActor();
		}
		this.musicGlitched.playIfStopped();
		// If the glitched song has no music component, the glitch effect and the position seek are
		// skipped, but the storm still starts.
		if (this.musicGlitched.musicComponent != null)
		{
			LogicGlitchMusic logicGlitchMusic = new LogicGlitchMusic(this.musicGlitched.musicComponent);
			logicGlitchMusic.tween.gotoValue = 0.2f;
			this.musicGlitched.musicComponent.sfxViewDynamic.position = 61000f;
			this.actor.addComponent(logicGlitchMusic);
		}
		this.initShitStorm();
		if (this.logicMap.plantsDanceMc != null)
		{
			this.logicMap.plantsDanceMc.visible = false;
		}
	}

	/// <summary>
	/// The storm is placed at the animation's origin offset by (1525, 120). This adds a one-shot
	/// shake of 150 that fades at 0.95, plus a constant shake of 5. The constant shake is kept in a
	/// field so stopShitStorm can remove it.
	/// </summary>
	private void initShitStorm()
	{
		this.logicThrowShit = new LogicThrowShitAllOverNewGame();
		this.logicThrowShit.x = this.logicGoto.visualMc.x + 1525f;
		this.logicThrowShit.y = this.logicGoto.visualMc.y + 120f;
		this.logicMap.actor.addComponent(this.logicThrowShit);
		EffectShake effectShake = EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 150f, 150f);
		effectShake.speedFadeX = 0.95f;
		effectShake.speedFadeY = 0.95f;
		this.effectShakeConstant = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 5, 5);
	}

	/// <summary>
	/// The early return covers a storm that never started. Past the guard, effectShakeConstant is
	/// non-null, because initShitStorm always sets it together with logicThrowShit.
	/// </summary>
	public void stopShitStorm()
	{
		if (this.logicThrowShit == null)
		{
			return;
		}
		this.logicThrowShit.destroyAndRemoveFromActor();
		this.logicThrowShit = null;
		this.effectShakeConstant.destroyAndRemoveFromActor();
		this.effectShakeConstant = null;
	}

	/// <summary>
	/// Only PREVIEW_BEAT_BIG beats of a live glitched song act. Shake force is floor(volume × 50),
	/// so volume 0.8 gives 40 for both the kickback and the shake.
	/// </summary>
	public void onBeatGlitched()
	{
		if (this.musicGlitched == null)
		{
			return;
		}
		if (this.musicGlitched.destroyed)
		{
			return;
		}
		if (!this.musicGlitched.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG))
		{
			return;
		}
		int shakeForce = MathFlash.floorInt(this.musicGlitched.getVolume() * 50f);
		CameraFlash.mainCamera.kickback(90f, (float)shakeForce);
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, (float)shakeForce, (float)shakeForce);
		EffectFadeOut.addToActorWithSpecificMc(this.actor, this.logicGoto.visualMc, 60, 16777215u);
		// The target only moves once the goto has reached its current one. A beat arriving
		// mid-travel still shakes and flashes but does not skip a band.
		if (!this.logicGoto.isOnFrame())
		{
			return;
		}
		this.logicGoto.frame = this.getNextBeatFrame();
		this.updateSfxPosition();
		// The rest runs only while map navigation is on, after EndHelicoRescue or on another
		// start. It moves the storm onto friendGlitchMc, replays the last 15 frames, and
		// re-randomises the glitch frame.
		if (!this.logicMap.logicNavigateInMap.enabled)
		{
			return;
		}
		this.logicThrowShit.x = this.logicGoto.visualMc.x + this.friendGlitchMc.x;
		this.logicThrowShit.y = this.logicGoto.visualMc.y + this.friendGlitchMc.y;
		this.logicGoto.frame = this.logicGoto.visualMc.totalFrames - 15;
		this.logicGoto.quickGoto();
		this.logicGoto.setFrameToLast();
		this.setRandomGlitchFrame();
		this.logicMap.logicMapLevelDetails.mapFxLevelDetails.animPunched();
	}

	/// <summary>
	/// The bands match getNextBeatFrame, and the sound is seeked by the frame the clip is on before
	/// it moves. At frame 1130 the sound goes to 2186 while the clip heads to 1195. Past 1374 the
	/// position is left alone.
	/// </summary>
	private void updateSfxPosition()
	{
		if (this.sfxGlitched == null)
		{
			return;
		}
		if (this.sfxGlitched.destroyed)
		{
			return;
		}
		int currentFrame = this.logicGoto.visualMc.currentFrame;
		if (currentFrame <= 1130)
		{
			this.sfxGlitched.sfxView.position = 2186f;
			return;
		}
		if (currentFrame <= 1195)
		{
			this.sfxGlitched.sfxView.position = 4500f;
			return;
		}
		if (currentFrame <= 1242)
		{
			this.sfxGlitched.sfxView.position = 6796f;
			return;
		}
		if (currentFrame <= 1374)
		{
			this.sfxGlitched.sfxView.position = 9080f;
			return;
		}
	}

	/// <summary>
	/// This maps the current frame to the next stop: up to 1130 gives 1195, up to 1195 gives 1242,
	/// up to 1242 gives 1374, up to 1374 gives 1461, and anything later gives the last frame. For
	/// example, frame 1200 gives 1374.
	/// </summary>
	private int getNextBeatFrame()
	{
		int currentFrame = this.logicGoto.visualMc.currentFrame;
		if (currentFrame <= 1130)
		{
			return 1195;
		}
		if (currentFrame <= 1195)
		{
			return 1242;
		}
		if (currentFrame <= 1242)
		{
			return 1374;
		}
		if (currentFrame <= 1374)
		{
			return 1461;
		}
		return this.logicGoto.visualMc.totalFrames;
	}

	/// <summary>
	/// The draw is floor(random × totalFrames) + 1, so with 8 frames and random 0.99 it gives frame
	/// 8. The loop redraws until the pick differs from the current frame, so the clip needs at
	/// least two frames.
	/// </summary>
	private void setRandomGlitchFrame()
	{
		int frame = this.friendGlitchMc.currentFrame;
		while (frame == this.friendGlitchMc.currentFrame)
		{
			frame = MathFlash.floorInt(MathFlash.random() * (float)this.friendGlitchMc.totalFrames) + 1;
		}
		this.friendGlitchMc.gotoAndStop(frame);
	}

	/// <summary>
	/// This shows the hero and parks the helicopter at (-5000, -5000) with its control off and its
	/// render hidden and idle.
	/// </summary>
	private void hideHelico()
	{
		this.logicMap.actorMapLogic.heroCursor.heroRenderer.Show(true);
		this.logicMap.helico.helicoControl.enabled = false;
		this.logicMap.helico.helicoRender.show(false);
		this.logicMap.helico.helicoRender.idle();
		this.logicMap.helico.px = -5000f;
		this.logicMap.helico.py = -5000f;
	}

	/// <summary>
	/// This undoes the cutscene set-up: the clip camera goes off, and navigation, map control and
	/// the hero-following map camera come back on.
	/// </summary>
	private void EndHelicoRescue()
	{
		this.logicCam.enabled = false;
		this.logicMap.logicNavigateInMap.enabled = true;
		this.logicMap.actorMapLogic.controlFromMap.enabled = true;
		this.logicMap.actorMapLogic.cameraLogic.follow.enabled = true;
		this.logicMap.actorMapLogic.cameraLogic.enabled = true;
		this.logicMap.actorMapLogic.cameraLogic.follow.actorToFollow = this.logicMap.actorMapLogic.heroCursor;
	}
}
