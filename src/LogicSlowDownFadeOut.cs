/// <summary>
/// Damps the actor's physics velocity by a constant factor on each axis every update; the component
/// never removes itself. Instances come from a static pool, and Init resets the factors because
/// recycled instances keep their previous values.
/// </summary>
public class LogicSlowDownFadeOut : ActorComponent
{
	private static ActorComponentPool<LogicSlowDownFadeOut> m_pool = new ActorComponentPool<LogicSlowDownFadeOut>();

	public Point ease = new Point(0.95f, 0.95f);

	private LogicSlowDownFadeOut()
	{
	}

	private void Init()
	{
		ease.x = 0.95f;
		ease.y = 0.95f;
	}

	public override void destroy()
	{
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
		// At 0.95, velocity falls to about 49% after 14 updates and approaches 0 without reaching
		// it.
		actor.physicComponent.vx *= ease.x;
		actor.physicComponent.vy *= ease.y;
	}

	public static LogicSlowDownFadeOut addToActor(Actor actor)
	{
		LogicSlowDownFadeOut logicSlowDownFadeOut = m_pool.Unpool();
		if (logicSlowDownFadeOut == null)
		{
			logicSlowDownFadeOut = new LogicSlowDownFadeOut();
		}
		logicSlowDownFadeOut.Init();
		actor.addComponent(logicSlowDownFadeOut);
		return logicSlowDownFadeOut;
	}

	public static int PoolSize()
	{
		return m_pool.Size;
	}
}
