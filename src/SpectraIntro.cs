/*
 * Background intro effect that registers with the enemy manager and syncs its rendering with the
 * timeline through LogicSyncRenderWithTimeline. Because setRandomPos does nothing, it keeps the
 * position it is given.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class SpectraIntro : Spawn
{
	private LogicSyncRenderWithTimeline logicSync;

	public SpectraIntro() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		logicSync = LogicSyncRenderWithTimeline.addToActor(this, 120, 145, 146);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPECTRA_INTRO_ANIM);
		refresh();
	}

	public override void setRandomPos()
	{
	}

	public static SpectraIntro create()
	{
		SpectraIntro result = new SpectraIntro();
		return result;
	}
}
