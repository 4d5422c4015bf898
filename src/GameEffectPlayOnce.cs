/// <summary>
/// Pooled one-shot effect. createStaticFx reuses a pooled instance when one is available, otherwise
/// constructs one, then attaches a render component at the position. Unpooling runs Init again,
/// which registers the actor with the effects manager again and creates a new destroy callback.
/// start hooks that callback to the animation end. destroy returns the actor to the pool at most
/// once, and pooling removes it from the effects manager.
/// </summary>
public class GameEffectPlayOnce : GameEffect {
	static ActorPool<GameEffectPlayOnce> m_pool = new ActorPool<GameEffectPlayOnce>();

	Callback m_destroyCallback;


	/// <summary>
	/// The private constructor means instances come only from createStaticFx.
	/// </summary>
	private GameEffectPlayOnce() {
	}

	override public void OnPool() {
		base.OnPool();
		MainGame.instance.gameSceneManager.gameScene.fxManager.remove(this);
	}

	override public void OnUnPool() {
		base.OnUnPool();
		Init();
	}

	public override void start() {
		base.start();
		renderComponent.animView.addEndCallback(m_destroyCallback);
	}

	public override void destroy() {
		// Without this guard, an animation end plus an explicit destroy would put the same actor
		// into the pool twice.
		if (destroyed) return;
		base.destroy();
		m_pool.Pool(this);
	}

	public override void Init() {
		base.Init();
		m_destroyCallback = new Callback(destroy);
	}

	// ----------------------------------------------------
	public override void update() {
		base.update();
	}

	// ----------------------------------------------------
	public static GameEffectPlayOnce createStaticFx(DisplayObjectContainer visualContainer, ModelFlashAnimation animId, float x, float y) {
		GameEffectPlayOnce result = m_pool.Unpool();
		if (result == null) {
			result = new GameEffectPlayOnce();
		}
		result.renderComponent = RenderComponent.addToActor(result, visualContainer, animId);
		result.px = x;
		result.py = y;
		result.refresh();
		return result;
	}

	public static int PoolSize()
	{
		return m_pool.Size;
	}
	}
