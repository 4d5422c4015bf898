// Stands in for the engine's SpriteCache: sprites of a fla's sprite collection made ahead of time (none are drawn here, so it counts them).
using System.Collections.Generic;

namespace Assets.Plugins.Eldemex {
	public class SpriteCache {
		static SpriteCache instance;
		Dictionary<string, int> preloaded = new Dictionary<string, int>();

		public static SpriteCache getInstance() {
			if (instance == null) instance = new SpriteCache();
			return instance;
		}

		public void preloadBunch(int count, ModelFla modelFla, int idSpriteInCollection) {
			string key = modelFla.id + "#" + idSpriteInCollection;
			int have;
			preloaded.TryGetValue(key, out have);
			if (count > have) preloaded[key] = count;
		}
	}
}
