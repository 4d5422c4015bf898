// Stands in for the engine's LogicAlphaOnOff: eases a display object's alpha up to 1 (on) or down to 0 (off) by easeSpeed a frame.

public class LogicAlphaOnOff : ActorComponent {
	public global::flash.display.DisplayObject visual;
	public bool isOn = true;
	public float easeSpeed = 0.1f;
	// When true the object is hidden while its alpha is 0.
	public bool autoSetVisible = true;
	public bool autoDestroyOnReach;
	public Callback callbackOnReach;

	public LogicAlphaOnOff(global::flash.display.DisplayObject pVisual) {
		visual = pVisual;
	}

	public override void update() {
		base.update();
		if (visual == null) return;
		float target = isOn ? 1f : 0f;
		if (visual.alpha == target) {
			refreshVisible();
			return;
		}
		if (visual.alpha < target) {
			visual.alpha = System.Math.Min(target, visual.alpha + easeSpeed);
		} else {
			visual.alpha = System.Math.Max(target, visual.alpha - easeSpeed);
		}
		refreshVisible();
		if (visual.alpha == target) onReach();
	}

	public void setOn() {
		isOn = true;
	}

	// Sets the alpha to where it is going at once.
	public void quickGoto() {
		if (visual == null) return;
		visual.alpha = isOn ? 1f : 0f;
		refreshVisible();
	}

	void refreshVisible() {
		if (autoSetVisible) visual.visible = visual.alpha > 0;
	}

	void onReach() {
		if (autoDestroyOnReach) destroyAndRemoveFromActor();
		if (callbackOnReach != null) callbackOnReach.call();
	}
}
