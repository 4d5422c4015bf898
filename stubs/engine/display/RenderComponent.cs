// Stands in for the engine's RenderComponent: the actor's component that shows an animation at the actor's position and plays it each update.
using flash.display;

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class RenderComponent : ActorComponent {
		public FlashAnimationView animView;
		public float xVisualOffset;
		public float yVisualOffset;

		public RenderComponent(DisplayObjectContainer parentVisual) {
			animView = new FlashAnimationView(parentVisual);
		}

		public virtual void setAnim(ModelFlashAnimation modelAnim) {
			animView.setAnim(modelAnim);
			placeView();
		}

		// Shows the animation from its first frame even when it is the one already shown.
		public void setAnimFromBeginning(ModelFlashAnimation modelAnim) {
			setAnim(modelAnim);
			animView.gotoAndPlay(1);
		}

		// Plays first once, then shows next.
		public void setAnimToAnim(ModelFlashAnimation first, ModelFlashAnimation next) {
			setAnimFromBeginning(first);
			animView.addEndCallback(new Callback<ModelFlashAnimation>(setAnim, next));
		}

		public bool isPlayingAnim(ModelFlashAnimation modelAnim) {
			return animView.hasAnim() && animView.modelAnim.isEquals(modelAnim);
		}

		void placeView() {
			if (actor == null) return;
			animView.x = actor.px + xVisualOffset;
			animView.y = actor.py + yVisualOffset;
		}

		public override void start() {
			base.start();
			placeView();
			animView.refresh();
		}

		public override void update() {
			base.update();
			placeView();
			animView.update();
		}

		public override void refresh() {
			base.refresh();
			placeView();
			animView.refresh();
		}

		// The actor's position on the screen, through the camera.
		public float getXRelativeToScreen() {
			if (CameraFlash.mainCamera == null) return animView.x;
			return CameraFlash.mainCamera.getWorldCoordInScreenOutPut(new Point(animView.x, animView.y)).x;
		}

		public float getYRelativeToScreen() {
			if (CameraFlash.mainCamera == null) return animView.y;
			return CameraFlash.mainCamera.getWorldCoordInScreenOutPut(new Point(animView.x, animView.y)).y;
		}

		public override void destroy() {
			base.destroy();
			animView.destroy();
			Pool();
		}

		// Hands the destroyed component back to its pool: the subclasses that have one.
		protected virtual void Pool() {
		}

		// Adds a render component showing modelAnim in parentVisual; it becomes the actor's renderComponent unless it has a live one.
		public static RenderComponent addToActor(Actor actor, DisplayObjectContainer parentVisual, ModelFlashAnimation modelAnim) {
			RenderComponent r = new RenderComponent(parentVisual);
			actor.addComponent(r);
			r.setAnim(modelAnim);
			if (actor.renderComponent == null || actor.renderComponent.destroyed) actor.renderComponent = r;
			return r;
		}

		// The animation plays once; at its end the component is destroyed and removed.
		public static RenderComponent addToActorAndRemoveOnEnd(Actor actor, DisplayObjectContainer parentVisual, ModelFlashAnimation modelAnim) {
			RenderComponent r = addToActor(actor, parentVisual, modelAnim);
			r.animView.isLooping = false;
			r.animView.addEndCallback(new Callback(r.destroyAndRemoveFromActor));
			return r;
		}
	}
}
