/// <summary>
/// Pooled component that stores the last string given to receiveMessage and then calls every
/// callback in onReceiveMsg. addToActor takes an instance from the pool or builds one, resets it
/// with Init and attaches it to the actor. destroy clears the callbacks and returns the component
/// to the pool.
/// </summary>
public class LogicListenToSpawnMsg : ActorComponent {
	public CallbackGroup onReceiveMsg;
	public string lastMsg;
	public string name;
	static ActorComponentPool<LogicListenToSpawnMsg> m_pool = new ActorComponentPool<LogicListenToSpawnMsg>();

	// ----------------------------------------------------
	private LogicListenToSpawnMsg() {

	}
	private void Init()	{
		onReceiveMsg = new CallbackGroup();
		lastMsg = string.Empty;
		name = string.Empty;
	}

	public override void destroy() {
		if (destroyed)
			return;
		base.destroy();
		onReceiveMsg.clear();
		onReceiveMsg = null;
		m_pool.Pool(this);
	}

	// ----------------------------------------------------
	public void receiveMessage(string str) {
		lastMsg = str;
		// After destroy, onReceiveMsg is null. A late message is still stored but calls nothing.
		if (onReceiveMsg != null) {
			onReceiveMsg.call();
		}
	}

	// ----------------------------------------------------
	public static LogicListenToSpawnMsg addToActor(Actor actor) {
		LogicListenToSpawnMsg obj = m_pool.Unpool();
		if (obj == null) {
			obj = new LogicListenToSpawnMsg();
		}
		// Init has to run after Unpool because destroy nulled onReceiveMsg.
		obj.Init();
		actor.addComponent(obj);
		return obj;
	}

	public static int PoolSize()
	{
		return m_pool.Size;
	}


}
