/// <summary>
/// Shows the status text for one party slot. The null model shows empty text. Otherwise the text is
/// local ready, online ready or waiting, chosen by comparing the player's shape frame with the
/// local and active player counts.
/// </summary>
public class ViewPartyBuilderFriend : ViewBase
{



    public TextField localPlayerTxt
    {
        get { return (TextField)visual.getChildByName("localPlayerTxt"); }
    }

    /// <summary>
    /// Left as NULL, the slot shows empty text until a model is assigned.
    /// </summary>
    public ModelPlayer modelPlayer = ModelPlayerEnum.NULL;

    public ViewPartyBuilderFriend(Actor pActor, DisplayObject pVisual)
                                                : base(pActor, pVisual)
    {
        this.visualMc.gotoAndStop(1);
    }

    override public void refresh()
    {
        base.refresh();
        this.localPlayerTxt.text = getTextOfModelPlayer();
    }

    private string getTextOfModelPlayer()
    {
        if(this.modelPlayer.isNull)
        {
            return "";
        }

        PlayerManager playerManager = PlayerManager.instance;
        int numLocal         = playerManager.getNumLocalPlayers();
        int numActivePlayers = playerManager.getNumActivePlayers();

        MetaPlayer metaPlayer = playerManager.getFromModel(this.modelPlayer);

        // Example: with 2 local and 3 active players, frame 2 shows local ready, frame 3 shows
        // online ready and frame 4 shows waiting.
        if(metaPlayer.metaPlayerInfo.GetShape().frame <= numLocal)
        {
            return TextFactory.LOCAL_PLAYER_READY.getText();
        }

        if(metaPlayer.metaPlayerInfo.GetShape().frame <= numActivePlayers)
        {
            return TextFactory.ONLINE_PLAYER_READY.getText();
        }

        return TextFactory.AUTO_WAITING_PLAYER.getText();
    }
}
