// Stands in for the engine's LogicRotateBasedOnPhysic: turns its actor's view to point along its physic speed.
namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class LogicRotateBasedOnPhysic : ActorComponent {
		public LogicRotateBasedOnPhysic() {
		}

		public override void update() {
			base.update();
			if (actor.physicComponent == null || actor.renderComponent == null || actor.renderComponent.animView == null) return;
			float vx = actor.physicComponent.vx;
			float vy = actor.physicComponent.vy;
			if (vx == 0 && vy == 0) return;
			actor.renderComponent.animView.rotation = (float)(System.Math.Atan2(vy, vx) * 180 / System.Math.PI);
		}
	}
}
