/*
 * Runs the closing cutscene that plays once the boss battle is over, then loads part 4. createFx
 * builds the rescue effect, paused at frame 1, in the constructor. checkNewlyComplete starts the
 * happy music and a red strobe loop. The music's start callback runs wait15, which schedules
 * ShowFriendSaved. ShowFriendSaved plays the effect in sync with the music and hangs sound and
 * state changes on its frames. Reaching the last frame calls EndFriendSaved.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using flash.display;
using System;

public partial class LogicMapIndustry_Part3_FriendSaved : LogicCompleteNode
{
	/// <summary>
	/// When set, ShowFriendSaved jumps the animation and music to frame 1500 and applies the hiding
	/// done by the frame-333 and frame-1200 callbacks directly.
	/// </summary>
	public static bool DEBUG_FAST;

	private LogicMapIndustry_Part3 logicMap;

	private GameEffect darkHole;

	private LogicGotoFrameSyncWithMusic logicGoto;

	private LogicCamFollowMovieClip logicCam;

	public GameEffect fxFriendSavedTemp;

	private EffectShakeConstant effectShakeConstant;

	private LogicThrowShitAllOverIndustryFriendSaved logicThrowShit;

	private LogicMap_Music logicMusic;

	private JukeboxSfxComponent sfxRedStrobe;

	private JukeboxSfxComponent sfxHappyTimeLoop;

	private JukeboxSfxComponent sfxCheerLoop;

	private JukeboxSfxComponent sfxAlarmLoop;

	/// <summary>
	/// Reads the "camFollowMc" child from the effect's animation when the effect exists, otherwise
	/// from the goto's visual; when createFx has run, both point at the same clip.
	/// </summary>
	private MovieClip camFollowMc
	{
		get
		{
			if (this.fxFriendSavedTemp != null)
			{
				return (MovieClip)((DisplayObjectContainer)this.fxFriendSavedTemp.renderComponent.animView.anim).getChildByName("camFollowMc");
			}
			return (MovieClip)((DisplayObjectContainer)this.logicGoto.visual).getChildByName("camFollowMc");
		}
	}

	/// <summary>
	/// The camera follower starts with no clip and disabled. Only the after-boss start runs
	/// createFx, which gives it a clip and builds logicGoto, so ShowFriendSaved needs that start.
	/// </summary>
	public LogicMapIndustry_Part3_FriendSaved(LogicMapIndustry_Part3 pLogicMap)
	{
		this.logicMap = pLogicMap;
		this.logicCam = new LogicCamFollowMovieClip(null);
		this.logicMap.actor.addComponent(this.logicCam);
		this.logicCam.enabled = false;
		if (this.logicMap.isStartingAfterBossBattle())
		{
			this.createFx();
		}
	}

	public override void destroy()
	{
		base.destroy();
		if (this.darkHole != null)
		{
			this.darkHole.destroy();
			this.darkHole = null;
		}
	}

	/// <summary>
	/// Only the after-boss start reacts. Map navigation is switched off here and this class never
	/// switches it back on; the cutscene ends by loading the next part.
	/// </summary>
	public override void checkNewlyComplete()
	{
		base.checkNewlyComplete();
		if (this.logicMap.isStartingAfterBossBattle())
		{
			this.logicMusic = this.logicMap.logicMusicSelect.setHappyMusic();
			// This defers the cutscene until the happy music actually starts: music start, then
			// wait15, then ShowFriendSaved after a wait of 15.
			this.logicMusic.callbackOnStart = new Callback(this.wait15);
			JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
			this.playStrobe();
			this.logicMap.logicNavigateInMap.enabled = false;
		}
	}

	/// <summary>
	/// The volume is set to 0 and refreshed before the fade, so the loop rises to 0.6 from silence.
	/// Each call overwrites sfxRedStrobe, so only the latest loop can be faded by stopStrobe or
	/// stopAlarmSfx.
	/// </summary>
	private void playStrobe()
	{
		this.sfxRedStrobe = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_RED_STROBE_LOOP, this.logicMap.actor, true);
		this.sfxRedStrobe.sfxView.volume = 0f;
		this.sfxRedStrobe.sfxView.refresh();
		this.sfxRedStrobe.fadeTo(0.6f, 60);
	}

	private void wait15()
	{
		CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, new System.Action(this.ShowFriendSaved), 15f);
	}

	/// <summary>
	/// The goto's target is the last frame, and playback restarts from frame 2. The map camera is
	/// turned off so logicCam alone follows camFollowMc. Reaching the target triggers
	/// EndFriendSaved.
	/// </summary>
	private void ShowFriendSaved()
	{
		this.logicGoto.music = this.logicMap.logicMusicSelect.logicMusic.musicComponent.sfxViewDynamic;
		this.logicGoto.frame = this.logicGoto.visual.totalFrames;
		this.logicGoto.startAnim();
		this.logicGoto.enabled = true;
		this.logicGoto.visual.gotoAndPlay(2);
		this.logicGoto.callbackOnReach = new Callback(this.EndFriendSaved);
		this.logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
		this.logicMap.actorMapLogic.cameraLogic.enabled = false;
		this.logicCam.enabled = true;
		if (LogicMapIndustry_Part3_FriendSaved.DEBUG_FAST)
		{
			int debugFrame = 1500;
			this.fxFriendSavedTemp.renderComponent.animView.gotoAndPlay(debugFrame);
			this.logicMusic.pushMusicByFrame(debugFrame);
			this.logicMap.logicHelicoPushCrane.stopShitStorm();
			this.logicMap.logicHelicoPushCrane.hideAnim();
			this.hidePlayer();
		}
		// These callbacks are not listed in frame order. In time they run: break at 333, hide
		// player at 1200, happy-time fade at 2200, cheer loop on at 2305, music fade at 2400,
		// alarm and strobe on plus cheer off at 2970, storm removal at 3120, alarm and strobe fade
		// at 3330.
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.onTriangleHitBigTriangle), 333, this.logicGoto.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.hidePlayer), 1200, this.logicGoto.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.onTriangleHitFriend), 1684, this.logicGoto.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.fadeHappyTime), 2200, this.logicGoto.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.fadeMusic), 2400, this.logicGoto.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.playAlarmIntruder), 2970, this.logicGoto.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.stopShitStorm), 3120, this.logicGoto.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.fadeBadMusicIn), 3320, this.logicGoto.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.startCheerLoop), 2305, this.logicGoto.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.stopCheerLoop), 2970, this.logicGoto.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.stopAlarmSfx), 3330, this.logicGoto.visual);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_TRIANGLE_SPINNING, 1004, this.logicGoto.visual);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_PIPES, 2232, this.logicGoto.visual);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_EARS, 2753, this.logicGoto.visual);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_VACUUM, 3213, this.logicGoto.visual);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_VACUUM, 3248, this.logicGoto.visual);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_VACUUM, 3269, this.logicGoto.visual);
	}

	/// <summary>
	/// This fades the alarm loop and the second strobe loop started by playAlarmIntruder at frame
	/// 2970.
	/// </summary>
	private void stopAlarmSfx()
	{
		this.fadeSoundIfNotNull(this.sfxAlarmLoop);
		this.fadeSoundIfNotNull(this.sfxRedStrobe);
	}

	private void stopCheerLoop()
	{
		this.fadeSoundIfNotNull(this.sfxCheerLoop);
	}

	private void startCheerLoop()
	{
		this.sfxCheerLoop = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_CHEERS_LOOP, this.logicMap.actor, true);
	}

	private void playAlarmIntruder()
	{
		this.sfxAlarmLoop = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_INDUSTRY_ALARM_INTRUDER, this.logicMap.actor, true);
		this.logicMap.logicCamBreath.setForIntenseMoment();
		this.playStrobe();
	}

	/// <summary>
	/// The field is nulled after removal, so a repeat call, or a call when initShitStormBlue never
	/// ran, returns at the guard.
	/// </summary>
	private void stopShitStorm()
	{
		if (this.logicThrowShit == null)
		{
			return;
		}
		this.logicThrowShit.destroyAndRemoveFromActor();
		this.logicThrowShit = null;
	}

	private void stopStrobe()
	{
		this.fadeSoundIfNotNull(this.sfxRedStrobe);
	}

	private void fadeHappyTime()
	{
		this.fadeSoundIfNotNull(this.sfxHappyTimeLoop);
	}

	/// <summary>
	/// The null check lets frame callbacks fire even when their loop was never started.
	/// fadeToDestroy(120) is passed the same duration for every loop faded here.
	/// </summary>
	private void fadeSoundIfNotNull(JukeboxSfxComponent sfx)
	{
		if (sfx == null)
		{
			return;
		}
		sfx.fadeToDestroy(120);
	}

	/// <summary>
	/// At frame 333 this plays two impact sounds, breaks the triangle, removes the crane scene's
	/// storm and animation, and fades the first strobe loop.
	/// </summary>
	private void onTriangleHitBigTriangle()
	{
		JukeBox.playSound(ModelSoundEnum.ID_SFX_BASS_BOOM);
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_GENERIC_LIGHTNING);
		this.logicMap.triangleSqueeze.animBreak();
		this.logicMap.logicHelicoPushCrane.stopShitStorm();
		this.logicMap.logicHelicoPushCrane.hideAnim();
		this.stopStrobe();
	}

	// Frame-1684 callback; the code gives it no body, so it does nothing (like fadeBadMusicIn).
	private void onTriangleHitFriend()
	{
	}

	/// <summary>
	/// This hides the squeezed triangle and the hero renderer. It runs both from frame 1200 and
	/// directly in the DEBUG_FAST path.
	/// </summary>
	private void hidePlayer()
	{
		this.logicMap.triangleSqueeze.hide();
		this.logicMap.actorMapLogic.heroCursor.heroRenderer.Show(false);
	}

	/// <summary>
	/// The value 600 is this file's longest fade; fadeSoundIfNotNull uses 120 and the strobe
	/// fade-in uses 60.
	/// </summary>
	private void fadeMusic()
	{
		this.logicMusic.fadeTo(0f, 600);
	}

	private void fadeBadMusicIn()
	{
	}

	/// <summary>
	/// The effect is placed at the last nodeTop node, offset by (3, 20). It is stopped at once, and
	/// its goto is added disabled at frame 1, so nothing plays until ShowFriendSaved.
	/// </summary>
	private void createFx()
	{
		float px = this.logicMap.nodeTop.getLast().x + 3f;
		float py = this.logicMap.nodeTop.getLast().y + 20f;
		this.fxFriendSavedTemp = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_INDUSTRY_PART3_FRIEND_RESCUE, px, py);
		this.logicCam.visual = (((DisplayObjectContainer)this.fxFriendSavedTemp.renderComponent.animView.anim).getChildByName("camFollowMc") as MovieClip);
		this.fxFriendSavedTemp.renderComponent.animView.stop();
		this.logicGoto = new LogicGotoFrameSyncWithMusic(this.fxFriendSavedTemp.renderComponent.animView.anim, null);
		this.logicMap.actor.addComponent(this.logicGoto);
		this.logicGoto.enabled = false;
		this.logicGoto.visual.gotoAndStop(1);
	}

	/// <summary>
	/// The storm added here is removed by the frame-3120 callback through stopShitStorm.
	/// </summary>
	internal void initShitStormBlue()
	{
		this.logicThrowShit = new LogicThrowShitAllOverIndustryFriendSaved();
		this.logicMap.actor.addComponent(this.logicThrowShit);
	}

	private void EndFriendSaved()
	{
		this.logicMap.LoadIndustryPart4();
	}
}
