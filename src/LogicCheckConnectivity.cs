/// <summary>
/// Listens for matchmaker network errors while active: start registers OnNetworkError if a
/// matchmaker is set, and destroy unregisters it and drops the critical callback.
/// </summary>
public class LogicCheckConnectivity : ActorComponent {
    IMatchMaker m_matchmaker = null;
    Callback<bool, int> m_errorCallback;
    Callback m_CriticalCallback;
    public LogicCheckConnectivity()
	{
    }

	public override void start() {
        base.start();
        m_errorCallback = new Callback<bool, int>(OnNetworkError);
        if (m_matchmaker != null)
        {
            m_matchmaker.RegisterErrorCallback(m_errorCallback);
        }
	}


	public override void destroy ()
    {
        if (m_matchmaker != null)
        {
            m_matchmaker.UnregisterErrorCallback(m_errorCallback);
        }
        m_CriticalCallback = null;

        base.destroy ();
	}

    public void SetCriticalErrorCallback(Callback criticalCallback)
    {
        m_CriticalCallback = criticalCallback;
    }
    
    /// <summary>
    /// Only critical errors act, by running the callback given to SetCriticalErrorCallback; the
    /// error code and non-critical errors are ignored.
    /// </summary>
    private void OnNetworkError(bool critical, int errorCode)
    {
        if (critical)
        {
            if (m_CriticalCallback != null)
            {
                m_CriticalCallback.call();
            }
        }
    }
}
