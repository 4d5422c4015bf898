
/// <summary>
/// Runs one CheckPlayerInactivity per player slot, PLAYER_1 to PLAYER_4, all sharing the same
/// callback and a limit of waitTotal, and ticks them only while the component is enabled. The limit
/// is copied at construction, so changing waitTotal afterwards does not reach the checkers.
/// </summary>
public class LogicPlayersInactivity : ActorComponent
{
    private CheckPlayerInactivity player1Inactivity;
    private CheckPlayerInactivity player2Inactivity;
    private CheckPlayerInactivity player3Inactivity;
    private CheckPlayerInactivity player4Inactivity;
    public int waitTotal = 30 * 60;
    
    public LogicPlayersInactivity(Callback<ModelPlayer> i_Callback)
    {
        player1Inactivity = new CheckPlayerInactivity(i_Callback, waitTotal, ModelPlayerEnum.PLAYER_1);
        player2Inactivity = new CheckPlayerInactivity(i_Callback, waitTotal, ModelPlayerEnum.PLAYER_2);
        player3Inactivity = new CheckPlayerInactivity(i_Callback, waitTotal, ModelPlayerEnum.PLAYER_3);
        player4Inactivity = new CheckPlayerInactivity(i_Callback, waitTotal, ModelPlayerEnum.PLAYER_4);
    }

    public override void update()
    {
        base.update();
        if (enabled)
        {
            player1Inactivity.update();
            player2Inactivity.update();
            player3Inactivity.update();
            player4Inactivity.update();
        }
    }
}
