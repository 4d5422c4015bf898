// Stand-in for UnityEngine.Application, QualitySettings and Cursor (Unity is not here). Quit behaves as in
// the editor's play mode: it is logged and the loop goes on.
namespace UnityEngine {
	public static class Application {
		public static int targetFrameRate = -1;
		public static string streamingAssetsPath = "StreamingAssets";
		public static bool quitRequested { get; private set; }

		public static void Quit() {
			quitRequested = true;
			Debug.Log("Application.Quit (ignored in play mode)");
		}
	}

	public static class QualitySettings {
		public static int vSyncCount;
	}

	public static class Cursor {
		public static bool visible = true;
	}
}
