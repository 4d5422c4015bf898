/*
 * Two-part cutscene effect built around a triangle clip inside the world-tree animation. After
 * construction, the first animation is parked on triangleState frame 1, with camera follow and the
 * on/off frame logic turned off. CreateWater builds a water strip. PlayTriangleAnimation1 or
 * PlayTriangleAnimation2 then switches animation, turns on camera follow of the camFollowMc child,
 * and registers frame callbacks. Frame 644 sends a wave through the water. Frame 645 plays the
 * socket sound, shakes the camera and fires callbackOnSocketed. The end frame stops the triangle
 * and, after a wait of 150, calls the end callback.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

public class FxPreParadise : GameEffect {

	/// <summary>
	/// Only CreateWater creates this field, yet bumpWater1, bumpWater2 and destroy all dereference
	/// it. CreateWater must therefore run before any of them.
	/// </summary>
	private FxWaterMap fxWater;
	public Callback callbackOnSocketed;
	private LogicCamFollowMovieClip logicCam;
	private LogicOnOffNextFrame logicOnOff;
	private Callback callbackOnEnd;

	// ----------------------------------------------------
	public FxPreParadise() {
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_WORLD_TREE_PART_1);
		// triangleState is looked up by name on every access, so it always refers to the child of
		// the current animation clip.
		triangleState.gotoAndStop(1);
		// This binds the child of the first animation. PlayTriangleAnimation assigns
		// logicCam.visual again after switching animations.
		logicCam = addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
		logicCam.enabled = false;
		logicOnOff = addComponent(new LogicOnOffNextFrame(triangleState)) as LogicOnOffNextFrame;
		logicOnOff.isOn = false;
		triangleState.gotoAndStop(1);
	}

	// ----------------------------------------------------
	public override void start() {
		base.start();
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_APPEAR_NEAR_SOCKETS);
	}

	// ----------------------------------------------------
	public void CreateWater() {
		fxWater = new FxWaterMap(CameraFlashContainers.instance.foreFxVisual, false, 100, 50);
		fxWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_BLACK_ANIM);
		fxWater.px = px + waterContainer.x;
		fxWater.py = py + waterContainer.y;

		// Only x and width are set, so the water spans the container's width starting at its world
		// x.
		fxWater.bounds = new Assets.Plugins.jalvelixEngine.utils.Rectangle();
		fxWater.bounds.x = fxWater.px;
		fxWater.bounds.width = waterContainer.width;
		fxWater.revolutionWidth = 8;
		fxWater.revolutionHeight = 16;
	}

	// ----------------------------------------------------
	public override void destroy() {
		base.destroy();
		fxWater.destroy();
	}

	// ----------------------------------------------------
	private MovieClip waterContainer {
		get { return renderComponent.animView.anim.getChildByName("waterContainer") as MovieClip; }
	}

	// ----------------------------------------------------
	private MovieClip triangleState {
		get { return renderComponent.animView.anim.getChildByName("triangleState") as MovieClip; }
	}

	// ----------------------------------------------------
	private MovieClip camFollowMc {
		get { return triangleState.getChildByName("camFollowMc") as MovieClip; }
	}

	// ----------------------------------------------------
	void playSoundInSocket() {
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_GET_IN_SOCKET);
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 35, 35);
		if (callbackOnSocketed != null) callbackOnSocketed.call();
	}

	// ----------------------------------------------------
	public void PlayTriangleAnimation1(Callback pCallbackOnEnd) {
		callbackOnEnd = pCallbackOnEnd;
		PlayTriangleAnimation(ModelFlashAnimationEnum.FX_WORLD_TREE_PART_1);
		// The wave callback is on frame 644, one frame before the socket sound and shake on frame
		// 645.
		LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(playSoundInSocket), 645, triangleState);
		LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(bumpWater1), 644, triangleState);
	}

	// ----------------------------------------------------
	public void PlayTriangleAnimation2(Callback pCallbackOnEnd) {
		callbackOnEnd = pCallbackOnEnd;
		PlayTriangleAnimation(ModelFlashAnimationEnum.FX_WORLD_TREE_PART_2);
		LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(playSoundInSocket), 645, triangleState);
		LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(bumpWater2), 644, triangleState);
	}

	// ----------------------------------------------------
	void bumpWater1() {
		// The wave is 106.1 left of the camera center; bumpWater2 mirrors it to the right.
		fxWater.fakeWaveBig(CameraFlash.mainCamera.px - 106.1f, 2);
	}

	// ----------------------------------------------------
	void bumpWater2() {
		fxWater.fakeWaveBig(CameraFlash.mainCamera.px + 106.1f, 2);
	}

	// ----------------------------------------------------
	void PlayTriangleAnimation(ModelFlashAnimation anim) {
		// Writes the stage color directly, so FxBackground.lastStageColor is not updated.
		MainGame.stage.color = 0x0A0D10;
		renderComponent.setAnim(anim);
		logicOnOff.visualToToggle = triangleState;
		logicOnOff.isOn = true;
		logicCam.visual = camFollowMc;
		logicCam.enabled = true;
		// totalFrames is read after setAnim, so the end callback is tied to the new animation's
		// triangle clip.
		LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(AfterTriangleAnimation), triangleState.totalFrames - 1, triangleState);
		// Playback starts at frame 400 instead of the beginning.
		renderComponent.animView.gotoAndPlay(400);
	}

	// ----------------------------------------------------
	void AfterTriangleAnimation() {
		triangleState.stop();
		// Stops the triangle, then lets 150 units pass before the end callback runs.
		CallbackWaitEffect.addWaitCallFctToActor(this, AfterWait, 150);
	}

	// ----------------------------------------------------
	void AfterWait() {
		if (callbackOnEnd != null) callbackOnEnd.call();
	}
}
