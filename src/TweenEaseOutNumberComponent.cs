/// <summary>
/// Eases value toward gotoValue by the fraction ease of the remaining gap each update, snapping and
/// firing callbackOnReach once when within thresholdCallback. From 0 to 1 with the defaults, the
/// gap shrinks by 0.99 per update and snaps after 459 updates.
/// </summary>
public class TweenEaseOutNumberComponent : ActorComponent {

	public float value;
	public float gotoValue;
	public float ease = 0.01f;
	public float thresholdCallback = 0.01f;
	public Callback callbackOnReach;

	public TweenEaseOutNumberComponent() {
		this.value = 0;
	}

	public override void update() {
		base.update();

		this.value += (gotoValue - value) * ease;

		if (MathFlash.abs(gotoValue - value) <= thresholdCallback) {
			this.value = gotoValue;
			if (this.callbackOnReach != null) {
				this.callbackOnReach.call();
				this.callbackOnReach = null;
			}
		}
	}

	public void quickGoto() {
		this.value = this.gotoValue;
	}

	public static TweenEaseOutNumberComponent addToActor(Actor actor) {
		TweenEaseOutNumberComponent c = new TweenEaseOutNumberComponent();
		actor.addComponent(c);
		return c;
	}
}
