// Stands in for the engine's MetaCallbackOnClickUI: a UI's registration of a callback for an event (a click, a hover) on one of its display objects.

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class MetaCallbackOnClickUI {
		public global::flash.display.DisplayObject visual;
		public MetaFlashEvent eventType;
		public Callback callback;
		public bool enabled = true;

		public MetaCallbackOnClickUI(global::flash.display.DisplayObject pVisual, MetaFlashEvent pEventType, Callback pCallback) {
			visual = pVisual;
			eventType = pEventType;
			callback = pCallback;
		}

		public void enable(bool b) {
			enabled = b;
		}

		// The event happened: calls back while enabled.
		public void trigger() {
			if (enabled && callback != null) callback.call();
		}
	}
}
