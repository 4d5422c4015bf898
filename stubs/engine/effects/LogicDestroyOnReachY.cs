// Stands in for the engine's LogicDestroyOnReachY: when its actor gets to yToReach (from whichever side it started), calls back and destroys the actor.
namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class LogicDestroyOnReachY : ActorComponent {
		public float yToReach;
		public bool destroyActorOnReach = true;
		public Callback callbackOnReach;
		// +1: coming down to yToReach (y grows), -1: going up to it; set on the first update.
		int side;

		public LogicDestroyOnReachY() {
		}

		public override void update() {
			base.update();
			if (side == 0) side = actor.py <= yToReach ? 1 : -1;
			bool reached = side > 0 ? actor.py >= yToReach : actor.py <= yToReach;
			if (!reached) return;
			Actor owner = actor;
			destroyAndRemoveFromActor();
			if (callbackOnReach != null) callbackOnReach.call();
			if (destroyActorOnReach) owner.destroy();
		}
	}
}
