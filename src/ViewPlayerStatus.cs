/// <summary>
/// Shows a player's name, beat-point bank and looking clip. The constructor builds the name and
/// bank views and fills the bank once. refresh sets the name text and frame from the player type
/// and refills the bank only for online players.
/// </summary>
public class ViewPlayerStatus : ViewBase
{
    public MovieClip playerNameMc
    {
        get { return (MovieClip)visual.getChildByName("playerNameMc"); }
    }
    public MovieClip bpBankPlayerMc
    {
        get { return (MovieClip)visual.getChildByName("bpBankPlayerMc"); }
    }
    public MovieClip lookingMc
    {
        get { return (MovieClip)visual.getChildByName("lookingMc"); }
    }
    
    private ModelPlayer m_modelPlayer;
    
    
    public ViewPlayerName viewName;
    public ViewBeatPointsBank viewBank;
    
    public ViewPlayerStatus(Actor pActor, DisplayObject pVisual, ModelPlayer pModelPlayer)
                                                : base(pActor, pVisual)
    {
        this.m_modelPlayer = pModelPlayer;
        this.viewName = new ViewPlayerName(this.actor,this.playerNameMc);
        this.viewName.modelPlayer = this.m_modelPlayer;
        this.viewBank = new ViewBeatPointsBank(this.actor, this.bpBankPlayerMc);
        this.setValueOfBank();
        this.viewBank.refresh();
        this.viewBank.quickShow();
        this.visualMc.gotoAndStop(1);

    }

    override public void refresh()
    {
        base.refresh();
        MetaPlayer metaPlayer = this.getMetaPlayer();
        
        // A player of type none is shown as waiting on frame 2. Any other player shows its own
        // name on frame 1.
        if(metaPlayer.modelPlayerType.isNone())
        {
            this.viewName.name = TextFactory.AUTO_WAITING_PLAYER.getText();
            this.visualMc.gotoAndStop(2);
        }
        else
        {
            this.viewName.name = metaPlayer.playerName;
            this.visualMc.gotoAndStop(1);
        }

        // Non-online players keep the bank value set when the view was constructed.
        if(metaPlayer.modelPlayerType.isOnline())
        {
            this.setValueOfBank();
            this.viewBank.refresh();
            this.viewBank.quickShow();
        }

        
        // The looking clip frame is the player id cast to int.
        this.lookingMc.gotoAndStop( (int)this.m_modelPlayer.playerId);

        this.viewName.refresh();
    }

    public MetaPlayer getMetaPlayer()
    {
        return PlayerManager.instance.getFromModel(this.m_modelPlayer);
    }

    public void setValueOfBank()
    {
        this.viewBank.value = this.getValueBankFromPlayer(this.getMetaPlayer());
    }

    /// <summary>
    /// Players of type none and local guests get 0. Online players get onlinePlayerBp truncated to
    /// int. Any other player gets the profile's bp.
    /// </summary>
    private int getValueBankFromPlayer(MetaPlayer metaPlayer)
    {
        if(metaPlayer.modelPlayerType.isNone())
        {
            return 0;
        }
        
        if(metaPlayer.modelPlayerType.isOnline())
        {
            return (int)metaPlayer.onlinePlayerBp;
        }

        if(metaPlayer.isLocalGuestPlayer())
        {
            return 0;
        }
        return (int)MetaGameProgress.instance.metaPlayerProfile.bp;
    }

    internal void animDance()
    {
        EffectShakeRotateUI.addToActor(actor, visual, 3f);
    }
}
