/*
 * Confetti piece with a physics velocity, a LogicRotate spin, and a random tint and position
 * chosen in randomize(). While randomizeWhenOutsideOfCam is on, a piece that falls 50 past the
 * camera's bottom edge is randomized again back to above spawnAtY. A bunch therefore keeps falling
 * in a loop.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;

public class FxConfetti : GameEffect {
	public float spawnAtY = -436.8f;
	public int spawnAtX;
	private LogicRotate rotate;
	private EffectRotate effectRotate;
	public bool randomizeWhenOutsideOfCam  =true;

	// ----------------------------------------------------
	public FxConfetti() {
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_CONFETTI_ANIM);
		physicComponent = PhysicComponent.addToActor(this);
		physicComponent.vy = Utils.pickIntBetween(MathFlash.random(), 3, 7);
		rotate = new LogicRotate();
		effectRotate = new EffectRotate();
		effectRotate.speedRotY = 0;
		addComponent(rotate);
		randomize();
		// randomize() put the piece at spawnAtY - 50. This lifts it a further 0 to one game height
		// so the first pieces of a bunch arrive spread out instead of together.
		py -= Utils.pickIntBetween(MathFlash.random(), 0, ResolutionManager.getGameHeight());
	}
	
	// ----------------------------------------------------
	public override void start() {
		base.start();
	}
	
	// ----------------------------------------------------
	public void randomize() {
		physicComponent.vx = Utils.pickIntBetween(MathFlash.random(), -2, 2);
		physicComponent.vy = Utils.pickIntBetween(MathFlash.random(), 2, 5);
		rotate.rotateSpeed = Utils.pickIntBetween(MathFlash.random(), 15, 30);
		effectRotate.speedRotX = Utils.pickIntBetween(MathFlash.random(), 5, 15);
		effectRotate.xDistance = Utils.pickIntBetween(MathFlash.random(), 15, 50);
		px = Utils.pickIntBetween(MathFlash.random(), -640, 640);
		// Starts 50 above the spawn line, so the piece drops into view rather than appearing on
		// it.
		py = spawnAtY - 50;

		float r = Utils.pickNumberBetween(MathFlash.random(), 0f, 255f);
		float g = Utils.pickNumberBetween(MathFlash.random(), 0f, 255f);
		float b = Utils.pickNumberBetween(MathFlash.random(), 0f, 255f);
		Utils.setColorUnity255(renderComponent.animView.anim, r, g, b);
	}

	public override void update() {
		base.update();
		checkToRandomizeOutsideOfCam();
	}

	// ----------------------------------------------------
	void checkToRandomizeOutsideOfCam() {
		if (randomizeWhenOutsideOfCam == false) return;
		// Larger py means further down. For example, with a camera bottom of 360 the piece
		// recycles once py >= 410.
		if (py >= CameraFlash.mainCamera.boundsFOV.bottom + 50) {
			randomize();
		}
	}

	/// <summary>
	/// Constructs count pieces, and count &lt;= 0 makes none. The instances are not kept in this
	/// method.
	/// </summary>
	public static void createBunch(int count) {
		for (int i = 0; i < count; i++) {
			new FxConfetti();
		}
	}
}
