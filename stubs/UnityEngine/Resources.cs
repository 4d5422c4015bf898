// Stand-in for UnityEngine.Resources and AssetBundle (Unity is not here). The game's Resources folder is
// not here: a GameObject asked for is a blank placeholder named after its path, a sound asked for is a
// silent clip, a data asset (a chart) is read from data/Resources/PATH.json when the game ships one, and any
// other asset is missing (null).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Resources {
		/// <summary>Loads the asset at path: a data file shipped as data/Resources/PATH.json ({"type": class name,
		/// "data": what its decode(Hashtable) reads}), else missing (null).</summary>
		public static Object Load(string path) {
			string file = Path.Combine(Assets.Plugins.Eldemex.AssetManager.dataFolder, "Resources", path + ".json");
			return Assets.Plugins.Eldemex.AssetManager.loadDataAsset(file, path.Substring(path.LastIndexOf('/') + 1));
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
