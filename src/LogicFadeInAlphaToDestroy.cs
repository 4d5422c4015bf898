/// <summary>
/// Keeps its actor fully visible for a wait period, then lowers the animation's alpha each update
/// and destroys the actor when alpha reaches 0. Instances come from a static pool, and Init
/// restores the defaults because recycled instances keep their previous values.
/// </summary>
public class LogicFadeInAlphaToDestroy : ActorComponent
{
	private static ActorComponentPool<LogicFadeInAlphaToDestroy> m_pool = new ActorComponentPool<LogicFadeInAlphaToDestroy>();

	public float wait = 60f;

	public float alpha = 1f;

	public float alphaFadeSpeed = 0.05f;

	public bool useGameSpeed = true;

	private LogicFadeInAlphaToDestroy()
	{
	}

	private void Init()
	{
		wait = 60f;
		alpha = 1f;
		alphaFadeSpeed = 0.05f;
		useGameSpeed = true;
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
		if (wait > 0f)
		{
			// With useGameSpeed, the default wait of 60 drains by the game speed per update rather
			// than by 1.
			wait -= ((!useGameSpeed) ? 1 : GameSpeed.getSpeed());
		}
		else
		{
			// At 0.05 per update, alpha reaches about 0 after 20 updates. If there is no
			// animation, alpha still falls and the actor is still destroyed, but nothing is faded.
			alpha -= alphaFadeSpeed;
			if (alpha <= 0f)
			{
				actor.destroy();
				return;
			}
			if (!actor.renderComponent.animView.hasAnim())
			{
				return;
			}
			actor.renderComponent.animView.anim.alpha = alpha;
		}
	}

	public static LogicFadeInAlphaToDestroy addToActor(Actor actor)
	{
		LogicFadeInAlphaToDestroy logicFadeInAlphaToDestroy = m_pool.Unpool();
		if (logicFadeInAlphaToDestroy == null)
		{
			logicFadeInAlphaToDestroy = new LogicFadeInAlphaToDestroy();
		}
		logicFadeInAlphaToDestroy.Init();
		actor.addComponent(logicFadeInAlphaToDestroy);
		return logicFadeInAlphaToDestroy;
	}

	public static int PoolSize()
	{
		return m_pool.Size;
	}
}
