/*
 * Runs the burst inward: a circle around the start point shrinks each update. Every square left
 * outside the circle starts its animation, is flung out in a jittered direction, and leaves the
 * list. A per-square speed factor changes each update, is clamped to 0.01–5, and scales the frame
 * rate, push and spin of each square as it is launched. setBasedOnGameResult or one of the setFor
 * methods picks the starting radius and speeds. At radius zero a ripple plays at the centre and
 * the component removes itself, launching any leftover squares and firing onEnd.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelix.jalvelixEngine;

public class LogicConstructionExplodeBackwards : ActorComponent {
	public float radius;
	public float radiusSpeed;
	public float radiusSpeedSpeed;
	public float speedOfIndividualFxSpeed;

	private VectorFlash<UIEffect> allSquares;
	private Point from;
	private Point gravPoint = new Point();
	public float speedOfIndividualFx = 1;

	public CallbackGroup onEnd = new CallbackGroup();

	public LogicConstructionExplodeBackwards(VectorFlash<UIEffect> pAllSquares, Point pFrom) {

		allSquares = pAllSquares;
		from = pFrom;

		// Default starting radius; whichever setFor method is called replaces it.
		radius = 1280;
		radiusSpeed = 15;
		radiusSpeedSpeed = 1f;


	}

	public override void update() {
		base.update();

		// Checked before shrinking, so the ripple appears on the update after the radius first
		// drops to zero or below.
		if (radius <= 0) {
			showRipple();
			destroyAndRemoveFromActor();
			return;
		}

		radius -= radiusSpeed;
		radiusSpeed += radiusSpeedSpeed;

		speedOfIndividualFx += speedOfIndividualFxSpeed;
		speedOfIndividualFx = Utils.minMax(0.01f, speedOfIndividualFx, 5);
		setOnInPositionWithRadius(from.x, from.y, radius);
	}

	public void showRipple() {
		UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_RIPPLE_ANIM, from.x, from.y);
	}
	public override void destroy() {
		// The guard keeps the leftover launch and onEnd from running twice; onEnd is set to null
		// below.
		if (destroyed) {
			return;
		}
		base.destroy();

		playAllRemaining();

		if (onEnd != null) {
			onEnd.call();
		}
		onEnd.clear();
		onEnd = null;
	}

	private void playAllRemaining() {
		for (int i = 0; i < allSquares.length; i++) {
			UIEffect square = allSquares[i];
			startSquareAnim(square);
		}
	}

	private void setOnInPositionWithRadius(float x, float y, float radius) {

		int i = 0;
		UIEffect square;
		float dist;
		float squared_radius = radius * radius;

		for (i = 0; i < allSquares.length; i++) {
			square = allSquares[i];
			dist = Utils.getSquaredDistance(square.px, square.py, x, y);

			// The opposite of the outward burst: squares beyond the radius are the ones launched.
			if (dist > squared_radius) {
				startSquareAnim(square);
				allSquares.splice(i, 1);
				i--;
			}
		}
	}

	private void startSquareAnim(UIEffect square) {
		if (square.destroyed) {
			return;
		}
		Utils.resetColor(square.renderComponent.animView.anim);
		square.renderComponent.animView.fps = 60 * speedOfIndividualFx;
		square.renderComponent.animView.play();
		square.physicComponent = PhysicComponent.addToActor(square);
		gravPoint.x = (square.px - from.x);
		gravPoint.y = (square.py - from.y);
		float rot = MyMath.GetRotationFromVelocity(gravPoint.x, gravPoint.y);
		// Example at factor 0.5: gravity of magnitude 1.5 along the jittered angle, a start
		// velocity of 7.5 back toward the centre, 30 fps, and spin 22.5.
		rot += Utils.pickNumberBetween(MathFlash.random(), -25, 25);
		gravPoint.x = MyMath.myCos(rot) * 3 * speedOfIndividualFx;
		gravPoint.y = MyMath.mySin(rot) * 3 * speedOfIndividualFx;
		LogicRotate logicRotate = LogicRotate.addToActor(square);
		logicRotate.rotateSpeed = 45 * speedOfIndividualFx;
		square.physicComponent.gravX = gravPoint.x;
		square.physicComponent.gravY = gravPoint.y;
		square.physicComponent.vx = -square.physicComponent.gravX * 5;
		square.physicComponent.vy = -square.physicComponent.gravY * 5;
	}

	public void setBasedOnGameResult(MetaGameResult m) {
		if (m.isTutorial()) {
			setForAfterTutorial();
		} else if (m.isBossTuto()) {
			setForAfterBossTuto();
		} else {
			setForNormal();
		}
	}

	public void setForAfterBossTuto() {
		radius = 735;
		radiusSpeed = 5f;
		radiusSpeedSpeed = 0.01f;
		speedOfIndividualFx = 0.5f;
		// The factor starts at 0.5 and drops by 0.001 per update (0.4 after 100 updates) until it
		// reaches the 0.01 floor.
		speedOfIndividualFxSpeed = 0.001f * -1;
		EffectFlashColor.create(Colors.white, 240);
	}


	public void setForAfterTutorial() {
		radius = 735;
		// Shrinks far more slowly than the boss-tutorial setting (0.75 against 5), with the same
		// 240 flash.
		radiusSpeed = 0.75f;
		radiusSpeedSpeed = 0.01f;
		speedOfIndividualFx = 0.5f;
		speedOfIndividualFxSpeed = 0.001f * -1;
		EffectFlashColor.create(Colors.white, 240);
	}


	public void setForNormal() {
		radius = calculateBestRadius();
		radiusSpeed = 15;
		radiusSpeedSpeed = 0.01f;
		speedOfIndividualFx = 0.5f;
		speedOfIndividualFxSpeed = 0.001f * -1;
		EffectFlashColor.create(Colors.white, 60);
	}

	/// <summary>
	/// Largest distance from the centre to any screen edge, not corner. For example, a centre of
	/// (200, 300) on a 1280×720 area gives max(200, 1080, 300, 420) = 1080.
	/// </summary>
	private float calculateBestRadius() {
		float best = 0;
		float left = from.x;
		float right = ResolutionManager.getGameWidth() - from.x;
		float top = from.y;
		float bottom = ResolutionManager.getGameHeight() - from.y;
		best = left;
		if (best < right) {
			best = right;
		}
		if (best < top) {
			best = top;
		}
		if (best < bottom) {
			best = bottom;
		}

		return best;
	}

}
