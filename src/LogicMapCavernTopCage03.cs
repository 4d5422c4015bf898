/*
 * Runs the last cage, whose third hit leads into the boss escape sequence and then loads the
 * elevator map. The constructor registers HitCage on the given node and adds a camera follow
 * component that stays disabled. On the third hit the ambience fades out and the fall plays.
 * Camera control moves from the map camera logic to the follow component. switchToBossOut then
 * hides the map animation, spawns FX_BOSS_OUT and points the camera at that animation's
 * camFollowMc. Frame callbacks on that animation drive shakes and breathing changes, then a fade
 * that ends in LoadParadiseMap.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;
using UnityEngine;

public class LogicMapCavernTopCage03 : GameEffect
{
	private LogicMapCavern logicMapCavern;
	private MetaMapLink linkToActivate;
	private MovieClip parent;
	private GameEffect bossOut;
	/// <summary>
	/// Hits so far: at 0 and 1 a hit shakes the cage, at 2 it starts the boss sequence, and from 3
	/// on hits are ignored.
	/// </summary>
	private int cageHit;
	private LogicCamFollowMovieClip logicCam;
	/// <summary>
	/// Strong constant shake created at frame 1203 of the boss animation and removed at frame 1260.
	/// </summary>
	private EffectShakeConstant shakeCamBossOut;
	/// <summary>
	/// Light constant shake created at frame 250 of the boss animation and removed at frame 1260.
	/// </summary>
	private EffectShakeConstant effectShake;
	public LogicMapCavernTopCage03(MovieClip i_parent, LogicMapCavern i_LogicMapCavern, MetaMapNode i_Node) : base()
	{
		this.parent = i_parent;
		this.logicMapCavern = i_LogicMapCavern;
		this.renderComponent = RenderComponent.addToActor(this, this.parent, ModelFlashAnimationEnum.FX_TOPCAGE_03_IDLE);
		this.px = 0f;
		this.py = 0f;
		this.renderComponent.animView.x = this.px;
		this.renderComponent.animView.y = this.py;
		LogicEnterNodeGeneric logicEnterNodeGeneric = new LogicEnterNodeGeneric(i_Node, null, null, null, this.HitCage, null, null, null);
		this.logicMapCavern.logicEnterNodes.addLogicEnternode(logicEnterNodeGeneric);
		this.cageHit = 0;
		// Created here but only enabled on the third hit, when its visual is set again to the
		// cage's camFollowMc.
		this.logicCam = (this.logicMapCavern.actor.addComponent(new LogicCamFollowMovieClip(this.camFollowMc)) as LogicCamFollowMovieClip);
		this.logicCam.enabled = false;
	}
	private void HitCage()
	{
		if (this.cageHit < 2)
		{
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_03_SHAKE);
			this.renderComponent.animView.addEndCallback(new Callback(this.AfterShake));
			this.logicMapCavern.logicNavigateInMap.enabled = false;
			this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
			this.cageHit++;
			return;
		}
		if (this.cageHit == 2)
		{
			// Brings the ambience volume to 0 with length 120.
			this.logicMapCavern.logicMusic.logicMusicAmbience.fadeTo(0f, 120);
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_03_FALL);
			this.renderComponent.animView.addEndCallback(new Callback(this.switchToBossOut));
			this.renderComponent.animView.timeBased = false;
			this.logicMapCavern.logicNavigateInMap.enabled = false;
			this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
			this.cageHit++;
			this.logicMapCavern.logicCamStatic.enabled = false;
			this.logicCam.visual = this.camFollowMc;
			this.logicCam.enabled = true;
			// Both the map camera logic and its follow part are turned off, so during the sequence
			// only logicCam moves the camera.
			this.logicMapCavern.actorMapLogic.cameraLogic.enabled = false;
			this.logicMapCavern.actorMapLogic.cameraLogic.follow.enabled = false;
			this.logicMapCavern.logicCamBreath.stopBreath();
			// switchToBossOut runs when the fall animation ends.
			this.logicMapCavern.bigPinkShardMc.visible = false;
		}
	}
	private void AfterShake()
	{
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_03_IDLE);
		this.logicMapCavern.logicNavigateInMap.enabled = true;
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
	}
	private void switchToBossOut()
	{
		// Holds the cage on its last frame instead of letting it replay while the boss animation
		// runs.
		this.renderComponent.animView.gotoAndStopLastFrame();
		this.logicMapCavern.actor.renderComponent.animView.anim.visible = false;
		this.bossOut = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_BOSS_OUT, 0f, 0f);
		// The fade starts 120 frames before the end: at frame 1080 for a 1200-frame clip, and the
		// fade's length is also 120.
		this.bossOut.renderComponent.animView.addCallbackOnFrame(new Callback(this.fadeOutToElevator), this.bossOut.renderComponent.animView.anim.totalFrames - 120);
		this.bossOut.renderComponent.animView.addCallbackOnFrame(new Callback(this.showGorogoa), 250);
		// In frame order: 235 shake, 250 light constant shake and intense breathing, 360 shake,
		// 700 normal breathing, 760 and 837 shakes, 940 a weaker shake of 20, 1203 strong constant
		// shake, 1260 both constant shakes removed.
		this.bossOut.renderComponent.animView.addCallbackOnFrame(new Callback<int>(this.shakeCam, 40), 235);
		this.bossOut.renderComponent.animView.addCallbackOnFrame(new Callback<int>(this.shakeCam, 40), 360);
		this.bossOut.renderComponent.animView.addCallbackOnFrame(new Callback<int>(this.shakeCam, 40), 760);
		this.bossOut.renderComponent.animView.addCallbackOnFrame(new Callback<int>(this.shakeCam, 40), 837);
		this.bossOut.renderComponent.animView.addCallbackOnFrame(new Callback<int>(this.shakeCam, 20), 940);
		this.bossOut.renderComponent.animView.addCallbackOnFrame(new Callback(this.gorogoaOut), 700);
		this.bossOut.renderComponent.animView.addCallbackOnFrame(new Callback(this.startShake), 1203);
		this.bossOut.renderComponent.animView.addCallbackOnFrame(new Callback(this.stopShake), 1260);
		this.bossOut.renderComponent.animView.addEndCallback(new Callback(this.AfterBossOut));
		// From here the camera follows the boss animation's own camFollowMc child instead of the
		// cage's.
		this.logicCam.visual = (this.bossOut.renderComponent.animView.anim.getChildByName("camFollowMc") as MovieClip);
		JukeBox.playSound(ModelSoundEnum.SFX_CHALLENGE_BOSS_GLITCH);
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50f, 50f);
		UIEffect uIEffect = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0f, 0f);
		uIEffect.renderComponent.animView.fps = 30f;
		EffectFlashColor.create(16777215u, 60);
	}
	private void gorogoaOut()
	{
		this.logicMapCavern.logicCamBreath.setForNormal();
	}
	private void showGorogoa()
	{
		this.effectShake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 5, 0);
		this.logicMapCavern.logicCamBreath.setForIntenseMoment();
	}
	private void startShake()
	{
		this.shakeCamBossOut = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 35, 35);
		this.logicMapCavern.logicCamBreath.setForIntenseMoment();
	}
	private void stopShake()
	{
		// Relies on the frame-250 callback having set effectShake; shakeCamBossOut is null-checked
		// here.
		this.effectShake.destroyAndRemoveFromActor();
		this.logicMapCavern.logicCamBreath.setForNormal();
		if (this.shakeCamBossOut != null)
		{
			this.shakeCamBossOut.destroyAndRemoveFromActor();
		}
	}
	private void shakeCam(int force)
	{
		// A single shake of the given strength on both axes, on the main camera's transform actor.
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, (float)force, (float)force);
	}
	private void fadeOutToElevator()
	{
		// Fades in colour 0 with length 120; when the fade completes, LoadParadiseMap calls
		// LoadCavernElevator on the cavern logic.
		EffectFlashColorFadeIn.create(0u, 120, new Callback(this.LoadParadiseMap));
	}
	private void AfterBossOut()
	{
		// Holds the boss animation on its last frame after it ends.
		this.bossOut.renderComponent.animView.gotoAndStopLastFrame();
	}
	private void LoadParadiseMap()
	{
		this.logicMapCavern.LoadCavernElevator();
	}
	private MovieClip Cage
	{
		get
		{
			return this.renderComponent.animView.anim.getChildByName("Cage") as MovieClip;
		}
	}
	private MovieClip camFollowMc
	{
		get
		{
			return this.renderComponent.animView.anim.getChildByName("camFollowMc") as MovieClip;
		}
	}
}
