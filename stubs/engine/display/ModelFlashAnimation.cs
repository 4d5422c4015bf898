// Stands in for the engine's ModelFlashAnimation: one animation symbol, by id, and the fla it lives in (the empty id is the null animation).
using Assets.Plugins.Eldemex;

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class ModelFlashAnimation : ModelBase {
		public ModelFla modelFla;

		public ModelFlashAnimation(string pId, ModelFla pModelFla = null) : base(pId) {
			modelFla = pModelFla;
		}

		// True for the registry's EMPTY animation (the one that shows nothing).
		public bool isEmpty() {
			return isEquals(ModelFlashAnimationEnum.EMPTY);
		}

		// A new clip of this animation.
		public FlashAnimation createFlashInstance() {
			return AnimationManager.createAnimation(this);
		}
	}
}
