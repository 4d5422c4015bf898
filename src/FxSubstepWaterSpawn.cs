/*
 * Keeps a water surface for the whole level. On start it creates an FxSubstepWater at the camera's
 * bottom edge. Each update moves the surface from 100 below the bottom toward the spawn's own y as
 * the warning time runs out. FxSubstepDrop finds this spawn in the fx manager to read the surface
 * height.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class FxSubstepWaterSpawn : Spawn {

	public float gotoY;
	public FxSubstepWater fxWater;

	float startY;

	public FxSubstepWaterSpawn() : base() {
		doNotDestroyFlag = true;
		MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.EMPTY);
		refresh();

	}

	public override void setRandomPos() {
		gotoY = CameraFlash.mainCamera.boundsFOV.bottom - 200;
	}

	public override void destroy() {
		base.destroy();
		// Lets destroy run twice without touching water that is already gone.
		if (fxWater == null) return;
		fxWater.destroy();
		fxWater = null;
	}

	public override void start() {
		base.start();
		fxWater = new FxSubstepWater(null, true, 100, 50);
		fxWater.py = CameraFlash.mainCamera.boundsFOV.bottom;
		fxWater.waterSliceId = ModelFlashAnimationEnum.FX_SUBSTEP_WATER_PINK_ANIM;
		fxWater.respectGameSpeed = false;
		fxWater.revolutionHeight = 20;
		fxWater.waveRotate.speedRotY = 0.5f;
	}

    public override void initWithMetaspawn(MetaSpawn m) {
        base.initWithMetaspawn(m);
		// The spawn's position becomes the target, and the spawn itself moves to the start height.
		gotoY = py;
		startY = CameraFlash.mainCamera.boundsFOV.bottom + 100;
		py = startY;
	}

    public override void update() {
        base.update();
        refreshPos();
    }

	void refreshPos() {
		// f goes from 0 to 1 over the warning: startY 700 and gotoY 400 with half the warning left
		// give 550.
		float f = 1 - timeline.getTimeLeftWarningPrct();
		fxWater.py = (gotoY - startY) * f + startY;
	}

    public static FxSubstepWaterSpawn create() {
        return new FxSubstepWaterSpawn();
    }

}
