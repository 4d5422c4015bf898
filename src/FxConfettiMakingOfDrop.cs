/*
 * Emitter fixed at the position a MovieClip had when the emitter was built. Each time its
 * SimpleTimer completes, it fires one confetti piece along the clip's current rotation with up to
 * 30 of jitter, then resets the timer. Emitted pieces do not recycle. They are removed once they
 * leave a rectangle computed once in the constructor.
 */
using Assets.Plugins.jalvelixEngine.utils;

public class FxConfettiMakingOfDrop : GameEffect {
	MovieClip anim;
	SimpleTimer simpleTimer;
	Rectangle bounds;

	// ----------------------------------------------------
	public FxConfettiMakingOfDrop(MovieClip pAnim) {
		anim = pAnim;
		px = anim.x;
		py = anim.y;

		simpleTimer = new SimpleTimer();
		simpleTimer.waitMax = 10;
		simpleTimer.wait = 0;
		addComponent(simpleTimer);
		// The rectangle spans x from -1280 to 1280 and starts 500 above py. Its bottom works out
		// to (py - 500) + (2050 - py + H/2) = 1550 + H/2, where H is the game height, whatever py
		// is.
		bounds = new Rectangle(-1280, py - 500, 2560, (2050 - py + ResolutionManager.getGameHeight() * 0.5f));
	}

	// ----------------------------------------------------
	public override void start() {
		base.start();

	}
	
	// ----------------------------------------------------
	public override void update() {
		base.update();
		if (simpleTimer.isCompleted()) {
			createConfetti();
			simpleTimer.reset();
		}
	}
	
	// ----------------------------------------------------
	void createConfetti() {
		FxConfetti confetti = new FxConfetti();
		confetti.px = px + Utils.pickIntBetween(MathFlash.random(), -30, 30);
		confetti.py = py + Utils.pickIntBetween(MathFlash.random(), -30, 30);
		int rot = (int)anim.rotation + Utils.pickIntBetween(MathFlash.random(), -30, 30);
		float vitesse = 2;
		confetti.physicComponent.vx = MyMath.myCos(rot) * vitesse;
		confetti.physicComponent.vy = MyMath.mySin(rot) * vitesse;
		confetti.physicComponent.gravY = 0.01f;
		confetti.randomizeWhenOutsideOfCam = false;

		// Moves the piece 5 steps ahead along its velocity. For example, vx 2 shifts it by +10, so
		// it starts clear of the emitter.
		confetti.px += confetti.physicComponent.vx * 5;
		confetti.py += confetti.physicComponent.vy * 5;

		// The kick-back offset is -100 times the velocity, the opposite of the launch direction.
		EffectKickBack.addToActor(confetti, (int)(confetti.physicComponent.vx * -100), (int)(confetti.physicComponent.vy * -100));
		LogicDestroyOutsideOfBounds.addToActor(confetti,bounds);
	}

	/// <summary>
	/// Makes plain looping FxConfetti pieces, not emitters.
	/// </summary>
	public static void createBunch(int count) {
		for (int i = 0; i < count; i++) {
			new FxConfetti();
		}
	}
}
