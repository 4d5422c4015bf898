/*
 * Plays the boss landing and laser cutscene in time with the boss music and hands off to the
 * tree-breaking scene when it ends. The constructor hides the clip and builds a disabled
 * music-synced frame stepper, which start adds to this actor. startDance shows the clip at frame
 * 1, where onBeat pulses its scale; once the clip has moved past frame 1, onBeat does nothing.
 * startAnim plays to the last frame, schedules shakes, sounds and an explosion burst on fixed
 * frames, and points the camera at a child clip. When the end is reached, that camera is disabled
 * and the map's break-tree startAnim is called.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;
using UnityEngine;

public class LogicMapParadise_DesignBy : ActorComponent
{
	private MovieClip anim_designBy;

	private LogicMapParadise logicMapParadise;

	private LogicGotoFrameSyncWithMusic logicGotoFrame;

	private LogicCamFollowMovieClip logicCam;

	public LogicMapParadise_DesignBy(LogicMapParadise pLogicMapParadise, MovieClip pAnim_designBy)
	{
		this.logicMapParadise = pLogicMapParadise;
		this.anim_designBy = pAnim_designBy;
		this.anim_designBy.visible = false;
		this.logicGotoFrame = new LogicGotoFrameSyncWithMusic(this.anim_designBy, null);
		this.logicGotoFrame.enabled = false;
	}

	public override void start()
	{
		base.start();
		this.actor.addComponent(this.logicGotoFrame);
	}

	public void startDance()
	{
		this.anim_designBy.visible = true;
		this.anim_designBy.gotoAndStop(1);
	}

	public void startAnim()
	{
		this.logicGotoFrame.music = this.logicMapParadise.logicMusic.musicParadiseBoss.sfxViewDynamic;
		// The target is the last frame, and reaching it calls onEndAnim, which chains into the
		// tree-break scene.
		this.logicGotoFrame.frame = this.logicGotoFrame.visual.totalFrames;
		this.logicGotoFrame.callbackOnReach = new Callback(this.onEndAnim);
		this.logicGotoFrame.enabled = true;
		this.logicGotoFrame.startAnim();
		// Shakes at frames 10, 15 and 20 stack three 40 by 40 shakes around the landing sound at
		// frame 11.
		this.actor.addComponent(new LogicCallbackOnFrame(new Callback(this.lotsOfShake), 10, false, this.logicGotoFrame.visual));
		this.actor.addComponent(new LogicCallbackOnFrame(new Callback(this.lotsOfShake), 15, false, this.logicGotoFrame.visual));
		this.actor.addComponent(new LogicCallbackOnFrame(new Callback(this.lotsOfShake), 20, false, this.logicGotoFrame.visual));
		// The explosion burst and the laser-fire sound share frame 196.
		this.actor.addComponent(new LogicCallbackOnFrame(new Callback(this.lotsOfExplosion), 196, false, this.logicGotoFrame.visual));
		this.actor.addComponent(new LogicCallbackOnFrame(new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_BOSS_LAND), 11, false, this.logicGotoFrame.visual));
		this.actor.addComponent(new LogicCallbackOnFrame(new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_BOSS_LASER_CHARGE), 120, false, this.logicGotoFrame.visual));
		this.actor.addComponent(new LogicCallbackOnFrame(new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_BOSS_LASER_FIRE), 196, false, this.logicGotoFrame.visual));
		this.actor.addComponent(new LogicCallbackOnFrame(new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_JUMP_TO_TREE), 428, false, this.logicGotoFrame.visual));
		this.logicCam = new LogicCamFollowMovieClip(this.camFollowMc);
		this.logicMapParadise.actor.addComponent(this.logicCam);
		// The static camera, the follow and the camera logic are all disabled, so only the
		// clip-following camera moves the view. onEndAnim disables that follower without turning
		// these back on, and the tree-break scene adds its own.
		this.logicMapParadise.logicCamStatic.enabled = false;
		this.logicMapParadise.actorMapLogic.cameraLogic.follow.enabled = false;
		this.logicMapParadise.actorMapLogic.cameraLogic.enabled = false;
	}

	private void playSound(ModelSound s)
	{
		JukeBox.playSound(s);
	}

	private void lotsOfShake()
	{
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 40f, 40f);
	}

	private void onEndAnim()
	{
		this.logicCam.enabled = false;
		this.logicMapParadise.logicBreakTree.startAnim();
	}

	internal void onBeat()
	{
		if (this.anim_designBy.currentFrame > 1)
		{
			return;
		}
		EffectScaleBackTo1.addToActorWithSpecificMc(this.actor, this.anim_designBy, 1.2f, 1.2f);
	}

	private void lotsOfExplosion()
	{
		// There are 40 steps with two explosions each at a delay of 50*i, which makes 80
		// explosions with the last pair at 1950.
		for (int i = 0; i < 40; i++)
		{
			CallbackTimerEffect.addWaitCallFctToActor(this.actor, new Action(this.explosion), (float)(50 * i), true);
			CallbackTimerEffect.addWaitCallFctToActor(this.actor, new Action(this.explosion), (float)(50 * i), true);
		}
		EffectShake effectShake = EffectShake.addToActor(CameraFlash.mainCamera, 30f, 30f);
		effectShake.speedFadeX = 0.95f;
		effectShake.speedFadeY = 0.95f;
		EffectFlashColor.create(16777215u, 60);
	}

	private void explosion()
	{
		GameEffect gameEffect = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM, this.anim_designBy.x, this.anim_designBy.y);
		// Each offset adds a fixed push of 100 left or right to a random spread, so the explosions
		// gather on both sides of the clip. For example, random() of 0.5 gives 0.5*300-150 = 0,
		// and with the push this becomes +100.
		gameEffect.px += MathFlash.random() * 300f - 150f + ((MathFlash.random() >= 0.5) ? 100 : -100);
		// Vertically, random() of 0.4 gives 0.4*75-30 = 0, and a push of plus or minus 30 is then
		// added.
		gameEffect.py += MathFlash.random() * 75f - 30f + ((MathFlash.random() >= 0.5) ? 30 : -30);
		gameEffect.renderComponent.animView.fps = 30f;
	}

	private MovieClip camFollowMc
	{
		get
		{
			return this.anim_designBy.getChildByName("camFollowMc") as MovieClip;
		}
	}
}
