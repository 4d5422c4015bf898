// Stands in for the engine's EffectSquash family: squashes and stretches an actor's view (or a display object) for a few turns, then restores its scale.

// scaleX = base * (1 + sin(rot) * xScaleMax), scaleY = base * (1 - sin(rot) * yScaleMax); rot turns speedRot degrees a frame, numRevolution times round.
public class EffectSquash : ActorComponent {
	public float xScaleMax = 0.3f;
	public float yScaleMax = 0.3f;
	public float rot;
	public float speedRot = 30;
	public int numRevolution = 1;
	protected float baseScaleX = 1;
	protected float baseScaleY = 1;
	float rotDone;

	public EffectSquash() {
	}

	public override void start() {
		base.start();
		baseScaleX = getScaleX();
		baseScaleY = getScaleY();
	}

	public override void update() {
		base.update();
		rot += speedRot;
		rotDone += System.Math.Abs(speedRot);
		if (rotDone >= numRevolution * 360f) {
			setScale(baseScaleX, baseScaleY);
			destroyAndRemoveFromActor();
			return;
		}
		float sin = (float)System.Math.Sin(rot * System.Math.PI / 180);
		setScale(baseScaleX * (1 + sin * xScaleMax), baseScaleY * (1 - sin * yScaleMax));
	}

	protected virtual float getScaleX() {
		if (actor == null || actor.renderComponent == null || actor.renderComponent.animView == null) return 1;
		return actor.renderComponent.animView.scaleX;
	}

	protected virtual float getScaleY() {
		if (actor == null || actor.renderComponent == null || actor.renderComponent.animView == null) return 1;
		return actor.renderComponent.animView.scaleY;
	}

	protected virtual void setScale(float sx, float sy) {
		if (actor == null || actor.renderComponent == null || actor.renderComponent.animView == null) return;
		actor.renderComponent.animView.scaleX = sx;
		actor.renderComponent.animView.scaleY = sy;
	}

	public static EffectSquash addToActor(Actor actor) {
		EffectSquash effect = new EffectSquash();
		actor.addComponent(effect);
		return effect;
	}
}

// The same squash on one display object.
public class EffectSquashUI : EffectSquash {
	public global::flash.display.DisplayObject visual;

	public EffectSquashUI() {
	}

	protected override float getScaleX() {
		return visual == null ? 1 : visual.scaleX;
	}

	protected override float getScaleY() {
		return visual == null ? 1 : visual.scaleY;
	}

	protected override void setScale(float sx, float sy) {
		if (visual == null) return;
		visual.scaleX = sx;
		visual.scaleY = sy;
	}

	public static EffectSquashUI addToActorWithSpecificDisplayObj(Actor actor, global::flash.display.DisplayObject visual) {
		EffectSquashUI effect = new EffectSquashUI();
		effect.visual = visual;
		actor.addComponent(effect);
		return effect;
	}

	// Squashes each child of the clip.
	public static void squashAllChild(Actor actor, global::flash.display.MovieClip mc) {
		for (int i = 0; i < mc.numChildren; i++) {
			addToActorWithSpecificDisplayObj(actor, mc.getChildAt(i));
		}
	}
}
