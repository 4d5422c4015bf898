// Stands in for the engine's AssetManager: loads asset bundles and their assets. No bundle is here: each loads empty,
// and an asset comes from Resources, else from a data file that ships with the game (data/BUNDLE/ASSET.json, a
// chart: {"type": class name, "data": what its decode(Hashtable) reads}), else it is a silent sound of SILENT_LENGTH s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Assets.Plugins.Eldemex {
	public static class AssetManager {
		class Request {
			public string bundle;
			public string asset;
			public Callback onEnd;
		}

		static List<Request> pending = new List<Request>();

		// Async: the bundle is in at the next Update, then the callback is called.
		public static void LoadAssetBundle(string bundleName, Callback onEnd) {
			Request r = new Request();
			r.bundle = bundleName;
			r.onEnd = onEnd;
			pending.Add(r);
		}

		// The bundle is not here: it loads empty at once.
		public static void LoadAssetBundleSync(string bundleName) {
		}

		// Async: at the next Update the asset (null when neither the bundle nor Resources has it) goes to the callback.
		public static void LoadAssetFromBundleOrResource(string bundleName, string assetName, Callback<UnityEngine.Object> onEnd) {
			Request r = new Request();
			r.bundle = bundleName;
			r.asset = assetName;
			r.onEnd = onEnd;
			pending.Add(r);
		}

		public const int SILENT_LENGTH = 120;
		public static string dataFolder = Path.Combine(AppContext.BaseDirectory, "data");

		public static UnityEngine.Object LoadAssetFromBundleOrResourceSync(string bundleName, string assetName) {
			UnityEngine.Object o = UnityEngine.Resources.Load(assetName);
			if (o != null) return o;
			o = loadDataAsset(Path.Combine(dataFolder, bundleName, assetName + ".json"), assetName);
			return o ?? UnityEngine.AudioClip.Create(assetName, SILENT_LENGTH * 44100, 2, 44100, false);
		}

		// A data asset shipped as a file ({"type": class name, "data": what its decode(Hashtable) reads}), named name;
		// null when the file is not there.
		public static UnityEngine.Object loadDataAsset(string file, string name) {
			if (!File.Exists(file)) return null;
			Hashtable json = (Hashtable)MiniJSON.Json.Deserialize(File.ReadAllText(file));
			Type type = typeof(AssetManager).Assembly.GetType((string)json["type"]);
			UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(type, new object[type.GetConstructors()[0].GetParameters().Length]);
			type.GetMethod("decode").Invoke(o, new object[] { json["data"] });
			o.name = name;
			return o;
		}

		// Drops the bundle's requests that have not finished yet (an empty bundle holds nothing else).
		public static void UnloadAssetBundle(string bundleName) {
			pending.RemoveAll(r => r.bundle == bundleName);
		}

		public static bool hasRequestPending() {
			return pending.Count > 0;
		}

		// Finishes the requests made before this frame, in the order they were made.
		public static void Update() {
			if (pending.Count == 0) return;
			Request[] list = pending.ToArray();
			pending.Clear();
			for (int i = 0; i < list.Length; i++) {
				Request r = list[i];
				if (r.asset == null) {
					if (r.onEnd != null) r.onEnd.call();
				} else {
					UnityEngine.Object o = LoadAssetFromBundleOrResourceSync(r.bundle, r.asset);
					((Callback<UnityEngine.Object>)r.onEnd)?.callWithParams(o);
				}
			}
		}
	}
}
