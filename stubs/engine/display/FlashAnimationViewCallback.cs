// Stands in for the engine's FlashAnimationViewCallback: a callback tied to a frame of an animation.
namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class FlashAnimationViewCallback {
		public Callback callback;
		public int frame;
		// Kept after it fires, to fire again each time the frame comes back.
		public bool repeat;
		// Also fires when the animation is past the frame (a jump or a fast play skipped it), once each time it
		// comes to the frame or past it from before it.
		public bool sameFrameOrGreater;
		public bool firedPast;

		public FlashAnimationViewCallback(Callback pCallback, int pFrame, bool pRepeat) {
			callback = pCallback;
			frame = pFrame;
			repeat = pRepeat;
		}
	}
}
