// Stands in for the engine's EffectShake family: shakes an actor's position, fading or constant, and undoes it when done.

// Shakes the actor by a random offset each frame; the force fades by speedFade until it is spent.
public class EffectShake : ActorComponent {
	// Below this force the shake is over.
	const float MIN_FORCE = 0.1f;

	public float shakeForceX;
	public float shakeForceY;
	public float speedFadeX = 0.9f;
	public float speedFadeY = 0.9f;
	public float shakeAppliedX;
	public float shakeAppliedY;

	public EffectShake() {
	}

	public override void update() {
		base.update();
		cancelShake();
		shakeAppliedX = (MathFlash.random() * 2f - 1f) * shakeForceX;
		shakeAppliedY = (MathFlash.random() * 2f - 1f) * shakeForceY;
		actor.px += shakeAppliedX;
		actor.py += shakeAppliedY;
		shakeForceX *= speedFadeX;
		shakeForceY *= speedFadeY;
		if (System.Math.Abs(shakeForceX) < MIN_FORCE && System.Math.Abs(shakeForceY) < MIN_FORCE) destroyAndRemoveFromActor();
	}

	void cancelShake() {
		if (actor == null) return;
		actor.px -= shakeAppliedX;
		actor.py -= shakeAppliedY;
		shakeAppliedX = 0;
		shakeAppliedY = 0;
	}

	public override void destroy() {
		cancelShake();
		base.destroy();
	}

	public static EffectShake addToActor(Actor actor, float forceX, float forceY) {
		EffectShake shake = new EffectShake();
		shake.shakeForceX = forceX;
		shake.shakeForceY = forceY;
		actor.addComponent(shake);
		return shake;
	}
}

// Shakes the actor by shakeForceX/Y every frame until it is removed.
public class EffectShakeConstant : ActorComponent {
	public float shakeForceX;
	public float shakeForceY;
	public float shakeAppliedX;
	public float shakeAppliedY;

	public EffectShakeConstant() {
	}

	public override void update() {
		base.update();
		cancelShake();
		shakeAppliedX = (MathFlash.random() * 2f - 1f) * shakeForceX;
		shakeAppliedY = (MathFlash.random() * 2f - 1f) * shakeForceY;
		actor.px += shakeAppliedX;
		actor.py += shakeAppliedY;
	}

	void cancelShake() {
		if (actor == null) return;
		actor.px -= shakeAppliedX;
		actor.py -= shakeAppliedY;
		shakeAppliedX = 0;
		shakeAppliedY = 0;
	}

	public override void destroy() {
		cancelShake();
		base.destroy();
	}

	public static EffectShakeConstant addToActorConstant(Actor actor, float forceX, float forceY) {
		EffectShakeConstant shake = new EffectShakeConstant();
		shake.shakeForceX = forceX;
		shake.shakeForceY = forceY;
		actor.addComponent(shake);
		return shake;
	}
}
