using Assets.Plugins.jalvelixEngine.utils;
using UnityEngine;
/// <summary>
/// Moves the point gotoPos, not the actor, back and forth inside a 1180 by 520 rectangle centred on
/// the camera's starting position, reversing each axis at the edges. start needs a main camera to
/// place the rectangle.
/// </summary>
public class LogicMoveLeftRight : ActorComponent
{
	public Point gotoPos = new Point();

	public Point v = new Point(15f, 10f);

	private Rectangle bounds = new Rectangle();

	public LogicMoveLeftRight()
	{
	}

	public override void start()
	{
		base.start();
		gotoPos.x = CameraFlash.mainCamera.startingPos.x;
		gotoPos.y = CameraFlash.mainCamera.startingPos.y;
		bounds.width = 1180f;
		bounds.height = 520f;
		bounds.x = gotoPos.x - bounds.width * 0.5f;
		bounds.y = gotoPos.y - bounds.height * 0.5f;
	}

	public override void update()
	{
		base.update();
		bool movingRight = v.x > 0f;
		bool movingDown = v.y > 0f;
		gotoPos.x += v.x;
		gotoPos.y += v.y;
		// The flip happens after the step, so gotoPos can go past an edge by up to one step. From
		// the centre with v.x at 15, it reaches the right edge, 590 units away, after 40 updates.
		if (movingRight && gotoPos.x >= bounds.right)
		{
			v.x *= -1f;
		}
		if (!movingRight && gotoPos.x <= bounds.left)
		{
			v.x *= -1f;
		}
		if (movingDown && gotoPos.y >= bounds.bottom)
		{
			v.y *= -1f;
		}
		if (!movingDown && gotoPos.y <= bounds.top)
		{
			v.y *= -1f;
		}
	}

	public void backAtCenter()
	{
		// Only the position is recentred; the velocity and the bounds are left as they were.
		gotoPos.x = CameraFlash.mainCamera.startingPos.x;
		gotoPos.y = CameraFlash.mainCamera.startingPos.y;
	}
}
