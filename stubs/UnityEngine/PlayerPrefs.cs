// Stand-in for UnityEngine.PlayerPrefs (Unity is not here): small settings kept in a text file on this
// machine, one "key=value" a line, written at each change.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class PlayerPrefs {
		/// <summary>The file the settings are kept in (tests may point it elsewhere before first use).</summary>
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-standin", "playerprefs.txt");
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							int eq = line.IndexOf('=');
							if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
						}
					}
				}
				return values;
			}
		}

		/// <summary>The int kept under key, or 0 when there is none.</summary>
		public static int GetInt(string key) {
			int v;
			return Values.TryGetValue(key, out string s) && int.TryParse(s, out v) ? v : 0;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value.ToString();
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(path, lines);
		}
	}
}
