/*
 * Shows one player's lobby slot. On refresh it looks up the live player data for its model player.
 * A player whose type is none gets an inactive frame chosen by id. An active player gets an active
 * frame, its name, and an experience view that is created once and added to the screen.
 */
using UnityEngine;

public class ViewLobbyPlayerData : ViewBase {
	private ActorMultiplayerLevelLogic m_actorMultiplayerLevelLogic;
	private ModelPlayer m_modelPlayer;
	private PlayerExpView m_XPView;

	public ViewLobbyPlayerData(Actor pActor, DisplayObject pVisual, ModelPlayer modelPlayer, ActorMultiplayerLevelLogic actorMultiplayerLevelLogic)	: base(pActor, pVisual)
	{
		this.m_modelPlayer = modelPlayer;
		this.m_actorMultiplayerLevelLogic = actorMultiplayerLevelLogic;
	}

	override public void refresh() {
		base.refresh();
		MetaPlayer metaPlayer = PlayerManager.instance.getFromModel(this.m_modelPlayer);
		if (metaPlayer.modelPlayerType.isNone())
		{
			visualMc.gotoAndStop(GetInactivePlayerFrame());
		}
		else
		{
			visualMc.gotoAndStop(GetActivePlayerFrame());
			this.nameTxt.text = metaPlayer.playerName;
			// The null check keeps later refreshes from adding a second experience view.
			if (m_XPView == null)
			{
				m_XPView = new PlayerExpView(screen, visual, metaPlayer, this.m_actorMultiplayerLevelLogic, null);
				screen.addComponent(m_XPView);
			}
		}
	}
	/// <summary>
	/// Active frames step by two per id: 1 gives 2, 2 gives 4, 3 gives 6 and 4 gives 8; any other
	/// id gives frame 1.
	/// </summary>
	int GetActivePlayerFrame()
	{
		switch (this.m_modelPlayer.playerId)
		{
			case (1):
				return 2;
			case (2):
				return 4;
			case (3):
				return 6;
			case (4):
				return 8;
		};
		return 1;
	}

    /// <summary>
    /// Only ids 2 to 4 have inactive frames, 12 to 14; id 1 and all others fall through to frame 1.
    /// </summary>
    int GetInactivePlayerFrame()
    {
        switch (this.m_modelPlayer.playerId)
        {
            default:
                break;

            case (2):
                return 12;
            case (3):
                return 13;
            case (4):
                return 14;             
        }        
        return 1;
    }
    
	public TextField nameTxt { 
		get { return (TextField)this.visual.getChildByName("nameTxt"); }
	}

}
