/*
 * Plays the paradise-appearance intro on the map. A main clip and a nested sun clip are each
 * driven by a LogicGotoFrame, and a camera follower is created in the constructor; all three are
 * registered on the map logic's actor. refresh rewinds the main clip, turns off map navigation and
 * hides the hero. CheckInitialAnimation sends the main clip toward its last frame and keys sounds,
 * shakes, fireworks, the sun sequence at 596 and the hero reveal at 1560 to its frame numbers.
 * ShowTree runs one frame before the end: it passes control to the map's ParadiseFinishAppear,
 * drops the follow camera and starts the idle sun loop.
 */
using UnityEngine;

public class LogicMapParadise_ParadiseAppear : ActorComponent
{
	private LogicGotoFrame logicFrame;
	private LogicGotoFrame logicFrameSun;
	private LogicMapParadise logicMapParadise;
	private LogicCamFollowMovieClip logicCam;
	private MovieClip visual;

	public LogicMapParadise_ParadiseAppear(MovieClip i_Anim, LogicMapParadise i_LogicMapParadise)
	{
		visual = i_Anim;

		logicFrame = new LogicGotoFrame(1, i_Anim);
		// The sun driver reads animSunWakeUpTree through visual, so visual has to be assigned on
		// the line above first.
		logicFrameSun = new LogicGotoFrame(1, animSunWakeUpTree);
		logicMapParadise = i_LogicMapParadise;
		logicMapParadise.actor.addComponent(logicFrame);
		logicMapParadise.actor.addComponent(logicFrameSun);

		logicCam = new LogicCamFollowMovieClip(camFollowMc);
		logicMapParadise.actor.addComponent(logicCam);

		// The idle sun is held on frame 1 until ShowTree plays it.
		animSunIdle.gotoAndStop(1);
	}

	public override void refresh()
	{
		base.refresh();

		logicFrame.frame = 1;
		logicFrame.quickGoto();

		logicMapParadise.logicNavigateInMap.enabled = false;
		logicMapParadise.actorMapLogic.heroCursor.heroRenderer.Show(false);
	}

	public void CheckInitialAnimation()
	{
		logicFrame.frame = logicFrame.visualMc.totalFrames;
		logicMapParadise.logicNavigateInMap.enabled = false;
		logicMapParadise.actorMapLogic.heroCursor.heroRenderer.Show(false);

		{
			// Registered at totalFrames - 1; for a 1600-frame clip, ShowTree fires once frame 1599
			// is reached.
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(ShowTree), logicFrame.visualMc.totalFrames - 1, logicFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_HEX_PARADISE_TREE_APPEAR), 85, logicFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(bigWave), 250, logicFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_HEX_PARADISE_SUN_APPEAR), 625, logicFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_HEX_PARADISE_BUILDING_PLAYER_EJECT), 880, logicFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(logicMapParadise.startFirework), 1025, logicFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(logicMapParadise.stopFirework), 1400, logicFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_HEX_PLAYER_BOUNCE), 1527, logicFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_HEX_PARADISE_PATH_CONSTRUCTION), 1570, logicFrame.visualMc);

			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(StartMusic), 240, logicFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(showHero), 1560, logicFrame.visualMc);

			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(startSun), 596, logicFrame.visualMc);

			// Each of these two calls at frames 3 and 90 plays three random UI-move sounds: one at
			// once, then two more after waits of 2 and 4.
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(PlaySoundSquareShaking), 3, logicFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(PlaySoundSquareShaking), 90, logicFrame.visualMc);

			logicCam.enabled = true;
		}
	}

	private void PlaySound(ModelSound obj)
	{
		PlaySoundVolume(obj, 1);
	}

	/// <summary>
	/// The volume is set on the returned component's sfxView, and refresh applies it; PlaySound
	/// always passes 1.
	/// </summary>
	private void PlaySoundVolume(ModelSound obj, float vol)
	{
		JukeboxSfxComponent play = JukeBox.playSound(obj);
		play.sfxView.volume = vol;
		play.sfxView.refresh();
	}

	private void PlaySoundSquareShaking()
	{
		ModelSoundEnum.playRandomUIMove();
		CallbackWaitEffect.addWaitCallFctToActor(actor, ModelSoundEnum.playRandomUIMove, 2f);
		CallbackWaitEffect.addWaitCallFctToActor(actor, ModelSoundEnum.playRandomUIMove, 4f);
	}

	private void bigWave()
	{
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 25f, 25f);
	}

	private void startSun()
	{
		// Starts the nested sun clip toward its own last frame. The three callbacks below count
		// frames of the sun clip, not the main clip.
		logicFrameSun.frame = logicFrameSun.visualMc.totalFrames;
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(startSunFade), 30, logicFrameSun.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_PRINOMEX_TREE_TAP_X2), 146, logicFrameSun.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_PRINOMEX_TREE_TAP_X4), 251, logicFrameSun.visualMc);
	}

	private void startSunFade()
	{
		// Fades from transparent black to half-transparent white over 10, then ends in testFade's
		// white flash.
		Color c = new Color(0, 0, 0, 0);
		Color c2 = new Color(1, 1, 1, 0.5f);
		FadeGUI.getInstance().FadeFromTo(10, c, c2, new Callback(testFade));
	}

	private void testFade()
	{
		EffectFlashColor.create2(0xffffff, 120, 0.5f);
	}

	private void showHero()
	{
		logicMapParadise.actorMapLogic.heroCursor.heroRenderer.Show(true);
	}

	private void StartMusic()
	{
		// Named StartMusic, but it triggers the map's onSpit, a sound and a 50 shake fading by
		// 0.95 on each axis.
		logicMapParadise.onSpit();
		PlaySoundVolume(ModelSoundEnum.SFX_HEX_VOLCANO_LIGHTS_ON, 1);
		EffectShake sc1 = EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50f, 50f);
		sc1.speedFadeX = 0.95f;
		sc1.speedFadeY = 0.95f;
	}

	private void ShowTree()
	{
		logicMapParadise.ParadiseFinishAppear();
		logicCam.enabled = false;
		animSunIdle.gotoAndPlay(1);
	}

	/// <summary>
	/// Skips the intro: both clips snap to their last frames, then the hero, start and tree
	/// handlers run directly in that order.
	/// </summary>
	internal void DEBUG_QuickEnd()
	{
		logicFrame.frame = logicFrame.visualMc.totalFrames;
		logicFrameSun.frame = logicFrameSun.visualMc.totalFrames;
		logicFrame.quickGoto();
		logicFrameSun.quickGoto();

		showHero();
		StartMusic();
		ShowTree();

	}

	/// <summary>
	/// These direct casts throw if the named child is not a MovieClip. animSunIdle depends on
	/// animSunWakeUpTree, which depends on visual.
	/// </summary>
	MovieClip camFollowMc { get { return (MovieClip)visual.getChildByName("camFollowMc"); } }
	MovieClip animSunWakeUpTree { get { return (MovieClip)visual.getChildByName("animSunWakeUpTree"); } }
	MovieClip animSunIdle { get { return (MovieClip)animSunWakeUpTree.getChildByName("animSunIdle"); } }
}
