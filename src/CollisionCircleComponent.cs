/*
 * Circle-based hit detection attached to an actor. Each component holds circles offset from the
 * actor position, and once given a target list it tests, on a countdown, the radius of the circle
 * made by Init at the actor position against the targets' circles. Movement is also swept along
 * the velocity. A hit notifies both sides through onHitByTarget and yields CollisionInfo records
 * listing the circles touched. CollisionRectangleComponent drives isCollidingWithRectangle.
 * Instances are pooled: addToActor unpools or builds one, Init gives it a default circle, and
 * destroy resets every field before returning it to the pool.
 */
using System;
using UnityEngine;

public class CollisionCircleComponent : CollisionComponent
{
	public Circle circleCol;

	/// <summary>
	/// Circles are offsets from actor.px/actor.py, not world positions; every test adds the actor
	/// position at call time.
	/// </summary>
	public VectorFlash<Circle> circles = new VectorFlash<Circle>();

	private VectorFlash<CollisionCircleComponent> targets;

	private bool hasTarget;

	/// <summary>
	/// Cached in setTargets, so a physics component added to the actor later is not seen until
	/// setTargets runs again.
	/// </summary>
	private bool actorHasPhysics;

	public int waitBetweenHitTest = 1;

	/// <summary>
	/// Countdown in GameSpeed units; update attacks once it is zero or below, then reloads it from
	/// waitBetweenHitTest.
	/// </summary>
	private float wait;

	private static ActorComponentPool<CollisionCircleComponent> m_pool = new ActorComponentPool<CollisionCircleComponent>();

	/// <summary>
	/// Shared sentinel that attackTargets returns when nothing was hit; it is compared by reference
	/// and must never be pushed into.
	/// </summary>
	public static VectorFlash<CollisionInfo> EMPTY_LIST = new VectorFlash<CollisionInfo>();

	/// <summary>
	/// Scratch box shared by all instances and rewritten at the start of every
	/// isCollidingWithRectangle call.
	/// </summary>
	private static UnityEngine.Rect m_sharedAABB = default(UnityEngine.Rect);

	private CollisionCircleComponent()
	{
	}

	private void Init()
	{
		// Radius 1 at offset (0, 0); update uses this circle's radius as the attack radius, so
		// changing circleCol.radius changes the attack size.
		circleCol = addCircleCollision(0f, 0f, 1);
	}

	public override void destroy()
	{
		if (!destroyed)
		{
			// Fields go back to their constructor state because addToActor reuses pooled instances
			// and only Init runs again.
			base.destroy();
			circles.clear();
			circleCol = null;
			targets = null;
			hasTarget = false;
			actorHasPhysics = false;
			waitBetweenHitTest = 1;
			wait = 0f;
			m_pool.Pool(this);
		}
	}

	public override void update()
	{
		base.update();
		if (hasTarget)
		{
			// With waitBetweenHitTest 1 and speed 1: attack and wait = 1, next update wait becomes
			// 0, the update after attacks, so it attacks every second update.
			if (wait <= 0f)
			{
				if (actorHasPhysics)
				{
					// Passing the velocity makes isCollidingWithCircle also sweep from the current
					// position to position plus velocity.
					attack(actor.px, actor.py, circleCol.radius, actor.physicComponent.vx, actor.physicComponent.vy);
				}
				else
				{
					attack(actor.px, actor.py, circleCol.radius, 0f, 0f);
				}
				wait = waitBetweenHitTest;
			}
			else
			{
				wait -= GameSpeed.getSpeed();
			}
		}
	}

	public void setTargets(VectorFlash<CollisionCircleComponent> pTargets)
	{
		targets = pTargets;
		// Null targets turn the periodic attack in update off.
		hasTarget = targets != null;
		actorHasPhysics = actor.physicComponent != null;
	}

	public Circle addCircleCollision(float x, float y, int radius)
	{
		Circle circle = new Circle(x, y, radius);
		circles.push(circle);
		return circle;
	}

	public CollisionInfo isCollidingWithCircle(float x, float y, float radius, float vx, float vy)
	{
		CollisionInfo result = CollisionInfo.NULL_COLLISION;
		for (int i = 0; i < circles.length; i++)
		{
			Circle circle = circles[i];
			// This compares against (r1+r2)². For example, radii 3 and 4 give a limit
			// of 49.
			float limitSq = (circle.radius + radius) * (circle.radius + radius);
			// Circle centre is the actor position plus the circle offset; squared distances avoid
			// a square root.
			float distSq = MyMath.distSquared(x, y, actor.px + circle.x, actor.py + circle.y);
			if (distSq < limitSq)
			{
				if (result.isNull)
				{
					result = new CollisionInfo(this);
				}
				result.collidedWith.push(circle);
				// An overlapping circle skips the sweep test so it is not pushed twice.
				continue;
			}
			// Sweep only when moving at least 0.1 on an axis: the segment from (x, y) to (x + vx,
			// y + vy) is tested against this circle grown by the attacker's radius, which matches
			// sweeping the attacker's circle.
			if (MathFlash.abs(vx) >= 0.1 || MathFlash.abs(vy) >= 0.1)
			{
				// Both are shared temp instances, valid only until the next toLineTemp or
				// toCircleTemp call.
				Line line = Line.toLineTemp(x, y, x + vx, y + vy);
				Circle c = Circle.toCircleTemp(actor.px + circle.x, actor.py + circle.y, circle.radius + radius);
				if (line.intersectWithCircle(c))
				{
					if (result.isNull)
					{
						result = new CollisionInfo(this);
					}
					result.collidedWith.push(circle);
				}
			}
		}
		return result;
	}

	public CollisionInfo isCollidingWithRectangle(float x, float y, float scaleX, float scaleY, float rot)
	{
		float f = rot * ((float)Math.PI / 180f);
		float cos = Mathf.Cos(f);
		float sin = Mathf.Sin(f);
		// Box of half-size 25 × scale around (x, y); scaleX 2 spans x - 50 to x + 50.
		m_sharedAABB.xMin = -25f * scaleX + x;
		m_sharedAABB.xMax = 25f * scaleX + x;
		m_sharedAABB.yMin = -25f * scaleY + y;
		m_sharedAABB.yMax = 25f * scaleY + y;
		CollisionInfo result = CollisionInfo.NULL_COLLISION;
		for (int i = 0; i < circles.length; i++)
		{
			Circle circle = circles[i];
			float radiusSq = circle.radius * circle.radius;
			float circleX = actor.px + circle.x;
			float circleY = actor.py + circle.y;
			// Rotates the circle centre by rot degrees about (x, y) so it can be tested against
			// the unrotated box.
			float localX = (circleX - x) * cos - (circleY - y) * sin;
			float localY = (circleY - y) * cos + (circleX - x) * sin;
			localX += x;
			localY += y;
			// Clamping gives the box point closest to the centre; a centre at local x + 60 with
			// scaleX 2 clamps to x + 50, so dx = 10 and it hits only if the radius exceeds 10.
			float dx = localX - Mathf.Max(m_sharedAABB.xMin, Mathf.Min(localX, m_sharedAABB.xMax));
			float dy = localY - Mathf.Max(m_sharedAABB.yMin, Mathf.Min(localY, m_sharedAABB.yMax));
			if (dx * dx + dy * dy < radiusSq)
			{
				if (result.isNull)
				{
					result = new CollisionInfo(this);
				}
				result.collidedWith.push(circle);
			}
		}
		return result;
	}

	public VectorFlash<CollisionInfo> attack(float x, float y, float radius, float vx, float vy)
	{
		// attackTargets has already notified each target; this loop then notifies this component
		// once per hit with that target's actor.
		VectorFlash<CollisionInfo> hits = attackTargets(actor, targets, x, y, radius, vx, vy);
		for (int i = 0; i < hits.length; i++)
		{
			CollisionInfo item = hits[i];
			onHitByTarget(item.collisionComponent.actor);
		}
		return hits;
	}

	public static VectorFlash<CollisionInfo> attackTargets(Actor attacker, VectorFlash<CollisionCircleComponent> targets, float x, float y, float radius, float vx, float vy)
	{
		VectorFlash<CollisionInfo> hits = EMPTY_LIST;
		for (int i = 0; i < targets.length; i++)
		{
			CollisionCircleComponent collisionCircleComponent = targets[i];
			// Destroyed actors and disabled components are skipped and never notified.
			if (collisionCircleComponent.actor.destroyed || !collisionCircleComponent.enabled)
			{
				continue;
			}
			CollisionInfo collisionInfo = collisionCircleComponent.isCollidingWithCircle(x, y, radius, vx, vy);
			if (!collisionInfo.isNull)
			{
				// A fresh list is made on the first hit only, so the no-hit case allocates
				// nothing.
				if (hits == EMPTY_LIST)
				{
					hits = new VectorFlash<CollisionInfo>();
				}
				hits.push(collisionInfo);
				collisionInfo.collisionComponent.onHitByTarget(attacker);
			}
		}
		// Debug builds draw the tested shape while Home is held or when forced visible.
		if ((VersionInfo.isDebug && KeyManager.IsKeyDown(Keyboard.HOME)) || (VersionInfo.isDebug && VersionInfo.DEBUG_FORCE_ALL_COLLISIONS_VISIBLE))
		{
			drawCircleWithVelocity(Circle.toCircleTemp(x, y, radius), vx, vy);
		}
		return hits;
	}

	public static void drawCircle(Circle c)
	{
		// Twice the gap between the camera position and its transform actor is subtracted from
		// every drawn x.
		float cameraOffsetX = CameraFlash.mainCamera.px - CameraFlash.mainCamera.actorForTransform.px;
		cameraOffsetX *= 2f;
		Point coordInWorld = CameraFlash.mainCamera.getCoordInWorld(c.x + 640f, c.y + 360f);
		// The circle is drawn as its bounding square of side 2 × radius, yellow, for one frame and
		// without depth test.
		Debug.DrawLine(new Vector3(coordInWorld.x - c.radius - cameraOffsetX, coordInWorld.y - c.radius), new Vector3(coordInWorld.x + c.radius - cameraOffsetX, coordInWorld.y - c.radius), Color.yellow, 0f, false);
		Debug.DrawLine(new Vector3(coordInWorld.x - c.radius - cameraOffsetX, coordInWorld.y - c.radius), new Vector3(coordInWorld.x - c.radius - cameraOffsetX, coordInWorld.y + c.radius), Color.yellow, 0f, false);
		Debug.DrawLine(new Vector3(coordInWorld.x + c.radius - cameraOffsetX, coordInWorld.y - c.radius), new Vector3(coordInWorld.x + c.radius - cameraOffsetX, coordInWorld.y + c.radius), Color.yellow, 0f, false);
		Debug.DrawLine(new Vector3(coordInWorld.x - c.radius - cameraOffsetX, coordInWorld.y + c.radius), new Vector3(coordInWorld.x + c.radius - cameraOffsetX, coordInWorld.y + c.radius), Color.yellow, 0f, false);
	}

	public static void drawCircleWithVelocity(Circle c, float vx, float vy)
	{
		// Negates c.y on the passed circle itself; from attackTargets that is the shared
		// Circle.circleTemp.
		c.y *= -1f;
		vy *= -1f;
		if (vx == 0f && vy == 0f)
		{
			drawCircle(c);
			return;
		}
		Point coordInWorld = CameraFlash.mainCamera.getCoordInWorld(c.x + 640f, c.y + 360f);
		Point point = new Point(coordInWorld.x, coordInWorld.y);
		float cameraOffsetX = CameraFlash.mainCamera.px - CameraFlash.mainCamera.actorForTransform.px;
		cameraOffsetX *= 2f;
		Debug.DrawLine(new Vector3(point.x - c.radius - cameraOffsetX, point.y - c.radius), new Vector3(point.x + c.radius - cameraOffsetX, point.y - c.radius), Color.yellow, 0f, false);
		Debug.DrawLine(new Vector3(point.x - c.radius - cameraOffsetX, point.y - c.radius), new Vector3(point.x - c.radius - cameraOffsetX, point.y + c.radius), Color.yellow, 0f, false);
		Debug.DrawLine(new Vector3(point.x + c.radius - cameraOffsetX, point.y - c.radius), new Vector3(point.x + c.radius - cameraOffsetX, point.y + c.radius), Color.yellow, 0f, false);
		Debug.DrawLine(new Vector3(point.x - c.radius - cameraOffsetX, point.y + c.radius), new Vector3(point.x + c.radius - cameraOffsetX, point.y + c.radius), Color.yellow, 0f, false);
		// Second square at the position after one step of velocity, joined to the first by a line
		// between centres.
		coordInWorld = CameraFlash.mainCamera.getCoordInWorld(c.x + vx + 640f, c.y + vy + 360f);
		Point endPoint = new Point(coordInWorld.x, coordInWorld.y);
		Debug.DrawLine(new Vector3(endPoint.x - c.radius - cameraOffsetX, endPoint.y - c.radius), new Vector3(endPoint.x + c.radius - cameraOffsetX, endPoint.y - c.radius), Color.yellow, 0f, false);
		Debug.DrawLine(new Vector3(endPoint.x - c.radius - cameraOffsetX, endPoint.y - c.radius), new Vector3(endPoint.x - c.radius - cameraOffsetX, endPoint.y + c.radius), Color.yellow, 0f, false);
		Debug.DrawLine(new Vector3(endPoint.x + c.radius - cameraOffsetX, endPoint.y - c.radius), new Vector3(endPoint.x + c.radius - cameraOffsetX, endPoint.y + c.radius), Color.yellow, 0f, false);
		Debug.DrawLine(new Vector3(endPoint.x - c.radius - cameraOffsetX, endPoint.y + c.radius), new Vector3(endPoint.x + c.radius - cameraOffsetX, endPoint.y + c.radius), Color.yellow, 0f, false);
		Debug.DrawLine(new Vector3(point.x - cameraOffsetX, point.y), new Vector3(endPoint.x - cameraOffsetX, endPoint.y), Color.yellow, 0f, false);
	}

	public static CollisionCircleComponent addToActor(Actor actor)
	{
		CollisionCircleComponent collisionCircleComponent = m_pool.Unpool();
		if (collisionCircleComponent == null)
		{
			collisionCircleComponent = new CollisionCircleComponent();
		}
		// Init runs for both pooled and new instances, since destroy cleared the circles.
		collisionCircleComponent.Init();
		actor.addComponent(collisionCircleComponent);
		return collisionCircleComponent;
	}

	public static int PoolSize()
	{
		return m_pool.Size;
	}
}
