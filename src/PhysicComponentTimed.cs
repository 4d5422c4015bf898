/*
 * Moves its actor by vx and vy scaled by the frame delta from GameSpeed each update, with no
 * gravity. It also offers helpers to stop, measure, rescale and read the direction of that
 * velocity.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

internal class PhysicComponentTimed : ActorComponent
{
	public float vx;

	public float vy;

	private float speed = 1f;

	public override void update()
	{
		base.update();
		// The delta is stored so getSpeed returns the last frame's scale, or 1 before the first
		// update.
		this.speed = GameSpeed.getDeltaTimeInFrame();
		this.actor.px += this.vx * this.speed;
		this.actor.py += this.vy * this.speed;
	}

	public virtual float getSpeed()
	{
		return this.speed;
	}

	public bool isMoving()
	{
		return this.vx != 0f || this.vy != 0f;
	}

	public static PhysicComponentTimed addToActor(Actor actor)
	{
		PhysicComponentTimed physicComponentTimed = new PhysicComponentTimed();
		actor.addComponent(physicComponentTimed);
		return physicComponentTimed;
	}

	public void stopMovement()
	{
		this.vx = 0f;
		this.vy = 0f;
	}

	public float getVelocitySpeed()
	{
		// The distance from the origin to (vx, vy) is the velocity's magnitude: vx 3 and vy 4 give
		// 5.
		return Mathf.Sqrt(this.distSquared(0f, 0f, this.vx, this.vy));
	}

	private float distSquared(float x1, float y1, float x2, float y2)
	{
		float dx = x1 - x2;
		float dy = y1 - y2;
		return dx * dx + dy * dy;
	}

	public void normalize(float speed)
	{
		// A zero velocity has no direction to rescale, so it stays zero.
		if (this.vx == 0f && this.vy == 0f)
		{
			return;
		}
		Point point = new Point(this.vx, this.vy);
		point.normalize(speed);
		this.vx = point.x;
		this.vy = point.y;
	}

	public float getRotation()
	{
		return Utils.GetRotation(0f, this.vx, 0f, this.vy);
	}
}
