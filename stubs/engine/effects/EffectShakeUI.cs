// Stands in for the engine's EffectShakeUI family: shakes one display object's position or rotation, fading or constant.

// Shakes the display object by a random offset each frame; the force fades until it is spent.
public class EffectShakeUI : ActorComponent {
	// Below this force the shake is over.
	const float MIN_FORCE = 0.1f;

	public global::flash.display.DisplayObject visual;
	public float shakeForceX;
	public float shakeForceY;
	public float speedFadeX = 0.9f;
	public float speedFadeY = 0.9f;
	float appliedX;
	float appliedY;

	public EffectShakeUI() {
	}

	public override void update() {
		base.update();
		cancelShake();
		appliedX = (MathFlash.random() * 2f - 1f) * shakeForceX;
		appliedY = (MathFlash.random() * 2f - 1f) * shakeForceY;
		visual.x += appliedX;
		visual.y += appliedY;
		shakeForceX *= speedFadeX;
		shakeForceY *= speedFadeY;
		if (System.Math.Abs(shakeForceX) < MIN_FORCE && System.Math.Abs(shakeForceY) < MIN_FORCE) destroyAndRemoveFromActor();
	}

	void cancelShake() {
		if (visual == null) return;
		visual.x -= appliedX;
		visual.y -= appliedY;
		appliedX = 0;
		appliedY = 0;
	}

	public override void destroy() {
		cancelShake();
		base.destroy();
	}

	public static EffectShakeUI addToActor(Actor actor, global::flash.display.DisplayObject visual, float forceX, float forceY) {
		EffectShakeUI shake = new EffectShakeUI();
		shake.visual = visual;
		shake.shakeForceX = forceX;
		shake.shakeForceY = forceY;
		actor.addComponent(shake);
		return shake;
	}
}

// Shakes the display object by shakeForceX/Y every frame until it is removed.
public class EffectShakeConstantUI : ActorComponent {
	public global::flash.display.DisplayObject visual;
	public float shakeForceX;
	public float shakeForceY;
	float appliedX;
	float appliedY;

	public EffectShakeConstantUI() {
	}

	public override void update() {
		base.update();
		cancelShake();
		if (visual == null) return;
		appliedX = (MathFlash.random() * 2f - 1f) * shakeForceX;
		appliedY = (MathFlash.random() * 2f - 1f) * shakeForceY;
		visual.x += appliedX;
		visual.y += appliedY;
	}

	void cancelShake() {
		if (visual == null) return;
		visual.x -= appliedX;
		visual.y -= appliedY;
		appliedX = 0;
		appliedY = 0;
	}

	public override void destroy() {
		cancelShake();
		base.destroy();
	}

	public static EffectShakeConstantUI addToActorConstant(Actor actor, global::flash.display.DisplayObject visual, float forceX, float forceY) {
		EffectShakeConstantUI shake = new EffectShakeConstantUI();
		shake.visual = visual;
		shake.shakeForceX = forceX;
		shake.shakeForceY = forceY;
		actor.addComponent(shake);
		return shake;
	}
}

// Shakes the display object's rotation by a random angle each frame; the force fades by speedFadeRot (1: constant).
public class EffectShakeRotateUI : ActorComponent {
	// Below this force the shake is over.
	const float MIN_FORCE = 0.1f;

	public global::flash.display.DisplayObject visual;
	public float shakeForceRot;
	public float speedFadeRot = 0.9f;
	float appliedRot;

	public EffectShakeRotateUI() {
	}

	public override void update() {
		base.update();
		cancelShake();
		appliedRot = (MathFlash.random() * 2f - 1f) * shakeForceRot;
		visual.rotation += appliedRot;
		shakeForceRot *= speedFadeRot;
		if (System.Math.Abs(shakeForceRot) < MIN_FORCE) destroyAndRemoveFromActor();
	}

	void cancelShake() {
		if (visual == null) return;
		visual.rotation -= appliedRot;
		appliedRot = 0;
	}

	public override void destroy() {
		cancelShake();
		base.destroy();
	}

	public static EffectShakeRotateUI addToActor(Actor actor, global::flash.display.DisplayObject visual, float forceRot) {
		EffectShakeRotateUI shake = new EffectShakeRotateUI();
		shake.visual = visual;
		shake.shakeForceRot = forceRot;
		actor.addComponent(shake);
		return shake;
	}
}
