/*
 * Shrinks a circle over square UI effects like the backward burst. Squares left outside are not
 * given physics; they are pushed 100 units outward and given an ease-out effect. A second copy of
 * the list is kept for playGravOut. playGravOut drops every square under random gravity with spin
 * and shake, lets each destroy itself outside the game bounds, and destroys the owning actor.
 * Destroying the component launches any squares not yet reached and then runs playGravOut.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;

public class LogicConstructionExplodeChallenge : ActorComponent {
	public double radius;
	public double radiusSpeed;
	public float radiusSpeedSpeed;
	public float speedOfIndividualFxSpeed;

	private VectorFlash<UIEffect> allSquares;
	private VectorFlash<UIEffect> allSquaresGravOut;
	private Point from;
    private Point temp = new Point();
    private Point gravPoint = new Point();
	public float speedOfIndividualFx = 1;

	public LogicConstructionExplodeChallenge(VectorFlash<UIEffect> pAllSquares, Point pFrom) {

		allSquares = pAllSquares;
		// A copy, so splicing allSquares as the circle shrinks leaves this list whole and
		// playGravOut reaches every square, including ones already eased.
		allSquaresGravOut = pAllSquares.slice();
		from = pFrom;
		radius = 1280;
		radiusSpeedSpeed = 0f;
		// radiusSpeed is derived from the final radius, so the circle reaches zero in about 100
		// updates: from (640, 360) the radius is about 734.3 and the speed about 7.34.
		findBestRadius();
		radiusSpeed = radius / 100;
	}

    private void findBestRadius() {
        temp.x = 0;
        temp.y = 0;
        // Compares squared distances to the four corners of a fixed 1280×720 area and takes one
        // square root at the end; the 1280 set above is overwritten.
        radius = MyMath.distSquaredPoint(from, temp);
        checkWithTemp(0, 720);
        checkWithTemp(1280, 0);
        checkWithTemp(1280, 720);

        radius = Math.Sqrt(radius);

    }

    private void checkWithTemp(float x, float y) {
        temp.x = x;
        temp.y = y;
        float newRadius = MyMath.distSquaredPoint(from, temp);
        if (newRadius > radius) {
            radius = newRadius;
        }
    }

    public override void update() {
		base.update();

		
		// Unlike the backward burst, reaching zero does not remove the component; the updates just
		// stop changing anything.
		if (radius <= 0) {
			return;
		}

		radius -= radiusSpeed;
		radiusSpeed += radiusSpeedSpeed;

		speedOfIndividualFx += speedOfIndividualFxSpeed;
		speedOfIndividualFx = Utils.minMax(0.01f, speedOfIndividualFx, 5);
		setOnInPositionWithRadius(from.x, from.y, radius);
	}

	public override void destroy() {
		base.destroy();

		playAllRemaining();
	}

	private void playAllRemaining() {
		for (int i = 0; i < allSquares.length; i++) {
			UIEffect square = allSquares[i];
			startSquareAnim(square);
		}

		playGravOut();
	}

	public void playGravOut() {
		// An empty list returns without destroying the actor, so a second call does nothing.
		if (allSquaresGravOut.length <=0) return;

		for (int i = 0; i < allSquaresGravOut.length; i++) {
			UIEffect square = allSquaresGravOut[i];
			startSquareAnimGravOut(square);
		}
		// Cleared before actor.destroy(), so any call that comes back through destroy finds the
		// list empty.
		allSquaresGravOut.clear();
		actor.destroy();
	}

	private void startSquareAnimGravOut(UIEffect square) {
		if (square.destroyed) {
			return;
		}

		// Removes any EffectGotoEaseOut left from startSquareAnim before physics takes over.
		square.destroyAndRemoveAllComponent(typeof(EffectGotoEaseOut));
		square.physicComponent = PhysicComponent.addToActor(square);
        LogicRotate log = LogicRotate.addToActor(square);
        log.rotateSpeed = 30;
        EffectShake.addToActor(square, 30, 30);

        // Each axis gets a magnitude in [0.5, 1) and its own random sign.
        square.physicComponent.gravX = (MathFlash.random() * 0.5f + 0.5f);
		square.physicComponent.gravY = (MathFlash.random() * 0.5f + 0.5f);
        if (MathFlash.random() < 0.5f) {
            square.physicComponent.gravX *= -1;
        }
        if (MathFlash.random() < 0.5f)
        {
            square.physicComponent.gravY *= -1;
        }

        LogicDestroyOutsideOfBounds logDest = new LogicDestroyOutsideOfBounds();
        logDest.bounds.width = ResolutionManager.getGameWidth();
        logDest.bounds.height = ResolutionManager.getGameHeight();
        square.addComponent(logDest);

    }

    private void setOnInPositionWithRadius(float x, float y, double radius) {

		int i = 0;
		UIEffect square;
		float dist;
		double squared_radius = radius * radius;

		for (i = 0; i < allSquares.length; i++) {
			square = allSquares[i];
			dist = Utils.getSquaredDistance(square.px, square.py, x, y);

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
        square.renderComponent.animView.play();
        square.renderComponent.animView.fps = 60;
        square.renderComponent.animView.isLooping = false;
        square.renderComponent.animView.anim.visible = true;
        // The ease target is the square's position before the 100-unit outward shift below. A
        // square at (740, 360) with centre (640, 360) jumps to (840, 360) with (740, 360) as its
        // target.
        EffectGotoEaseOut eff = EffectGotoEaseOut.addToActor(square, square.px, square.py);


        gravPoint.x = (square.px - from.x);
        gravPoint.y = (square.py - from.y);
        gravPoint.normalize(100);
        square.px = square.px + gravPoint.x;
        square.py = square.py + gravPoint.y;
    }




}
