/// <summary>
/// Keeps a camera-centred emitter alive during the active part of its timeline. Each update steps a
/// timer and, whenever the 10-tick timer completes, drops one square-in animation at the emitter's
/// position on the back effect layer. The emitter's own render uses an empty animation. It destroys
/// itself once the timeline reports it is before the warning or after the outro.
/// </summary>
public class FxIntoTheZoneSquareIn : Spawn {

	private float numSquare;
 
	SimpleTimer simpleTimer = new SimpleTimer();

	public FxIntoTheZoneSquareIn():base(){
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.EMPTY);
		renderComponent.animView.fps = 15;
		simpleTimer.waitMax = 10;
		simpleTimer.reset();
	}

	public override void update () {
		base.update();
		checkForLine();
		checkToDestroy();
	}

	private void checkToDestroy() {
		if (!timeline.isBeforeWarningOrAfterOutro()) {
			return;
		}
		destroy();
	}

	/// <summary>
	/// The timer is reset right after it completes, so while the timeline is active the lines
	/// repeat at a steady cadence instead of firing every frame.
	/// </summary>
	private void checkForLine() {
		simpleTimer.update();
		if (!simpleTimer.isCompleted()) {
			return;
		}
		simpleTimer.reset();

		createLine();
	}

	private GameEffect createLine() {
		GameEffect fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_INTO_THE_ZONE_SQUARE_IN_ANIM, px, py);
		numSquare++;
		return fx;
	}

	/// <summary>
	/// The spawn point is the camera's current position, so the squares appear centred on the view.
	/// </summary>
	public override void setRandomPos() {
		px = CameraFlash.mainCamera.px;
		py = CameraFlash.mainCamera.py;
	}


	public override void applyParams(MetaSpawnParamGroup m) {
		base.applyParams(m);
		// The rotation goes on this actor's own view. Each square is created as a separate static
		// effect, so this setting does not reach the squares.
		renderComponent.animView.rotation = m.getNumber(ModelParamEnum.ROTATION_OFFSET);
		refresh();
	}

	public static new FxIntoTheZoneSquareIn create(){
		FxIntoTheZoneSquareIn bh = new FxIntoTheZoneSquareIn();
		return bh;
	}
}
