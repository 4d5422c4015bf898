// Stand-in for UnityEngine.Random (Unity is not here): one shared pseudo-random sequence, seeded the same at
// each start (so a key file replays the same run) and re-seeded by InitState.
namespace UnityEngine {
	public static class Random {
		private static System.Random generator = new System.Random(1);

		public static void InitState(int seed) {
			generator = new System.Random(seed);
		}

		/// <summary>A float from 0 to 1, both included.</summary>
		public static float value {
			get { return (float)(generator.Next(0, 16777217) / 16777216.0); }
		}

		/// <summary>An int from min included to max excluded (min when max is not above min).</summary>
		public static int Range(int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max) {
			return min + (max - min) * value;
		}
	}
}
