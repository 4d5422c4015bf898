// Stand-in for UnityEngine.Time (Unity is not here): game time as the player loop advances it.
namespace UnityEngine {
	public static class Time {
		public static float time { get; private set; }
		public static float deltaTime { get; private set; } = PlayerLoop.FRAME_TIME;
		public static float unscaledDeltaTime { get; private set; } = PlayerLoop.FRAME_TIME;
		public static float timeScale = 1f;
		public static int frameCount { get; private set; }

		internal static void Advance(float seconds) {
			unscaledDeltaTime = seconds;
			deltaTime = seconds * timeScale;
			time += deltaTime;
			frameCount++;
		}
	}
}
