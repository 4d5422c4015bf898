// Stands in for the engine's PhysicComponent: moves the actor by its velocity each update, the velocity changed by gravity and push-backs.
namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class PhysicComponent : ActorComponent {
		public float vx;
		public float vy;
		public float gravX;
		public float gravY;
		// True: the motion follows the game speed (slow motion, pause).
		public bool respectGameSpeed = true;
		// A push that is added to the motion and shrinks to nothing over the frames given.
		public float pushBackX;
		public float pushBackY;
		int pushBackFrames;
		int pushBackLeft;

		public PhysicComponent() {
		}

		public virtual float getSpeed() {
			return respectGameSpeed ? GameSpeed.getSpeed() : 1f;
		}

		public override void update() {
			base.update();
			float s = getSpeed();
			vx += gravX * s;
			vy += gravY * s;
			actor.px += vx * s;
			actor.py += vy * s;
			if (pushBackLeft > 0) {
				float part = (float)pushBackLeft / pushBackFrames;
				actor.px += pushBackX * part * s;
				actor.py += pushBackY * part * s;
				pushBackLeft--;
				if (pushBackLeft == 0) {
					pushBackX = 0;
					pushBackY = 0;
				}
			}
		}

		public void PushBack(float x, float y, int frames) {
			pushBackX = x;
			pushBackY = y;
			pushBackFrames = frames < 1 ? 1 : frames;
			pushBackLeft = pushBackFrames;
		}

		public void stopMovement() {
			vx = 0;
			vy = 0;
		}

		public bool isMoving() {
			return vx != 0 || vy != 0;
		}

		public float getVelocitySpeed() {
			return (float)System.Math.Sqrt(vx * vx + vy * vy);
		}

		// The direction of the velocity, in degrees.
		public float getRotation() {
			return (float)(System.Math.Atan2(vy, vx) * 180.0 / System.Math.PI);
		}

		protected virtual void Pool() {
		}

		public override void destroy() {
			base.destroy();
			Pool();
		}

		// Adds a physic component; it becomes the actor's physicComponent unless it has a live one.
		public static PhysicComponent addToActor(Actor actor) {
			PhysicComponent p = new PhysicComponent();
			actor.addComponent(p);
			if (actor.physicComponent == null || actor.physicComponent.destroyed) actor.physicComponent = p;
			return p;
		}
	}
}
