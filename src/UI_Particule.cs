/// <summary>
/// Pooled one-shot UI animation actor. createParticule reuses a pooled instance or constructs one;
/// both paths run Init, which adds it to UIBase.manager. The method then attaches a render
/// component at the position. start makes the animation's end destroy the actor. destroy pools it
/// at most once, guarded by destroyed, and pooling removes it from the UI manager.
/// </summary>
public class UI_Particule : Actor {
	private static ActorPool<UI_Particule> m_pool = new ActorPool<UI_Particule>();

	// ----------------------------------------------------
	public UI_Particule() {
		Init();
	}

	public void Init() {
		UIBase.manager.add(this);
	}

	// ----------------------------------------------------
	public override void start() {
		base.start();
		// Each start adds a new end callback.
		renderComponent.animView.addEndCallback(new Callback(destroy));
	}

	public override void destroy() {
		// The guard keeps an actor from entering the pool twice.
		if (destroyed) return;
		base.destroy();
		m_pool.Pool(this);
	}

	public override void OnPool() {
		base.OnPool();
		UIBase.manager.remove(this);
	}

	public override void OnUnPool() {
		base.OnUnPool();
		Init();
	}

	// ----------------------------------------------------
	public static UI_Particule createParticule(DisplayObjectContainer visualContainer, ModelFlashAnimation animId, float x, float y) {
		UI_Particule result = m_pool.Unpool();
		if (result == null) {
			result = new UI_Particule();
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
