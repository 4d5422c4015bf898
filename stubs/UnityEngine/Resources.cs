// Stand-in for UnityEngine.Resources and AssetBundle (Unity is not here). The game's Resources folder is
// not here: a GameObject asked for is a blank placeholder named after its path, a sound asked for is a
// silent clip, and an asset of no known type is missing (null).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Resources {
		/// <summary>Loads the asset at path; it is missing (null) since no file came with the game.</summary>
		public static Object Load(string path) {
			return null;
		}

		public static T Load<T>(string path) where T : Object {
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (typeof(T) == typeof(GameObject)) {
				GameObject placeholder = new GameObject(name);
				GameObject.all.Remove(placeholder);
				return placeholder as T;
			}
			if (typeof(T) == typeof(AudioClip)) return AudioClip.Create(name, 0, 1, 44100, false) as T;
			return null;
		}

		/// <summary>Every live object of the type, active or not.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.all) if (type.IsInstanceOfType(go)) found.Add(go);
			return found.ToArray();
		}

		/// <summary>Nothing is held in memory for a loaded asset here, so there is nothing to free.</summary>
		public static void UnloadAsset(Object assetToUnload) {
		}

		public static void UnloadUnusedAssets() {
		}
	}

	public class AssetBundle : Object {
	}
}
