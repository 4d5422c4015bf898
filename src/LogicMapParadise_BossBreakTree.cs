/*
 * Plays the tree-breaking cutscene in time with the boss music and ends by completing story
 * progress and switching to the new-game map. The constructor hides the clip at frame 1 and adds a
 * disabled music-synced frame stepper and a disabled debris thrower to the map actor. startAnim
 * takes the camera off its usual logic, follows a child clip, and schedules frame callbacks: a rip
 * sound at 224, onTreeBroken at 350 and fadeToWhite at 530, which ends in stopShake. onEndMusic
 * freezes the clip and stops all music, and the fade to black that follows runs onEndFade.
 */
using System;
using Assets.src.com.galdetra.effect;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapParadise_BossBreakTree : ActorComponent
{
	private MovieClip animBrokeTree;

	private LogicMapParadise logicMapParadise;

	private LogicCamFollowMovieClip logicCam;

	private LogicGotoFrameSyncWithMusic logicFrame;

	private EffectShakeConstant effectShake;

	private LogicThrowShitAllOver logicThrowShit;

	public LogicMapParadise_BossBreakTree(LogicMapParadise pLogicMapParadise, MovieClip pAnimBrokeTree)
	{
		this.logicMapParadise = pLogicMapParadise;
		this.animBrokeTree = pAnimBrokeTree;
		this.animBrokeTree.visible = false;
		this.animBrokeTree.gotoAndStop(1);
		this.logicFrame = new LogicGotoFrameSyncWithMusic(this.animBrokeTree, null);
		this.logicFrame.enabled = false;
		this.logicMapParadise.actor.addComponent(this.logicFrame);
		this.logicThrowShit = new LogicThrowShitAllOver();
		this.logicMapParadise.actor.addComponent(this.logicThrowShit);
		this.logicThrowShit.enabled = false;
	}

	public void startAnim()
	{
		this.logicCam = new LogicCamFollowMovieClip(this.camFollowMc);
		this.logicMapParadise.actor.addComponent(this.logicCam);
		this.logicFrame.music = this.logicMapParadise.logicMusic.musicParadiseBoss.sfxViewDynamic;
		// The target is the clip's last frame, so the stepper plays the whole clip against the
		// music.
		this.logicFrame.frame = this.logicFrame.visual.totalFrames;
		this.logicFrame.enabled = true;
		this.logicFrame.startAnim();
		this.logicMapParadise.logicCamStatic.enabled = false;
		this.logicMapParadise.actorMapLogic.cameraLogic.follow.enabled = false;
		this.logicMapParadise.actorMapLogic.cameraLogic.enabled = false;
		this.actor.addComponent(new LogicCallbackOnFrame(new Callback(this.onTreeBroken), 350, false, this.logicFrame.visual, true));
		this.actor.addComponent(new LogicCallbackOnFrame(new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_TREE_GETTING_RIPPED), 224, false, this.logicFrame.visual, true));
		// The fade to white runs for 120 and then calls stopShake, which needs the shake that
		// onTreeBroken creates at frame 350, earlier in the same schedule.
		this.actor.addComponent(new LogicCallbackOnFrame(new Callback(this.fadeToWhite), 530, false, this.logicFrame.visual, true));
	}

	private void fadeToWhite()
	{
		EffectFlashColorFadeIn.create(16777215u, 120, new Callback(this.stopShake));
	}

	private void onTreeBroken()
	{
		FxConstructionWallAnim.createSpikeWallFx(this.animBrokeTree.x - 567f, this.animBrokeTree.y);
		// The handle is kept so stopShake can later disable and remove this constant shake.
		this.effectShake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 25, 25);
		this.logicMapParadise.logicRain.enabled = false;
		this.logicThrowShit.enabled = true;
		// The debris starts at the camera's current position.
		this.logicThrowShit.x = CameraFlash.mainCamera.px;
		this.logicThrowShit.y = CameraFlash.mainCamera.py;
		// The camera logic comes back on here with a zoom to 0.75 and a zoom ease of 0.001, and
		// the clip-following camera is turned off.
		this.logicMapParadise.actorMapLogic.cameraLogic.zoomAt(0.75f);
		this.logicMapParadise.actorMapLogic.cameraLogic.zoomEase.ease = 0.001f;
		this.logicMapParadise.actorMapLogic.cameraLogic.enabled = true;
		this.logicCam.enabled = false;
		this.lotsOfExplosion();
	}

	private void onTreeBrokenBackward()
	{
		FxConstructionWallAnim.createSpikeWallFxBackwards(this.animBrokeTree.x - 450f, this.animBrokeTree.y - 350f);
	}

	private void onTreeBroken3()
	{
		FxConstructionWallAnim.createSpikeWallFx(this.animBrokeTree.x - 530f, this.animBrokeTree.y - 500f);
	}

	public void onEndAnim()
	{
		EffectFlashColorFadeIn.create(0u, 180, new Callback(this.onEndFade));
	}

	private void stopShake()
	{
		this.effectShake.enabled = false;
		this.effectShake.destroyAndRemoveFromActor();
		// The constant shake is replaced by a regular 25 by 25 shake, and the map actor's own
		// animation is hidden.
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 25f, 25f);
		this.logicMapParadise.actor.renderComponent.animView.anim.visible = false;
		FxConstructionWallAnim.createSpikeWallFxSuperSlow(CameraFlash.mainCamera.px, CameraFlash.mainCamera.py);
		this.logicThrowShit.enabled = false;
		this.logicMapParadise.fxWater.destroy();
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_OUTRO_TRANSITION);
		// After a wait of 2 on the dummy actor, a short white flash of 5 follows.
		CallbackWaitEffect.addWaitCallFctToActor(MainGame.dummyActor, this.after1FrameStopShake, 2f);
	}

	private void after1FrameStopShake()
	{
		EffectFlashColor.create(16777215u, 5);
	}

	public void onEndMusic()
	{
		this.logicFrame.enabled = false;
		// The clip is parked two frames before its end, and the stepper is disabled so it does not
		// move it again.
		this.logicFrame.visual.gotoAndStop(this.logicFrame.visual.totalFrames - 2);
		this.logicMapParadise.logicMusic.stopAllMusic();
		this.onEndAnim();
	}

	private void onEndFade()
	{
		// The story is marked complete up to and including the credits checkpoint before the map
		// switch.
		MetaGameProgress.instance.metaStoryProgress.completeUpToSongAndIncluding(ModelStoryCheckpointEnum.FAKE_SONG_PARADISE_CREDITS, true);
		UI_Map uI_Map = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
		// If no UI_Map is open, progress is still saved but no map switch happens.
		if (uI_Map != null)
		{
			MapScene mapScene = uI_Map.SwitchMap(ModelMapEnum.MAP_PARADISE_NEW_GAME, 0u);
			mapScene.actorGameLogic.transitionWait = 600;
		}
	}

	private void lotsOfExplosion()
	{
		// Each of the 100 steps queues two explosions at the same delay of 50*i, so 200 explosions
		// arrive in pairs, and the last pair has a delay of 4950.
		for (int i = 0; i < 100; i++)
		{
			CallbackTimerEffect.addWaitCallFctToActor(this.actor, this.explosion, (float)(50 * i), true);
			CallbackTimerEffect.addWaitCallFctToActor(this.actor, this.explosion, (float)(50 * i), true);
		}
	}

	private void explosion()
	{
		GameEffect gameEffect = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM, CameraFlash.mainCamera.px, CameraFlash.mainCamera.py);
		// Each explosion is scattered around the camera centre, for example random() of 0.2 gives
		// 0.2*300-150 = -90.
		gameEffect.px += MathFlash.random() * 300f - 150f;
		gameEffect.py += MathFlash.random() * 300f - 150f;
		gameEffect.renderComponent.animView.fps = 30f;
		// Scale is 0.5 plus half of random(), so a value of 0.4 gives 0.7.
		gameEffect.renderComponent.animView.setScale(0.5f + MathFlash.random() * 0.5f);
		gameEffect.renderComponent.animView.anim.alpha = 0.5f;
	}

	private MovieClip camFollowMc
	{
		get
		{
			return this.animBrokeTree.getChildByName("camFollowMc") as MovieClip;
		}
	}
}
