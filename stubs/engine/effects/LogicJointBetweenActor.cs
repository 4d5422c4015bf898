// Stands in for the engine's LogicJointBetweenActor: a rope of length dist from one actor to another; the second is pulled back when it gets farther.
namespace Assets.src.com.galdetra.effect {
	public class LogicJointBetweenActor : ActorComponent {
		public Actor actor1;
		public Actor actor2;
		public float dist;
		// Angle in degrees from the first actor to the second.
		public float rotationBetweenPoint;

		public LogicJointBetweenActor() {
		}

		public override void update() {
			base.update();
			float dx = actor2.px - actor1.px;
			float dy = actor2.py - actor1.py;
			float d = (float)System.Math.Sqrt(dx * dx + dy * dy);
			if (d > dist && d > 0) {
				actor2.px = actor1.px + dx / d * dist;
				actor2.py = actor1.py + dy / d * dist;
			}
			rotationBetweenPoint = (float)(System.Math.Atan2(dy, dx) * 180 / System.Math.PI);
		}

		public static LogicJointBetweenActor create(Actor actor1, Actor actor2, float dist) {
			LogicJointBetweenActor joint = new LogicJointBetweenActor();
			joint.actor1 = actor1;
			joint.actor2 = actor2;
			joint.dist = dist;
			return joint;
		}
	}
}
