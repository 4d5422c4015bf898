/// <summary>
/// Moves value toward gotoValue by a fixed step of ease per update, snapping and firing
/// callbackOnReach once when within one step; hasChanged is true on each update that starts away
/// from the target.
/// </summary>
public class TweenNumberComponent : ActorComponent {

	public float ease = 2;

	public float value;
	public float gotoValue;
	public Callback callbackOnReach;

	public bool hasChanged;

	public TweenNumberComponent() {
		this.value = 0;
	}

	/// <summary>
	/// From 0 to 10 with ease 2: 2, 4, 6, then 8 is within 2, so it snaps to 10 on the fourth
	/// update.
	/// </summary>
	public override void update() {
		base.update();
		if (value == gotoValue) {
			hasChanged = false;
			return;
		}
		hasChanged = true;
		if (value > gotoValue - ease) value -= ease;
		else if (value < gotoValue + ease) value += ease;

		if (MathFlash.abs(gotoValue - value) <= ease) {
			value = gotoValue;
			if (this.callbackOnReach != null) {
				this.callbackOnReach.call();
				this.callbackOnReach = null;
			}
		}
	}
	
	public void gotoQuick() {
		this.value = this.gotoValue;
	}

	public bool isReached() {
		return MathFlash.abs(gotoValue - value) <= ease;
	}
	
	public static TweenNumberComponent addToActor(Actor actor) {
		TweenNumberComponent c = new TweenNumberComponent();
		actor.addComponent(c);
		return c;
	}
}
