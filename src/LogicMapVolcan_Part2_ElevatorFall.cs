/*
 * Plays the elevator falling into the lava after the rock breaks, and later hands over to the
 * plant-fall scene. BreakElevatorRock's BreakRock calls Fall, which runs the clip to its last
 * frame with the camera following a child clip and fires splashes and a lava wave at set frames.
 * AfterFall then gives back navigation and the camera. When the hero enters the elevator node,
 * GoBackUp turns navigation and camera off again, hides this clip and starts plantFall.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapVolcan_Part2_ElevatorFall : ActorComponent
{
	private LogicMapVolcan_Part2 logicMap;

	private LogicGotoFrame anim_ElevatorFall;

	private LogicCamFollowMovieClip logicCam;

	public MovieClip camFollowMc => (MovieClip)anim_ElevatorFall.visualMc.getChildByName("camFollowMc");

	public LogicMapVolcan_Part2_ElevatorFall(LogicMapVolcan_Part2 i_LogicMap, MovieClip animElevatorFall)
	{
		logicMap = i_LogicMap;
		anim_ElevatorFall = new LogicGotoFrame(1, animElevatorFall);
		logicMap.actor.addComponent(anim_ElevatorFall);
		logicCam = logicMap.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
		logicCam.enabled = false;
	}

	public void Fall()
	{
		// Frame 108 fires the first splash and the lava wave, and frame 136 fires the smaller
		// second splash.
		LogicCallbackOnFrame.addCallbackOnFrame(anim_ElevatorFall.actor, new Callback(splash1), 108, anim_ElevatorFall.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(anim_ElevatorFall.actor, new Callback(splash2), 136, anim_ElevatorFall.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(anim_ElevatorFall.actor, new Callback<float, float>(bumpWater, 296.75f, 2f), 108, anim_ElevatorFall.visualMc);
		// Aiming at totalFrames plays the clip through, and reaching it runs AfterFall.
		anim_ElevatorFall.frame = anim_ElevatorFall.visualMc.totalFrames;
		anim_ElevatorFall.callbackOnReach = new Callback(AfterFall);
		logicCam.visual = camFollowMc;
		logicCam.enabled = true;
	}

	private void splash1()
	{
		// Splashes sit at fixed map positions in the back layer: the first at full scale with a
		// camera shake, the second at 0.75 scale.
		GameEffectPlayOnce splash = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_VOLCANO_BIG_SPLASH_BOAT_LAND_ANIM, 496f, 737f);
		splash.renderComponent.animView.setScale(1f);
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 25f, 25f);
		LogicMapVolcan_Part2_PlantFallInLava.splashBig(1f, splash.px, splash.py);
	}

	private void splash2()
	{
		GameEffectPlayOnce splash = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_VOLCANO_BIG_SPLASH_BOAT_LAND_ANIM, 850f, 737f);
		splash.renderComponent.animView.setScale(0.75f);
		LogicMapVolcan_Part2_PlantFallInLava.splashBig(0.75f, splash.px, splash.py);
	}

	/// <summary>
	/// Frees the player once the fall has finished. Navigation and the map's camera drivers were
	/// turned off earlier by BreakElevatorRock; both come back here.
	/// </summary>
	private void AfterFall()
	{
		logicCam.enabled = false;
		logicMap.logicNavigateInMap.enabled = true;
		logicMap.logicCamStatic.enabled = true;
		logicMap.actorMapLogic.cameraLogic.enabled = true;
		logicMap.actorMapLogic.cameraLogic.follow.enabled = true;
	}

	private void bumpWater(float x, float force)
	{
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_VOLCANO_LAVA_SIZZLE_BIG);
		// x is an offset from the clip's own x, so the call from Fall puts a force-2 wave 296.75
		// right of the clip.
		logicMap.fxWater.fakeWaveMedium(anim_ElevatorFall.visualMc.x + x, force);
	}

	public void GoBackUp()
	{
		logicMap.logicNavigateInMap.enabled = false;
		// The plant scene's camera alone moves the view, so the map's camera drivers go off again.
		logicMap.logicCamStatic.enabled = false;
		logicMap.actorMapLogic.cameraLogic.enabled = false;
		logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
		PlantFall();
	}

	private void PlantFall()
	{
		// The clip is hidden and stopped before plantFall takes over, so it is not drawn over the
		// new scene.
		logicCam.enabled = false;
		anim_ElevatorFall.visualMc.visible = false;
		anim_ElevatorFall.enabled = false;
		logicMap.plantFall.StartFall();
	}
}
