using UnityEngine;
/// <summary>
/// Pulls the actor toward gotoPos in steps whose length starts small and grows every update, which
/// gives an ease-in approach. When the distance measured at the start of an update is within
/// thresholdReach, it fires callbackOnReach once and destroys the actor unless destroyOnReach is
/// false.
/// </summary>
public class LogicGotoEaseIn : ActorComponent
{
	public float speed;

	public float speedV = 0.02f;

	public Point gotoPos = new Point();

	public Callback callbackOnReach;

	public int thresholdReach = 20;

	private Point v = new Point();

	private Point d = new Point();

	public bool destroyOnReach = true;

	public LogicGotoEaseIn()
	{
		// The default target is the camera's starting position, but only if a main camera exists
		// when the component is constructed.
		if (CameraFlash.mainCamera != null)
		{
			gotoPos.x = CameraFlash.mainCamera.startingPos.x;
			gotoPos.y = CameraFlash.mainCamera.startingPos.y;
		}
	}

	public override void start()
	{
		base.start();
		// If MathFlash.random returns a value in [0, 1), the initial step is 0.01 to 0.03 units.
		speed = MathFlash.random() * 0.02f + 0.01f;
	}

	public override void update()
	{
		base.update();
		move();
		checkToReach();
	}

	private void move()
	{
		d.x = gotoPos.x - actor.px;
		d.y = gotoPos.y - actor.py;
		v.x = d.x;
		v.y = d.y;
		// The step keeps the direction toward the target but has length speed, and speed grows by
		// speedV on every update.
		v.normalize(speed);
		actor.px += v.x;
		actor.py += v.y;
		speed += speedV;
	}

	private void checkToReach()
	{
		float distSq = d.x * d.x + d.y * d.y;
		// d still holds the gap from before this update's move, so reaching is detected one step
		// late. With thresholdReach 20, a squared distance of 400 or less counts as reached.
		if (!(distSq > (float)(thresholdReach * thresholdReach)))
		{
			onReached();
		}
	}

	private void onReached()
	{
		if (callbackOnReach != null)
		{
			callbackOnReach.call();
		}
		// Clearing the callback means that, when the actor is kept alive, later calls to onReached
		// do not fire it again.
		callbackOnReach = null;
		if (destroyOnReach)
		{
			actor.destroy();
		}
	}
}
