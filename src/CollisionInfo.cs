/// <summary>
/// Result of one collision test: the hit component and the circles touched; NULL_COLLISION, with
/// isNull true, stands for no hit.
/// </summary>
public class CollisionInfo
{
	public CollisionComponent collisionComponent;

	public bool isNull;

	public static CollisionInfo NULL_COLLISION = new CollisionInfo(null);

	public VectorFlash<Circle> collidedWith = new VectorFlash<Circle>();

	public CollisionInfo(CollisionComponent pActorComponent)
	{
		collisionComponent = pActorComponent;
		isNull = pActorComponent == null;
	}
}
