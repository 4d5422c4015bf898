
/// <summary>
/// View for a player's experience bar. It stores the player, the level logic and a total-experience
/// text field. It exposes the current and to-go bars, the prestige icon and the level text as
/// children looked up by name on each property access. GetOnlinePlayerExp reads the player's bp
/// from the multiplayer room state, but only when the level logic is an ActorMultiplayerLevelLogic
/// and the player's client is found by id; otherwise it returns 0. showXpAdd starts false.
/// </summary>
public class PlayerExpView : ViewBase
{
	MetaPlayer metaPlayer;
	ActorChallengeLevelLogic actorChallengeLevelLogic;

	float maxScaleX;

	TextField totalExp;

	uint xp;
	uint gotoXp;
	uint currentShowXp;
	int level;
	uint xpToAdd;

	public bool showXpAdd;

	public PlayerExpView(Actor pActor, DisplayObject pVisual, MetaPlayer pMetaPlayer, ActorChallengeLevelLogic pChallengeLevelLogic, TextField pTotalExp) : base(pActor, pVisual)
	{
		metaPlayer = pMetaPlayer;
		actorChallengeLevelLogic = pChallengeLevelLogic;

		totalExp = pTotalExp;
		InitXpBar();
        showXpAdd = false;
    }

	void InitXpBar()
	{
	}

	uint GetOnlinePlayerExp()
	{
		ActorMultiplayerLevelLogic actorMultiplayerLevelLogic = actorChallengeLevelLogic as ActorMultiplayerLevelLogic;
		if (actorMultiplayerLevelLogic != null)
		{
			MultiplayerClient client = actorMultiplayerLevelLogic.multiplayerRoom.roomState.getClientFromId(metaPlayer.clientId);
			if (client != null)
			{
				return client.bp;
			}
		}
		return 0;
	}

	public void AddExp(uint pXpToAdd)
	{
	}

	public override void update()
	{
		base.update();
	}
	
	public DisplayObject Bar_Progress_Current { get { return ((DisplayObjectContainer)visualMc).getChildByName("Bar_Progress_Current"); } }
	public DisplayObject Bar_Progress_ToGo { get { return ((DisplayObjectContainer)visualMc).getChildByName("Bar_Progress_ToGo"); } }
	public MovieClip PrestigeIcon { get { return (MovieClip)((DisplayObjectContainer)visualMc).getChildByName("PrestigeIcon"); } }
	public TextField txt_Level { get { return (TextField)((DisplayObjectContainer)visualMc).getChildByName("txt_Level"); } }
}
