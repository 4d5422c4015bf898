/*
 * Sweeps a growing circle from the start point over a copy of the square list and fades each
 * square it reaches out with white. The component removes itself once the radius reaches the game
 * width.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelix.jalvelixEngine;
public class LogicConstructionExplodeFlashWhite : ActorComponent {
	private VectorFlash<GameEffect> allSquares;
	private Point from;
	private float radius;
	private float radiusSpeed;
	private float radiusSpeedSpeed;


	public LogicConstructionExplodeFlashWhite(VectorFlash<GameEffect> pAllSquares, Point pFrom) {
		// slice() so the splicing below leaves the caller's list untouched.
		allSquares = pAllSquares.slice();
		from = pFrom;
		radius = 50;
		radiusSpeed = 16;
		radiusSpeedSpeed = 1f;
	}

	public override void update() {
		base.update();

		if (radius >= ResolutionManager.getGameWidth()) {
			destroyAndRemoveFromActor();
			return;
		}

		// Radii run 66, 83 and 101 over the first three updates as the speed grows by 1 each time.
		radius += radiusSpeed;
		radiusSpeed += radiusSpeedSpeed;

		setOnInPositionWithRadius(from.x, from.y, radius);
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
				allSquares.splice(i, 1);
				i--;
			}
		}
	}

	private void startSquareAnim(GameEffect square) {
		if (square.destroyed) {
			return;
		}

		EffectFadeOut.addToActorWithPrct(square, 15, Colors.white, 0.55f);

	}

}
