// Stand-in for UnityEngine.Debug (Unity is not here): log lines go to standard output.
using System;

namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogWarning(object message) {
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}

		/// <summary>Logs an error about context (named in the line).</summary>
		public static void LogError(object message, Object context) {
			Console.WriteLine("Error: " + message + " (" + (context == null ? "null" : context.name) + ")");
		}

		/// <summary>Draws a line in the editor's scene view: there is none here, so nothing is drawn.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) {
		}
	}
}
