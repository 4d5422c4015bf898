// Stands in for the engine's EffectObject: a full-screen effect layer (the blur behind the pause and popup screens); nothing is drawn here.

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class EffectObject : global::flash.display.DisplayObject {
		public EffectObject() {
			name = "effectObject";
		}

		// Frees the effect: the stand-in holds nothing but its place in the display list.
		public void Destroy() {
			if (parent != null) parent.removeChild(this);
		}
	}
}
