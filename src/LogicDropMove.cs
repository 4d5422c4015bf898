using UnityEngine;
/// <summary>
/// Moves the actor in a straight line from the start point to the land point over a progress value,
/// spinning it faster as it goes. When progress reaches 1 it snaps to the land point, stops
/// vertical velocity, clears the rotation, runs the end callback and removes itself.
/// </summary>
public class LogicDropMove : ActorComponent
{
	public float startX;

	public float startY;

	public float landX;

	public float landY;

	private float prct;

	public float prctEase = 0.035f;

	public Callback callbackOnEnd;

	public LogicDropMove()
	{
	}

	public override void update()
	{
		base.update();
		if (prct < 1f)
		{
			// At 0.035 per update, prct passes 1 after 29 updates (about 1.015). That frame is
			// drawn slightly past the land point, and the next update clamps and snaps.
			prct += prctEase;
			// The spin added each frame grows with prct, so the rotation accelerates.
			actor.renderComponent.animView.rotation += 50f * prct;
			actor.px = getX();
			actor.py = getY();
			return;
		}
		prct = 1f;
		actor.px = getX();
		actor.py = getY();
		actor.physicComponent.vy = 0f;
		actor.renderComponent.animView.rotation = 0f;
		if (callbackOnEnd != null)
		{
			callbackOnEnd.call();
		}
		destroyAndRemoveFromActor();
	}

	private float getX()
	{
		return startX + (landX - startX) * prct;
	}

	private float getY()
	{
		return startY + (landY - startY) * prct;
	}
}
