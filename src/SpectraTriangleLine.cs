/*
 * Triangle line effect that follows the timeline during its warning, then plays its animation once
 * with a camera shake, and destroys itself when the outro time completes.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;


public class SpectraTriangleLine : Spawn
{
	private LogicSyncRenderWithTimeline logicSync;

	private EffectShakeConstant effectShake;

	public SpectraTriangleLine()
	{
		doNotDestroyFlag = true;
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		logicSync = LogicSyncRenderWithTimeline.addToActor(this, 120, 222, 223);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPECTRA_TRIANGLE_LINE_ANIM);
		refresh();
	}

	public override void onWarningTimeComplete()
	{
		base.onWarningTimeComplete();
		// Timeline syncing is switched off so the animation plays on its own, once; from frame 155
		// the camera shakes until the animation ends.
		logicSync.enabled = false;
		renderComponent.animView.play();
		renderComponent.animView.isLooping = false;
		renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(startShake), 155);
		renderComponent.animView.addEndCallback(new Callback(onEndAnim));
	}

	private void startShake()
	{
		effectShake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 5, 5);
	}

	private void onEndAnim()
	{
		// Removes the constant camera shake started in startShake.
		effectShake.destroyAndRemoveFromActor();
		effectShake = null;
	}

	public override void onOutroTimeComplete()
	{
		base.onOutroTimeComplete();
		destroy();
	}

	public override void setRandomPos()
	{
	}

	public static SpectraTriangleLine create()
	{
		SpectraTriangleLine result = new SpectraTriangleLine();
		return result;
	}
}
