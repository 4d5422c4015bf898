// Stands in for the engine's FlashAnimation: the movie clip built from an animation symbol (blank here, as the art is missing).
using flash.display;

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class FlashAnimation : MovieClip {
		public ModelFlashAnimation modelAnim;

		public FlashAnimation(ModelFlashAnimation pModelAnim) {
			modelAnim = pModelAnim;
			name = pModelAnim.id;
			className = pModelAnim.id;
			isPlaceholder = true;
		}
	}
}
