// Stands in for the engine's CollisionComponent: the base of the actor's hit shapes; a hit records who hit and calls back.
public class CollisionComponent : ActorComponent {
	public Actor hasCollidedWith;
	public Callback callbackOnCollision;

	public CollisionComponent() {
	}

	public void onHitByTarget(Actor target) {
		hasCollidedWith = target;
		if (callbackOnCollision != null) callbackOnCollision.call();
	}
}
