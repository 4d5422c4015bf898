using UnityEngine;

public class CollisionRectangleComponent : CollisionComponent
{
	/// <summary>
	/// This is a shared empty result with the same rules as the circle component's list: do not
	/// push into it.
	/// </summary>
	public static VectorFlash<CollisionInfo> EMPTY_LIST = new VectorFlash<CollisionInfo>();

	public VectorFlash<CollisionCircleComponent> targets;

	public CollisionRectangleComponent()
	{
	}

	public override void update()
	{
		base.update();
	}

	/// <summary>
	/// This hits every circle target inside the rectangle and then notifies this component once per
	/// hit.
	/// </summary>
	public VectorFlash<CollisionInfo> attack(float x, float y, float scaleX, float scaleY, float rot)
	{
		VectorFlash<CollisionInfo> vectorFlash = attackTargets(actor, targets, x, y, scaleX, scaleY, rot);
		for (int i = 0; i < vectorFlash.length; i++)
		{
			CollisionInfo item = vectorFlash[i];
			onHitByTarget(item.collisionComponent.actor);
		}
		return vectorFlash;
	}

	public static CollisionRectangleComponent addToActor(Actor actor)
	{
		CollisionRectangleComponent collisionRectangleComponent = new CollisionRectangleComponent();
		actor.addComponent(collisionRectangleComponent);
		return collisionRectangleComponent;
	}

	public static VectorFlash<CollisionInfo> attackTargets(Actor attacker, VectorFlash<CollisionCircleComponent> targets, float x, float y, float scaleX, float scaleY, float rot)
	{
		VectorFlash<CollisionInfo> vectorFlash = EMPTY_LIST;
		for (int i = 0; i < targets.length; i++)
		{
			CollisionCircleComponent collisionCircleComponent = targets[i];
			if (collisionCircleComponent.actor.destroyed || !collisionCircleComponent.enabled)
			{
				continue;
			}
			CollisionInfo collisionInfo = collisionCircleComponent.isCollidingWithRectangle(x, y, scaleX, scaleY, rot);
			if (!collisionInfo.isNull)
			{
				if (vectorFlash == EMPTY_LIST)
				{
					vectorFlash = new VectorFlash<CollisionInfo>();
				}
				vectorFlash.push(collisionInfo);
				collisionInfo.collisionComponent.onHitByTarget(attacker);
			}
		}
		// The debug outline is drawn only in debug builds, when the HOME key is held or the
		// force-visible flag is set.
		if ((VersionInfo.isDebug && KeyManager.IsKeyDown(Keyboard.HOME)) || (VersionInfo.isDebug && VersionInfo.DEBUG_FORCE_ALL_COLLISIONS_VISIBLE))
		{
			drawRectangle(x, y, scaleX, scaleY, rot);
		}
		return vectorFlash;
	}

	public static void drawRectangle(float x, float y, float scaleX, float scaleY, float rot)
	{
		// y is flipped before converting to world space, as in the circle drawing.
		y *= -1f;
		Rect rect = default(Rect);
		Point coordInWorld = CameraFlash.mainCamera.getCoordInWorld(x + 640f, y + 360f);
		x = coordInWorld.x;
		y = coordInWorld.y;
		rect.xMin = -25f * scaleX + x;
		rect.xMax = 25f * scaleX + x;
		rect.yMin = -25f * scaleY + y;
		rect.yMax = 25f * scaleY + y;
		float num = CameraFlash.mainCamera.px - CameraFlash.mainCamera.actorForTransform.px;
		num *= 2f;
		Vector2 vector = CalcRectCorner(rect.xMin - num, rect.yMin, x, y, rot);
		Vector2 vector2 = CalcRectCorner(rect.xMax - num, rect.yMin, x, y, rot);
		Vector2 vector3 = CalcRectCorner(rect.xMin - num, rect.yMax, x, y, rot);
		Vector2 vector4 = CalcRectCorner(rect.xMax - num, rect.yMax, x, y, rot);
		Debug.DrawLine(vector, vector2, Color.blue, 0f, false);
		Debug.DrawLine(vector, vector3, Color.blue, 0f, false);
		Debug.DrawLine(vector3, vector4, Color.blue, 0f, false);
		Debug.DrawLine(vector2, vector4, Color.blue, 0f, false);
	}

	/// <summary>
	/// This rotates (x,y) about (cx,cy) using the lookup tables, so the angle resolution is half a
	/// degree.
	/// </summary>
	private static Vector2 CalcRectCorner(float x, float y, float cx, float cy, float rot)
	{
		float num = x - cx;
		float num2 = y - cy;
		float num3 = num * MyMath.myCos(rot) - num2 * MyMath.mySin(rot);
		float num4 = num * MyMath.mySin(rot) + num2 * MyMath.myCos(rot);
		return new Vector2(num3 + cx, num4 + cy);
	}
}
