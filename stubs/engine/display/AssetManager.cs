// Stands in for the engine's AssetManager: loads asset bundles and their assets. No bundle is here: each loads empty, and an asset falls back to Resources.
using System.Collections.Generic;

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

		public static UnityEngine.Object LoadAssetFromBundleOrResourceSync(string bundleName, string assetName) {
			// The bundles are empty, so the asset can only come from Resources.
			return UnityEngine.Resources.Load(assetName);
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
