// Stand-in for UnityEngine.Screen, Resolution and Display (Unity is not here): one virtual monitor with a
// few display modes; nothing is shown, but the chosen size, mode and fullscreen flag are kept.
namespace UnityEngine {
	public struct Resolution {
		public int width;
		public int height;
		public int refreshRate;

		public Resolution(int width, int height, int refreshRate) {
			this.width = width;
			this.height = height;
			this.refreshRate = refreshRate;
		}

		public override string ToString() {
			return width + " x " + height + " @ " + refreshRate + "Hz";
		}
	}

	public static class Screen {
		/// <summary>The virtual monitor's modes, smallest first (the last is the best).</summary>
		private static readonly Resolution[] modes = {
			new Resolution(1280, 720, 60), new Resolution(1600, 900, 60), new Resolution(1920, 1080, 60)
		};

		public static Resolution currentResolution { get; private set; } = modes[modes.Length - 1];
		public static bool fullScreen = true;

		public static int width {
			get { return currentResolution.width; }
		}

		public static int height {
			get { return currentResolution.height; }
		}

		public static Resolution[] resolutions {
			get { return (Resolution[])modes.Clone(); }
		}

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) {
			currentResolution = new Resolution(width, height, preferredRefreshRate);
			fullScreen = fullscreen;
		}
	}

	public class Display {
		/// <summary>The monitors connected: this machine has one (virtual) monitor.</summary>
		public static Display[] displays = { new Display() };
	}
}
