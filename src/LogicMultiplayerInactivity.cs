
/// <summary>
/// Counts idle updates in a multiplayer level and calls the callback once the count reaches
/// waitTotal (1800). An update counts as idle when at least one local player who has a hero in the
/// level has an inactive controller; players without a hero and players who are not local are
/// ignored. Any update with no such player resets the count to 0. With destroyOnCall the component
/// removes itself after calling; otherwise it calls again on every later idle update.
/// </summary>
public class LogicMultiplayerInactivity : ActorComponent
{
    public Callback callback;
    public int wait;
    public int waitTotal = 30 * 60;
    public bool destroyOnCall = false;
    private ActorMultiplayerLevelLogic m_MultiplayerLevelLogic;

    public LogicMultiplayerInactivity(ActorMultiplayerLevelLogic multiplayerLevelLogic, Callback pCallback)
    {
        m_MultiplayerLevelLogic = multiplayerLevelLogic;
        callback = pCallback;
    }

    public void Reset()
    {
        wait = 0;
    }

    public override void update()
    {
        base.update();
        if (IsAnyActivePlayersPlaying())
        {
            wait = 0;
        }
        else
        {
            wait++;
            if (wait >= waitTotal)
            {
                if (callback != null) callback.call();
                if (destroyOnCall) destroyAndRemoveFromActor();
            }
        }
    }


    bool isNobodyPlaying()
    {
        if (!InputManager.isAllControllerInactive()) return false;
        return true;
    }

    private bool IsAnyActivePlayersPlaying()
    {
        for (int i = 0; i < PlayerManager.instance.metaPlayers.length; i++)
        {
            MetaPlayer player = PlayerManager.instance.metaPlayers[i];
            Hero hero = m_MultiplayerLevelLogic.logicPlayers.getPlayer(player.modelPlayer);

            if (player.modelPlayerType.isLocal() && hero != null && player.isControllerActive() == false)
            {
                return false;               
            }
        }
        return true;
    }
}
