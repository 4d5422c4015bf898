// Stands in for the engine's EffectKickBack family: pushes an actor or a display object away, then eases it back.

// Offsets the actor by the kick, then shrinks the offset by kickbackEase each frame until it is gone.
public class EffectKickBack : ActorComponent {
	// Below this offset the kick is over.
	const float MIN_OFFSET = 0.1f;

	public float kickbackForceX;
	public float kickbackForceY;
	public Point kickbackEase = new Point(0.8f, 0.8f);
	public float kickbackAppliedX;
	public float kickbackAppliedY;

	public EffectKickBack() {
	}

	public override void start() {
		if (started) return;
		base.start();
		apply();
	}

	public override void update() {
		base.update();
		kickbackForceX *= kickbackEase.x;
		kickbackForceY *= kickbackEase.y;
		apply();
		if (System.Math.Abs(kickbackForceX) < MIN_OFFSET && System.Math.Abs(kickbackForceY) < MIN_OFFSET) destroyAndRemoveFromActor();
	}

	void apply() {
		actor.px += kickbackForceX - kickbackAppliedX;
		actor.py += kickbackForceY - kickbackAppliedY;
		kickbackAppliedX = kickbackForceX;
		kickbackAppliedY = kickbackForceY;
	}

	public override void destroy() {
		if (actor != null) {
			actor.px -= kickbackAppliedX;
			actor.py -= kickbackAppliedY;
		}
		kickbackAppliedX = 0;
		kickbackAppliedY = 0;
		base.destroy();
	}

	public static EffectKickBack addToActor(Actor actor, float x, float y) {
		EffectKickBack kick = new EffectKickBack();
		kick.kickbackForceX = x;
		kick.kickbackForceY = y;
		actor.addComponent(kick);
		return kick;
	}
}

// Offsets the actor by the kick, then springs it back: the offset overshoots and settles, stiffer for a lower elasticity.
public class EffectKickBackElastic : ActorComponent {
	// Below this offset and speed the spring is at rest.
	const float MIN_OFFSET = 0.1f;
	// Share of the spring's speed kept each frame.
	const float DAMPING = 0.8f;

	public float kickbackForceX;
	public float kickbackForceY;
	public float elasticity;
	public float kickbackAppliedX;
	public float kickbackAppliedY;
	float vx;
	float vy;

	public EffectKickBackElastic() {
	}

	public override void start() {
		if (started) return;
		base.start();
		apply();
	}

	public override void update() {
		base.update();
		float div = elasticity < 1 ? 1 : elasticity;
		vx = (vx - kickbackForceX / div) * DAMPING;
		vy = (vy - kickbackForceY / div) * DAMPING;
		kickbackForceX += vx;
		kickbackForceY += vy;
		apply();
		if (System.Math.Abs(kickbackForceX) < MIN_OFFSET && System.Math.Abs(kickbackForceY) < MIN_OFFSET && System.Math.Abs(vx) < MIN_OFFSET && System.Math.Abs(vy) < MIN_OFFSET) destroyAndRemoveFromActor();
	}

	void apply() {
		actor.px += kickbackForceX - kickbackAppliedX;
		actor.py += kickbackForceY - kickbackAppliedY;
		kickbackAppliedX = kickbackForceX;
		kickbackAppliedY = kickbackForceY;
	}

	public override void destroy() {
		if (actor != null) {
			actor.px -= kickbackAppliedX;
			actor.py -= kickbackAppliedY;
		}
		kickbackAppliedX = 0;
		kickbackAppliedY = 0;
		base.destroy();
	}

	public static EffectKickBackElastic addToActor(Actor actor, float x, float y, float elasticity) {
		EffectKickBackElastic kick = new EffectKickBackElastic();
		kick.kickbackForceX = x;
		kick.kickbackForceY = y;
		kick.elasticity = elasticity;
		actor.addComponent(kick);
		return kick;
	}
}

// Offsets the display object by the kick, then shrinks the offset by kickbackEase each frame until it is gone.
public class EffectKickBackUI : ActorComponent {
	// Below this offset the kick is over.
	const float MIN_OFFSET = 0.1f;

	public global::flash.display.DisplayObject visual;
	public float kickbackForceX;
	public float kickbackForceY;
	public Point kickbackEase = new Point(0.8f, 0.8f);
	float appliedX;
	float appliedY;

	public EffectKickBackUI() {
	}

	public override void start() {
		if (started) return;
		base.start();
		apply();
	}

	public override void update() {
		base.update();
		kickbackForceX *= kickbackEase.x;
		kickbackForceY *= kickbackEase.y;
		apply();
		if (System.Math.Abs(kickbackForceX) < MIN_OFFSET && System.Math.Abs(kickbackForceY) < MIN_OFFSET) destroyAndRemoveFromActor();
	}

	void apply() {
		if (visual == null) return;
		visual.x += kickbackForceX - appliedX;
		visual.y += kickbackForceY - appliedY;
		appliedX = kickbackForceX;
		appliedY = kickbackForceY;
	}

	public override void destroy() {
		if (visual != null) {
			visual.x -= appliedX;
			visual.y -= appliedY;
		}
		appliedX = 0;
		appliedY = 0;
		base.destroy();
	}

	public static EffectKickBackUI addToActor(Actor actor, global::flash.display.DisplayObject visual, float x, float y = 0) {
		EffectKickBackUI kick = new EffectKickBackUI();
		kick.visual = visual;
		kick.kickbackForceX = x;
		kick.kickbackForceY = y;
		actor.addComponent(kick);
		return kick;
	}
}
