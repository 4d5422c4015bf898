// Stands in for the engine's EffectRotate family: moves an actor or a display object around an ellipse (x on a cosine, y on a sine).

// Moves the actor by (cos(rotX) * xDistance, sin(rotY) * yDistance), the angles in degrees turning by speedRotX/Y each frame.
public class EffectRotate : ActorComponent {
	public float xDistance = 10;
	public float yDistance = 10;
	public float rotX;
	public float rotY;
	public float speedRotX = 1;
	public float speedRotY = 1;
	// When true each update first takes back the offset it applied last frame.
	public bool autoCancelPreviousChanges = true;
	protected float xApplied;
	protected float yApplied;

	public EffectRotate() {
	}

	public override void update() {
		base.update();
		if (autoCancelPreviousChanges) cancelPreviousChanges();
		rotX += speedRotX;
		rotY += speedRotY;
		xApplied = (float)System.Math.Cos(rotX * System.Math.PI / 180) * xDistance;
		yApplied = (float)System.Math.Sin(rotY * System.Math.PI / 180) * yDistance;
		applyChanges();
	}

	public virtual void applyChanges() {
		actor.px += xApplied;
		actor.py += yApplied;
	}

	public virtual void cancelPreviousChanges() {
		actor.px -= xApplied;
		actor.py -= yApplied;
	}

	// Takes back the last offset and forgets it.
	public void resetChanges() {
		cancelPreviousChanges();
		xApplied = 0;
		yApplied = 0;
	}

	public override void destroy() {
		if (autoCancelPreviousChanges && actor != null) resetChanges();
		base.destroy();
	}

	public static EffectRotate addToActor(Actor actor) {
		EffectRotate effect = new EffectRotate();
		actor.addComponent(effect);
		return effect;
	}

	public static EffectRotate addToActorAdvanced(Actor actor, float xDistance, float yDistance, float speedRotX = 1, float speedRotY = 1) {
		EffectRotate effect = new EffectRotate();
		effect.xDistance = xDistance;
		effect.yDistance = yDistance;
		effect.speedRotX = speedRotX;
		effect.speedRotY = speedRotY;
		actor.addComponent(effect);
		return effect;
	}
}

// The same ellipse on a display object's x/y; slowDownToDestroy eases the speeds down by speedEaseOfDestroy and then removes it.
public class EffectRotateUI : ActorComponent {
	// Below this speed a slowing effect is over.
	const float MIN_SPEED = 0.01f;

	public global::flash.display.DisplayObject visual;
	public float xDistance = 10;
	public float yDistance = 10;
	public float rotX;
	public float rotY;
	public float speedRotX = 1;
	public float speedRotY = 1;
	public float speedEaseOfDestroy = 0.95f;
	// The x movement of the last update.
	public float vxApplied;
	float xApplied;
	float yApplied;
	bool slowingDown;

	public EffectRotateUI() {
	}

	public override void update() {
		base.update();
		if (visual == null) return;
		if (slowingDown) {
			speedRotX *= speedEaseOfDestroy;
			speedRotY *= speedEaseOfDestroy;
		}
		rotX += speedRotX;
		rotY += speedRotY;
		float newX = (float)System.Math.Cos(rotX * System.Math.PI / 180) * xDistance;
		float newY = (float)System.Math.Sin(rotY * System.Math.PI / 180) * yDistance;
		vxApplied = newX - xApplied;
		visual.x += newX - xApplied;
		visual.y += newY - yApplied;
		xApplied = newX;
		yApplied = newY;
		if (slowingDown && System.Math.Abs(speedRotX) < MIN_SPEED && System.Math.Abs(speedRotY) < MIN_SPEED) destroyAndRemoveFromActor();
	}

	public void slowDownToDestroy() {
		slowingDown = true;
	}

	// Picks random start angles.
	public void SetRandomRot() {
		rotX = MathFlash.random() * 360;
		rotY = MathFlash.random() * 360;
	}

	public override void destroy() {
		if (visual != null) {
			visual.x -= xApplied;
			visual.y -= yApplied;
		}
		xApplied = 0;
		yApplied = 0;
		base.destroy();
	}

	public static EffectRotateUI addToActorAdvanced(Actor actor, global::flash.display.DisplayObject visual, float xDistance, float yDistance, float speedRotX = 1, float speedRotY = 1) {
		EffectRotateUI effect = new EffectRotateUI();
		effect.init(actor, visual, xDistance, yDistance, speedRotX, speedRotY);
		return effect;
	}

	protected void init(Actor actor, global::flash.display.DisplayObject pVisual, float pXDistance, float pYDistance, float pSpeedRotX, float pSpeedRotY) {
		visual = pVisual;
		xDistance = pXDistance;
		yDistance = pYDistance;
		speedRotX = pSpeedRotX;
		speedRotY = pSpeedRotY;
		actor.addComponent(this);
	}
}

// The same ellipse on a movie clip.
public class EffectRotateMC : EffectRotateUI {
	public EffectRotateMC() {
	}

	public static EffectRotateMC addToActorAdvanced(Actor actor, float xDistance, float yDistance, float speedRotX, float speedRotY, global::flash.display.MovieClip mc) {
		EffectRotateMC effect = new EffectRotateMC();
		effect.init(actor, mc, xDistance, yDistance, speedRotX, speedRotY);
		return effect;
	}
}
