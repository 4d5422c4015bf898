// Stands in for the engine's CollisionComponent: the base of the actor's hit shapes; a hit records who hit and calls back.
public class CollisionComponent : ActorComponent {
	public Actor hasCollidedWith;
	public Callback callbackOnCollision;

	public CollisionComponent() {
	}

	// A destroyed component takes no more hits (two heroes reaching one pickup in the same frame collect it once).
	public void onHitByTarget(Actor target) {
		if (destroyed) return;
		hasCollidedWith = target;
		if (callbackOnCollision != null) callbackOnCollision.call();
	}
}
