// Stands in for the engine's AnimationManager: makes the clip of an animation symbol, with a cache of clips made ahead of time.
using System.Collections.Generic;

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public static class AnimationManager {
		public static AnimationFactoryCache factoryCache = new AnimationFactoryCache();

		public static FlashAnimation createAnimation(ModelFlashAnimation modelAnim) {
			return factoryCache.take(modelAnim);
		}

		public static void destroy(FlashAnimation anim) {
			if (anim == null) return;
			if (anim.parent != null) anim.parent.removeChild(anim);
		}

		public static void preloadAnimationBunch(ModelFlashAnimation modelAnim, int count) {
			factoryCache.preload(modelAnim, count);
		}
	}

	// Clips made ahead of time, by animation id; a clip is taken out when used.
	public class AnimationFactoryCache {
		Dictionary<string, Stack<FlashAnimation>> cache = new Dictionary<string, Stack<FlashAnimation>>();

		public FlashAnimation take(ModelFlashAnimation modelAnim) {
			Stack<FlashAnimation> s;
			if (cache.TryGetValue(modelAnim.id, out s) && s.Count > 0) return s.Pop();
			return new FlashAnimation(modelAnim);
		}

		public void preload(ModelFlashAnimation modelAnim, int count) {
			Stack<FlashAnimation> s;
			if (!cache.TryGetValue(modelAnim.id, out s)) {
				s = new Stack<FlashAnimation>();
				cache[modelAnim.id] = s;
			}
			while (s.Count < count) s.Push(new FlashAnimation(modelAnim));
		}

		// The clips made ahead hold texts in the old language: they are dropped.
		public void reportLangChanged() {
			cache.Clear();
		}

		public void ClearCache() {
			cache.Clear();
		}
	}
}
