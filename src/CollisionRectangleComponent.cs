/*
 * Rectangle attacks against circle colliders: attack tests a box of 50 × scale per side, centred
 * on a point and rotated in degrees, against a target list through
 * CollisionCircleComponent.isCollidingWithRectangle. Hits notify each target with the attacker,
 * then this component with each target's actor. It is not pooled and has no timed update, so its
 * owner must call attack.
 */
using UnityEngine;

public class CollisionRectangleComponent : CollisionComponent
{
	public static VectorFlash<CollisionInfo> EMPTY_LIST = new VectorFlash<CollisionInfo>();

	/// <summary>
	/// Must be non-null before attack, since attackTargets reads its length.
	/// </summary>
	public VectorFlash<CollisionCircleComponent> targets;

	public CollisionRectangleComponent()
	{
	}

	public override void update()
	{
		base.update();
	}

	public VectorFlash<CollisionInfo> attack(float x, float y, float scaleX, float scaleY, float rot)
	{
		VectorFlash<CollisionInfo> hits = attackTargets(actor, targets, x, y, scaleX, scaleY, rot);
		for (int i = 0; i < hits.length; i++)
		{
			CollisionInfo item = hits[i];
			onHitByTarget(item.collisionComponent.actor);
		}
		return hits;
	}

	public static CollisionRectangleComponent addToActor(Actor actor)
	{
		CollisionRectangleComponent collisionRectangleComponent = new CollisionRectangleComponent();
		actor.addComponent(collisionRectangleComponent);
		return collisionRectangleComponent;
	}

	public static VectorFlash<CollisionInfo> attackTargets(Actor attacker, VectorFlash<CollisionCircleComponent> targets, float x, float y, float scaleX, float scaleY, float rot)
	{
		// Sentinel for no hits, compared by reference; callers must not push into it.
		VectorFlash<CollisionInfo> hits = EMPTY_LIST;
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
				if (hits == EMPTY_LIST)
				{
					hits = new VectorFlash<CollisionInfo>();
				}
				hits.push(collisionInfo);
				collisionInfo.collisionComponent.onHitByTarget(attacker);
			}
		}
		if ((VersionInfo.isDebug && KeyManager.IsKeyDown(Keyboard.HOME)) || (VersionInfo.isDebug && VersionInfo.DEBUG_FORCE_ALL_COLLISIONS_VISIBLE))
		{
			drawRectangle(x, y, scaleX, scaleY, rot);
		}
		return hits;
	}

	public static void drawRectangle(float x, float y, float scaleX, float scaleY, float rot)
	{
		// y is negated, so the drawn box and its rotation use flipped y compared with the hit
		// test.
		y *= -1f;
		Rect rect = default(Rect);
		Point coordInWorld = CameraFlash.mainCamera.getCoordInWorld(x + 640f, y + 360f);
		x = coordInWorld.x;
		y = coordInWorld.y;
		rect.xMin = -25f * scaleX + x;
		rect.xMax = 25f * scaleX + x;
		rect.yMin = -25f * scaleY + y;
		rect.yMax = 25f * scaleY + y;
		float camOffsetX = CameraFlash.mainCamera.px - CameraFlash.mainCamera.actorForTransform.px;
		camOffsetX *= 2f;
		// Corners are shifted by camOffsetX before being rotated about the unshifted centre (x,
		// y).
		Vector2 xMinYMin = CalcRectCorner(rect.xMin - camOffsetX, rect.yMin, x, y, rot);
		Vector2 xMaxYMin = CalcRectCorner(rect.xMax - camOffsetX, rect.yMin, x, y, rot);
		Vector2 xMinYMax = CalcRectCorner(rect.xMin - camOffsetX, rect.yMax, x, y, rot);
		Vector2 xMaxYMax = CalcRectCorner(rect.xMax - camOffsetX, rect.yMax, x, y, rot);
		Debug.DrawLine(xMinYMin, xMaxYMin, Color.blue, 0f, false);
		Debug.DrawLine(xMinYMin, xMinYMax, Color.blue, 0f, false);
		Debug.DrawLine(xMinYMax, xMaxYMax, Color.blue, 0f, false);
		Debug.DrawLine(xMaxYMin, xMaxYMax, Color.blue, 0f, false);
	}

	private static Vector2 CalcRectCorner(float x, float y, float cx, float cy, float rot)
	{
		float dx = x - cx;
		float dy = y - cy;
		// Uses the MyMath lookup tables, so MyMath.init must have run; angles are rounded down to
		// half-degree steps.
		float rotX = dx * MyMath.myCos(rot) - dy * MyMath.mySin(rot);
		float rotY = dx * MyMath.mySin(rot) + dy * MyMath.myCos(rot);
		return new Vector2(rotX + cx, rotY + cy);
	}
}
