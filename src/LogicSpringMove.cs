using UnityEngine;
/// <summary>
/// Carries the actor vertically from startY up to maxY and down to landY as prct goes from 0 to 1.
/// The first half uses a decelerating quadratic and the second an accelerating one. During the move
/// it sets the physics vy instead of writing py. At the end it snaps py to landY, zeroes vy and
/// rotation, runs callbackOnEnd and removes itself.
/// </summary>
public class LogicSpringMove : ActorComponent
{
	public float startY;

	public float maxY;

	public float landY;

	private float prct;

	public float prctEase = 0.02f;

	public Callback callbackOnEnd;

	public Callback updateCallback;

	public bool modifyPhysicIfNotNull = true;

	public LogicSpringMove()
	{
	}

	public override void update()
	{
		base.update();
		if (updateCallback != null)
		{
			updateCallback.call();
		}
		if (prct < 1f)
		{
			// At 0.02 per update the arc lasts 50 updates.
			prct += prctEase;
			if (modifyPhysicIfNotNull && actor.physicComponent != null)
			{
				// vy is set to the gap between the curve and the current py, so the position
				// changes only through whatever applies vy. Without a physics component, or with
				// modifyPhysicIfNotNull false, nothing moves until the final snap.
				actor.physicComponent.vy = getY() - actor.py;
				actor.renderComponent.animView.rotation += MathFlash.Abs(actor.physicComponent.vy) * 10f;
			}
			return;
		}
		prct = 1f;
		actor.py = getY();
		if (actor.physicComponent != null)
		{
			actor.physicComponent.vy = 0f;
		}
		actor.renderComponent.animView.rotation = 0f;
		if (callbackOnEnd != null)
		{
			callbackOnEnd.call();
		}
		destroyAndRemoveFromActor();
	}

	private float getY()
	{
		if (prct < 0.5)
		{
			return getYFirstPart();
		}
		return getYLastPart();
	}

	private float getYFirstPart()
	{
		// The factor 10 cancels inside easeOut, so the curve depends only on t. At prct 0.25, t is
		// 0.5 and y is startY plus 0.75 of (maxY - startY).
		float t = prct * 2f;
		float deltaY = maxY - startY;
		return easeOut(t * 10f, startY, deltaY, 10f);
	}

	private float getYLastPart()
	{
		// At prct 0.5, t is 0 and the result is maxY, so the two halves meet without a jump.
		float t = (prct - 0.5f) * 2f;
		float deltaY = landY - maxY;
		return easeIn(t * 10f, maxY, deltaY, 10f);
	}

	private float easeOut(float t, float b, float c, float d)
	{
		t /= d;
		return (0f - c) * t * (t - 2f) + b;
	}

	private float easeIn(float t, float b, float c, float d)
	{
		t /= d;
		return c * t * t + b;
	}
}
