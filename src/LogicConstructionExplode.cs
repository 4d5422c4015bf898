/*
 * Plays an outward burst over a list of square effects. Each update, a circle centred on the start
 * point grows. Every square the circle reaches starts its animation, gets physics that flings it
 * away, and leaves the list. When the radius reaches the game width the component removes itself,
 * and destroy launches whatever squares remain.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class LogicConstructionExplode : ActorComponent {
	public float radius;
	public float radiusSpeed;
	public float radiusSpeedSpeed;

	private VectorFlash<GameEffect> allSquares;
	private Point from;
	private Point gravPoint = new Point();

	public LogicConstructionExplode(VectorFlash<GameEffect> pAllSquares, Point pFrom) {

		allSquares = pAllSquares;
		from = pFrom;
		radius = 0;
		radiusSpeed = 30;
		radiusSpeedSpeed = 0.1f;

	}

	public override void update() {
		base.update();

		if (radius >= ResolutionManager.getGameWidth()) {
			destroyAndRemoveFromActor();
			return;
		}

		// The growth speeds up: the defaults give radii 30, 60.1 and 90.3 over the first three
		// updates.
		radius += radiusSpeed;
		radiusSpeed += radiusSpeedSpeed;

		setOnInPositionWithRadius(from.x, from.y, radius);

	}

	public override void destroy() {
		base.destroy();

		playAllRemaining();

		allSquares = null;
	}

	private void playAllRemaining() {
		for (int i = 0; i < allSquares.length; i++) {
			GameEffect square = allSquares[i];
			startSquareAnim(square);
		}
	}

	private void setOnInPositionWithRadius(float x, float y, float radius) {

		int i = 0;
		GameEffect square;
		float dist;
		float squared_radius = radius * radius;

		for (i = 0; i < allSquares.length; i++) {
			square = allSquares[i];
			dist = Utils.getSquaredDistance(square.px, square.py, x, y);

			if (dist <= squared_radius) {
				startSquareAnim(square);
				// i-- after the splice so the element that shifts into slot i is not skipped.
				allSquares.splice(i, 1);
				i--;
			}
		}
	}

	private void startSquareAnim(GameEffect square) {
		if (square.destroyed) {
			return;
		}
		Utils.resetColor(square.renderComponent.animView.anim);
		square.renderComponent.animView.play();
		square.physicComponent = PhysicComponent.addToActor(square);
		gravPoint.x = (square.px - from.x);
		gravPoint.y = (square.py - from.y);
		// A square 30 right of and 40 below the centre gets gravity (1.8, 2.4) and starting
		// velocity (-3.6, -4.8). It first drifts back toward the centre, then gravity carries it
		// outward.
		gravPoint.normalize(3);
		LogicRotate logicRotate = LogicRotate.addToActor(square);
		logicRotate.rotateSpeed = Utils.pickNumberBetween(MathFlash.random(), 5, 30);
		square.physicComponent.gravX = gravPoint.x;
		square.physicComponent.gravY = gravPoint.y;
		square.physicComponent.vx = -gravPoint.x * 2;
		square.physicComponent.vy = -gravPoint.y * 2;
	}

	public void setForEndLevel() {
		// Starts slower but speeds up faster than the constructor defaults.
		radiusSpeed = 15;
		radiusSpeedSpeed = 0.5f;
	}

}
