// Stands in for the engine's LogicRotateUI: spins a display object by rotateSpeed degrees a frame; slowDownToDestroy lets it wind down, then removes it.

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class LogicRotateUI : ActorComponent {
		// Below this speed a winding-down spin is over.
		const float MIN_SPEED = 0.01f;

		public global::flash.display.DisplayObject visual;
		public float rotateSpeed = 1;
		// The speed is divided by this each frame while winding down.
		public float rotateSpeedEaseOfDestroy = 1.05f;
		bool slowingDown;

		public LogicRotateUI(global::flash.display.DisplayObject pVisual) {
			visual = pVisual;
		}

		public override void update() {
			base.update();
			if (slowingDown) rotateSpeed /= rotateSpeedEaseOfDestroy;
			if (visual != null) visual.rotation += rotateSpeed;
			if (slowingDown && System.Math.Abs(rotateSpeed) < MIN_SPEED) destroyAndRemoveFromActor();
		}

		public void slowDownToDestroy() {
			slowingDown = true;
		}

		public static LogicRotateUI addToActor(Actor actor, global::flash.display.DisplayObject visual) {
			LogicRotateUI logic = new LogicRotateUI(visual);
			actor.addComponent(logic);
			return logic;
		}
	}
}
