/*
 * Plays a scripted boss-entrance cutscene on the paradise map from one MovieClip timeline. A
 * LogicGotoFrame registered on the map logic's actor drives the timeline. Frame-keyed callbacks
 * hang sounds, camera shakes, zooms, colour flashes and boss-music changes on that timeline. The
 * constructor registers the frame driver, refresh rewinds the clip to frame 1, and ShowBoss takes
 * over the camera, cuts one map link and starts the clip toward its last frame. The sequence ends
 * with the bridge and player crash handlers on the map logic, after which the follow camera is
 * switched off again.
 */
using UnityEngine;

public class LogicMapParadise_BossAppear : ActorComponent
{
	/// <summary>
	/// Root clip of the cutscene; camFollowMc is looked up inside it each time that property is
	/// read.
	/// </summary>
	public MovieClip visual;
	LogicGotoFrame logicFrame;
	private LogicMapParadise logicMapParadise;
	private LogicCamFollowMovieClip logicCam;
	/// <summary>
	/// Added to the local frame numbers in the tile-breaking steps, so 730 becomes 1480 and 985
	/// becomes 1735.
	/// </summary>
	private int PATCH_offsetFrame = 750;

	public LogicMapParadise_BossAppear(MovieClip i_Anim, LogicMapParadise i_LogicMapParadise)
	{
		visual = i_Anim;

		// The driver starts at frame 1 and is added to the map logic's actor rather than this
		// component's own actor, so the map actor updates it.
		logicFrame = new LogicGotoFrame(1, i_Anim);
		logicFrame.autoSetVisible = false;
		logicMapParadise = i_LogicMapParadise;
		logicMapParadise.actor.addComponent(logicFrame);

	}

	public override void refresh()
	{
		base.refresh();

		// Snaps the clip back to frame 1 at once with quickGoto instead of leaving it to move
		// there over time.
		logicFrame.frame = 1;
		logicFrame.quickGoto();
	}

	public void ShowBoss()
	{
		// Hides the hero cursor and moves camera control from the static camera and the map camera
		// logic to a follower of the clip's camFollowMc child. logicCam is only assigned here, so
		// BreakPlayer depends on ShowBoss having run first.
		logicMapParadise.actorMapLogic.heroCursor.heroRenderer.Show(false);
		logicCam = new LogicCamFollowMovieClip(camFollowMc);
		logicMapParadise.actor.addComponent(logicCam);
		logicMapParadise.logicCamStatic.enabled = false;
		logicMapParadise.actorMapLogic.cameraLogic.follow.enabled = false;
		logicMapParadise.actorMapLogic.cameraLogic.enabled = false;
		// Disables the graph link between paradise nodes 14 and 15 while the boss appears.
		logicMapParadise.metaMapGraph.getLink(logicMapParadise.nodeParadise.getAt(14), logicMapParadise.nodeParadise.getAt(15)).isEnabled = false;

		// Jumps straight to frame 2, then sets the last frame as the target. Every callback below
		// is keyed to that same clip, so each one fires as the clip passes its frame number.
		logicFrame.frame = 2;
		logicFrame.quickGoto();
		logicFrame.frame = logicFrame.visualMc.totalFrames;

		// The first boss sound plays at once; the others are tied to rising frame numbers of the
		// clip.
		playSound(ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_1);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_2), 204, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_GENERIC_RUMBLE), 380, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_3), 574, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_4), 1397, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_BOSS_LAND), 1519, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_FRIEND_PANIC), 1663, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_FRIEND_PANIC_GRAB_YOU), 1754, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_ROCK_CRASH), 1897, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_FRIEND_RUN), 1975, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_ROCK_CRASH), 2047, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_FRIEND_RUN_FAST), 2096, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_BOSS_LAND), 2109, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_BOSS_PUNCH_BIG), 2162, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_FRIEND_FALL_DROP_PLAYER), 2253, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_BOSS_SCREAM_TO_PUNCH), 2406, logicFrame.visualMc);
		// The camera shake is registered one frame after the scream sound at 2406.
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(shakeCam), 2407, logicFrame.visualMc);

		// These calls follow the music through its stages: a glitch with an explosion at 663, then
		// wave glitch, boss glitch, slow-up and normal boss music at 780, 1060, 1150 and 1308.
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(onHitTriangle), 663, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(logicMapParadise.logicMusic.glitchMusicWave), 780, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(logicMapParadise.logicMusic.glitchMusicBoss), 1060, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(logicMapParadise.logicMusic.slowUpBossMusic), 1150 , logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(logicMapParadise.logicMusic.startBossMusicNormal), 1308, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(PlaySFXCrushRock), 1395 , logicFrame.visualMc);		
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(PlaySFXCrushRock), 1438 , logicFrame.visualMc);
		// Frame 1438 gets two callbacks, the second rock crash and the intense map camera.
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(logicMapParadise.CamIntense), 1438, logicFrame.visualMc);
		// The brutal bangs at 1896, 2046, 2107 and 2156 land beside the music slow-downs at 1895,
		// 2048 and 2157, and beside the rock-crash sounds at 1897 and 2047 registered above.
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(PlaySFXBangBrutal), 1896 , logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(PlaySFXBangBrutal), 2046 , logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(PlaySFXBangBrutal), 2107 , logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(PlaySFXBangBrutal), 2156 , logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(slowDownMusic), 1895 , logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(slowDownMusic), 2048 , logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(slowDownMusic2), 2157 , logicFrame.visualMc);

		// The last two steps: the bridge breaks at 2444 and the player is thrown off at 2500.
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(BreakBridge), 2444, logicFrame.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(BreakPlayer), 2500, logicFrame.visualMc);

	}

	private void shakeCam()
	{
		// A shake of 30 on both axes, added to the main camera's transform actor.
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 30f, 30f);
	}

	/// <summary>
	/// Lets the Callback&lt;ModelSound&gt; entries above route a chosen sound to JukeBox.
	/// </summary>
	private void playSound(ModelSound s)
	{
		JukeBox.playSound(s);
	}

	private void PlaySFXCrushRock()
	{
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_ROCK_CRASH);
	}
	private void PlaySFXBangBrutal()
	{
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_BANG_BRUTAL);
	}

	/// <summary>
	/// Slows the boss music and adds an explosion sound, a strong shake fading by 0.95 on each
	/// axis, a 1.25 zoom on the main camera with a zoom of 1 on the map camera logic, and a 10-long
	/// colour flash.
	/// </summary>
	private void slowDownMusic()
	{
		logicMapParadise.logicMusic.slowDownBossMusic();
		JukeBox.playSound(ModelSoundEnum.ID_SFX_EXPLOSION_5);
		EffectShake sc1 = EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50f, 50f);
		sc1.speedFadeX = 0.95f;
		sc1.speedFadeY = 0.95f;
		CameraFlash.mainCamera.zoom(1.25f);
		logicMapParadise.actorMapLogic.cameraLogic.zoomAt(1f);
		EffectFlashColor.create(0xff2071, 10);
	}
	/// <summary>
	/// Same effects as slowDownMusic, but with the second music slow-down, an extra bass boom, a
	/// milder 1.1 zoom and a longer 60 flash.
	/// </summary>
	private void slowDownMusic2()
	{
		logicMapParadise.logicMusic.slowDownBossMusic2();
		JukeBox.playSound(ModelSoundEnum.ID_SFX_EXPLOSION_5);
		JukeBox.playSound(ModelSoundEnum.ID_SFX_BASS_BOOM);
		EffectShake sc1 = EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50f, 50f);
		sc1.speedFadeX = 0.95f;
		sc1.speedFadeY = 0.95f;
		CameraFlash.mainCamera.zoom(1.1f);
		logicMapParadise.actorMapLogic.cameraLogic.zoomAt(1f);
		EffectFlashColor.create(0xff2071, 60);
	}

	private void onHitTriangle()
	{
		logicMapParadise.logicMusic.glitchMusic();
		JukeBox.playSound(ModelSoundEnum.ID_SFX_EXPLOSION_5);

	}

	private void Rewind()
	{
	}

	private void WaitCamRewind()
	{
		logicMapParadise.actorMapLogic.cameraLogic.follow.enabled = true;
		logicMapParadise.actorMapLogic.cameraLogic.follow.easeX = 0.0005f;
	}

	private void FinishRewind()
	{
		// Enables three map links: nodes 15–16, 18–19 and 20–21.
		logicMapParadise.metaMapGraph.getLink(logicMapParadise.nodeParadise.getAt(15), logicMapParadise.nodeParadise.getAt(16)).isEnabled = true;
		logicMapParadise.metaMapGraph.getLink(logicMapParadise.nodeParadise.getAt(18), logicMapParadise.nodeParadise.getAt(19)).isEnabled = true;
		logicMapParadise.metaMapGraph.getLink(logicMapParadise.nodeParadise.getAt(20), logicMapParadise.nodeParadise.getAt(21)).isEnabled = true;
		logicMapParadise.actorMapLogic.cameraLogic.follow.easeX = 0.1f;
		// The target frame becomes 730 + 750 = 1480.
		logicFrame.frame = 730 + PATCH_offsetFrame;
	}

	private void StartHitNextNodes1()
	{
		logicFrame.frame = 985 + PATCH_offsetFrame;
		// The next step becomes the reach callback, so DestroySecondTile2 runs when frame 1735
		// (985 + 750) is reached.
		logicFrame.callbackOnReach = new Callback(DestroySecondTile2);
	}

	private void backToNormalCam()
	{
		logicCam.enabled = false;
		logicMapParadise.logicCamStatic.enabled = true;
		logicMapParadise.actorMapLogic.cameraLogic.follow.enabled = true;
		logicMapParadise.actorMapLogic.cameraLogic.enabled = true;
	}

	private void DestroySecondTile2()
	{
		// The hero is at node 19 or 20, the tiles this step breaks.
		if (logicMapParadise.logicNavigateInMap.currentNode == logicMapParadise.nodeParadise.getAt(20)  || logicMapParadise.logicNavigateInMap.currentNode == logicMapParadise.nodeParadise.getAt(19))
		{
			Rewind();
		}
		else
		{
			// The hero is clear, so the chain moves to 1760 (1010 + 750), hands over to
			// DestroySecondTile3 and cuts the link between nodes 19 and 20.
			logicFrame.frame = 1010 + PATCH_offsetFrame;
			logicFrame.callbackOnReach = new Callback(DestroySecondTile3);
			logicMapParadise.metaMapGraph.getLink(logicMapParadise.nodeParadise.getAt(19), logicMapParadise.nodeParadise.getAt(20)).isEnabled = false;
		}
	}

	private void DestroySecondTile3()
	{
		// The same check covers nodes 17 to 19. Passing it moves the target to 1770 and cuts the
		// link between nodes 16 and 17.
		if (logicMapParadise.logicNavigateInMap.currentNode == logicMapParadise.nodeParadise.getAt(19)  || logicMapParadise.logicNavigateInMap.currentNode == logicMapParadise.nodeParadise.getAt(18)  || logicMapParadise.logicNavigateInMap.currentNode == logicMapParadise.nodeParadise.getAt(17))
		{
			Rewind();
		}
		else
		{
			logicFrame.frame = 1020 + PATCH_offsetFrame;
			logicFrame.callbackOnReach = new Callback(DestroySecondTile4);
			logicMapParadise.metaMapGraph.getLink(logicMapParadise.nodeParadise.getAt(16), logicMapParadise.nodeParadise.getAt(17)).isEnabled = false;


		}
	}

	private void DestroySecondTile4()
	{
		// Node 16 is checked last. Passing it moves the target to 1847 (1097 + 750), cuts the link
		// between nodes 15 and 16, and ends the chain in BreakBridge.
		if (logicMapParadise.logicNavigateInMap.currentNode == logicMapParadise.nodeParadise.getAt(16))
		{
			Rewind();
		}
		else
		{
			logicFrame.frame = 1097 + PATCH_offsetFrame;
			logicFrame.callbackOnReach = new Callback(BreakBridge);
			logicMapParadise.metaMapGraph.getLink(logicMapParadise.nodeParadise.getAt(15), logicMapParadise.nodeParadise.getAt(16)).isEnabled = false;


		}
	}

	/// <summary>
	/// Reached from the frame-2444 callback in ShowBoss and from the end of the DestroySecondTile
	/// chain. It triggers the map's bridge crash and adds the strongest shake in the file (100), a
	/// 30-long flash and two impact sounds.
	/// </summary>
	private void BreakBridge()
	{
		logicMapParadise.onCrashBridge();
		EffectShake sc1 = EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 100f, 100f);
		sc1.speedFadeX = 0.95f;
		sc1.speedFadeY = 0.95f;
		EffectFlashColor.create(0xff2071, 30);
		JukeBox.playSound(ModelSoundEnum.ID_SFX_EXPLOSION_5);
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_BANG_WAVE);

	}

	/// <summary>
	/// Plays the player-flying sounds, hands off to the map's crash handler, and then switches off
	/// the camera follower created in ShowBoss.
	/// </summary>
	private void BreakPlayer()
	{
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_PLAYER_FLYING);
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_PLAYER_FLY_OFF);
		logicMapParadise.onCrashPlayer();
		logicCam.enabled = false;
	}

	/// <summary>
	/// The as cast returns null if the child is missing or is not a MovieClip.
	/// </summary>
	MovieClip camFollowMc
	{
		get { return visual.getChildByName("camFollowMc") as MovieClip; }
	}
}
