// Stands in for the engine's loaded-fla data: MetaFlaGroup (the flas by model), MetaFla (one fla's load state) and ModelFlaAsset (its symbols).
using System.Collections.Generic;
using Assets.Plugins.Eldemex;

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class MetaFlaGroup {
		Dictionary<ModelFla, MetaFla> flas = new Dictionary<ModelFla, MetaFla>();

		public MetaFla getMetaFlaFromModel(ModelFla modelFla) {
			MetaFla m;
			if (!flas.TryGetValue(modelFla, out m)) {
				m = new MetaFla(modelFla);
				flas[modelFla] = m;
			}
			return m;
		}

		public void unloadFla(ModelFla modelFla) {
			MetaFla m;
			if (flas.TryGetValue(modelFla, out m)) {
				m.loaded = false;
				m.loading = false;
			}
		}
	}

	public class MetaFla {
		public ModelFla modelFla;
		public ModelFlaAsset modelFlaAsset = new ModelFlaAsset();
		public bool loaded;
		List<Callback> waiting = new List<Callback>();
		public bool loading;

		public MetaFla(ModelFla pModelFla) {
			modelFla = pModelFla;
		}

		public bool isAllAssetsLoaded() {
			return loaded;
		}

		// Loads the fla's bundle (a missing one loads empty) and calls back when it is in: always at a later update, even
		// when it is in already (callers keep their request after starting it).
		public void preloadAll(Callback onEnd) {
			if (onEnd != null) waiting.Add(onEnd);
			if (loading) return;
			loading = true;
			AssetManager.LoadAssetBundle(modelFla.getAssetBundlePath(), new Callback(onBundleLoaded));
		}

		void onBundleLoaded() {
			loading = false;
			loaded = true;
			Callback[] list = waiting.ToArray();
			waiting.Clear();
			for (int i = 0; i < list.Length; i++) list[i].call();
		}

		// The given callback (the one passed to preloadAll) is no longer called when the load ends.
		public void cancelPreload(Callback onEnd) {
			waiting.Remove(onEnd);
		}
	}

	// The symbols of a fla: none are here, so every id gives a blank movie clip's data.
	public class ModelFlaAsset {
		public MetaDisplayObject getMetaDisplayObject(string id) {
			return new MetaMovieClip();
		}
	}

	public class MetaDisplayObject {
		public ShapeObjectInfo shapeObjectInfo;

		public bool isShape() {
			return shapeObjectInfo != null;
		}
	}

	public class MetaMovieClip : MetaDisplayObject {
		public List<MetaDisplayObject> children = new List<MetaDisplayObject>();

		// Depth first, the first child that is a shape; null when there is none.
		public MetaDisplayObject findFirstShapeObjectRecur() {
			for (int i = 0; i < children.Count; i++) {
				MetaDisplayObject c = children[i];
				if (c.isShape()) return c;
				MetaMovieClip mc = c as MetaMovieClip;
				if (mc != null) {
					MetaDisplayObject found = mc.findFirstShapeObjectRecur();
					if (found != null) return found;
				}
			}
			return null;
		}
	}

	public class ShapeObjectInfo {
		public int idInSpriteCollection = -1;
	}
}
