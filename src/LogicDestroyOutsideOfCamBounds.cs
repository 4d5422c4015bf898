/// <summary>
/// Destroys its actor once the actor's position leaves the main camera's field of view by more than
/// a margin, optionally running a callback first. Instances are recycled through a static pool:
/// destroy returns one to the pool, and addToActor takes one back out and resets it. The static
/// isOutsideOfScreen overloads all reduce to one coordinate test, so other code can use it without
/// attaching the component.
/// </summary>
public class LogicDestroyOutsideOfCamBounds : ActorComponent
{
	private static ActorComponentPool<LogicDestroyOutsideOfCamBounds> m_pool = new ActorComponentPool<LogicDestroyOutsideOfCamBounds>();

	/// <summary>
	/// Margin in world units that the position may pass beyond the view edges before it counts as
	/// outside.
	/// </summary>
	public float offset = 100f;

	public Callback callbackOnOutsideOfScreen;

	private LogicDestroyOutsideOfCamBounds()
	{
	}

	public override void destroy()
	{
		// The guard keeps a second destroy call from putting the same instance into the pool
		// twice.
		if (destroyed)
		{
			return;
		}
		base.destroy();
		m_pool.Pool(this);
	}

	public override void update()
	{
		base.update();
		if (isOutsideOfScreen(actor, offset, offset))
		{
			if (callbackOnOutsideOfScreen != null)
			{
				// The callback runs before actor.destroy, so the actor is still intact when it
				// fires.
				callbackOnOutsideOfScreen.call();
			}
			actor.destroy();
		}
	}

	/// <summary>
	/// All four comparisons are strict: with boundsFOV.left at 0 and offsetX at 100, x = -100 is
	/// still inside and x = -101 is outside.
	/// </summary>
	public static bool isOutsideOfScreen(float x, float y, float offsetX, float offsetY)
	{
		if (x < CameraFlash.mainCamera.boundsFOV.left - offsetX)
		{
			return true;
		}
		if (x > CameraFlash.mainCamera.boundsFOV.right + offsetX)
		{
			return true;
		}
		if (y < CameraFlash.mainCamera.boundsFOV.top - offsetY)
		{
			return true;
		}
		if (y > CameraFlash.mainCamera.boundsFOV.bottom + offsetY)
		{
			return true;
		}
		return false;
	}

	public static bool isOutsideOfScreen(Point p, float offsetX, float offsetY)
	{
		return isOutsideOfScreen(p.x, p.y, offsetX, offsetY);
	}

	public static bool isOutsideOfScreen(Actor actor, float offsetX, float offsetY)
	{
		return isOutsideOfScreen(actor.px, actor.py, offsetX, offsetY);
	}

	public static LogicDestroyOutsideOfCamBounds addToActor(Actor actor)
	{
		LogicDestroyOutsideOfCamBounds logicDestroyOutsideOfCamBounds = m_pool.Unpool();
		if (logicDestroyOutsideOfCamBounds == null)
		{
			logicDestroyOutsideOfCamBounds = new LogicDestroyOutsideOfCamBounds();
		}
		// A pooled instance keeps its old offset and callback, so both are reset to their defaults
		// here.
		logicDestroyOutsideOfCamBounds.offset = 100f;
		logicDestroyOutsideOfCamBounds.callbackOnOutsideOfScreen = null;
		actor.addComponent(logicDestroyOutsideOfCamBounds);
		return logicDestroyOutsideOfCamBounds;
	}

	public static int PoolSize()
	{
		return m_pool.Size;
	}
}
