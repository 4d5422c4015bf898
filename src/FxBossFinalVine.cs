/*
 * Registers as an enemy and plays a non-looping vine animation. setRandomPos places it at the
 * camera's position, applying parameters refreshes it, and it destroys itself once its outro time
 * completes.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class FxBossFinalVine : Spawn
{
	public FxBossFinalVine()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_OUTRO_PUSHTOWARD_MOUTH_ANIM);
		this.renderComponent.animView.isLooping = false;
	}

	public override void setRandomPos()
	{
		this.px = CameraFlash.mainCamera.px;
		this.py = CameraFlash.mainCamera.py;
	}

	public override void onOutroTimeComplete()
	{
		base.onOutroTimeComplete();
		this.destroy();
	}

	public override void applyParams(MetaSpawnParamGroup m)
	{
		base.applyParams(m);
		this.refresh();
	}

	public static FxBossFinalVine create()
	{
		FxBossFinalVine result = new FxBossFinalVine();
		return result;
	}
}
