// Stands in for the engine's EffectScaleBackTo1: sets a scale on an actor's view (or one display object) and eases it back to scaleGoto (1).

public class EffectScaleBackTo1 : ActorComponent {
	// Closer than this to the goal the scale is there.
	const float CLOSE_ENOUGH = 0.001f;

	public global::flash.display.DisplayObject specificMc;
	public float scaleX = 1;
	public float scaleY = 1;
	public float scaleGotoX = 1;
	public float scaleGotoY = 1;
	public float ease = 0.1f;
	public bool destroyActorOnEnd;

	public EffectScaleBackTo1() {
	}

	public override void start() {
		base.start();
		applyScale();
	}

	public override void update() {
		base.update();
		scaleX += (scaleGotoX - scaleX) * ease;
		scaleY += (scaleGotoY - scaleY) * ease;
		bool reached = System.Math.Abs(scaleGotoX - scaleX) < CLOSE_ENOUGH && System.Math.Abs(scaleGotoY - scaleY) < CLOSE_ENOUGH;
		if (reached) {
			scaleX = scaleGotoX;
			scaleY = scaleGotoY;
		}
		applyScale();
		if (!reached) return;
		Actor owner = actor;
		destroyAndRemoveFromActor();
		if (destroyActorOnEnd && owner != null) owner.destroy();
	}

	void applyScale() {
		if (specificMc != null) {
			specificMc.scaleX = scaleX;
			specificMc.scaleY = scaleY;
		} else if (actor != null && actor.renderComponent != null && actor.renderComponent.animView != null) {
			actor.renderComponent.animView.scaleX = scaleX;
			actor.renderComponent.animView.scaleY = scaleY;
		}
	}

	// A null scale keeps the one the view has now.
	public static EffectScaleBackTo1 addToActor(Actor actor, float? pScaleX, float? pScaleY) {
		EffectScaleBackTo1 effect = new EffectScaleBackTo1();
		if (actor.renderComponent != null && actor.renderComponent.animView != null) {
			effect.scaleX = actor.renderComponent.animView.scaleX;
			effect.scaleY = actor.renderComponent.animView.scaleY;
		}
		if (pScaleX.HasValue) effect.scaleX = pScaleX.Value;
		if (pScaleY.HasValue) effect.scaleY = pScaleY.Value;
		actor.addComponent(effect);
		return effect;
	}

	public static EffectScaleBackTo1 addToActorWithSpecificMc(Actor actor, global::flash.display.DisplayObject mc, float pScaleX, float pScaleY) {
		EffectScaleBackTo1 effect = new EffectScaleBackTo1();
		effect.specificMc = mc;
		effect.scaleX = pScaleX;
		effect.scaleY = pScaleY;
		actor.addComponent(effect);
		return effect;
	}
}
