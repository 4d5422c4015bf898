/*
 * Keeps one level's end-of-level results (rank, ribbons, beat points at level start) for up to
 * four player slots and syncs them with the player manager, online packets and the saved profile.
 * The four slots are created in the constructor and pushed into listAll in order, so
 * metaPlayer1..4 and listAll[0..3] are the same objects. Callers first fill the slots from
 * PlayerManager (online or local path), then run the Check* methods to add, swap or remove
 * ribbons, and exchange ribbon and rank dictionaries keyed by player id with other machines. Beat
 * points are applied to progress once, and createFromAfterLevel chains a level's totals into the
 * next level's start values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MetaBeatPointsResultForOneLevel
{
	/// <summary>
	/// Shared sentinel; isNull compares by reference against this instance, so only this exact
	/// object counts as null.
	/// </summary>
	public static MetaBeatPointsResultForOneLevel NULL = new MetaBeatPointsResultForOneLevel (ModelGameDifficultyEnum.NULL);
	/// <summary>
	/// The four slot fields are the same objects held in listAll, so changes through either view
	/// are visible in both.
	/// </summary>
	public MetaBeatPointsResultPlayer metaPlayer1;
	public MetaBeatPointsResultPlayer metaPlayer2;
	public MetaBeatPointsResultPlayer metaPlayer3;
	public MetaBeatPointsResultPlayer metaPlayer4;
	/// <summary>
	/// Stamped onto every rank and ribbon this class creates; the constructor overwrites this
	/// initializer before any slot exists.
	/// </summary>
	public ModelGameDifficulty modelGameDiff = ModelGameDifficultyEnum.NORMAL;
	/// <summary>
	/// Guard for applyAllBPToProgress so beat points go into progress at most once per instance.
	/// </summary>
	public bool hasAppliedToProgress;
	public VectorFlash<MetaBeatPointsResultPlayer> listAll = new VectorFlash<MetaBeatPointsResultPlayer> ();
	/// <summary>
	/// Reset by restart; CheckNoRewindRibbon reads RegisterManager.numRewind instead of this field.
	/// </summary>
	internal int numRewindsUsed;
	internal bool hasGameOvered;

	/// <summary>
	/// Players whose ribbon dictionary has arrived through injectRibbonsFromOnline; it is emptied
	/// only by ClearReceivedPlayerList.
	/// </summary>
	private List<ModelPlayer> ReceivedPlayerPacket=new List<ModelPlayer>();

	public MetaBeatPointsResultForOneLevel (ModelGameDifficulty pModelGameDiff)
	{
		// Must be set before the create calls, because create stamps each slot's starting rank
		// with this difficulty rather than the NORMAL default.
		modelGameDiff = pModelGameDiff;
		
		metaPlayer1 = create ();
		metaPlayer2 = create ();
		metaPlayer3 = create ();
		metaPlayer4 = create ();
	}

	/// <summary>
	/// Copies start beat points and players slot by slot by position, not by matching players, so
	/// both instances must use the same slot order; a null source leaves the slots unchanged.
	/// </summary>
	internal void copyLocalPlayerBPPointFrom (MetaBeatPointsResultForOneLevel currentLvl)
	{
		if (currentLvl == null)
			return;
		
		metaPlayer1.bpWhenStartedLevel = currentLvl.metaPlayer1.bpWhenStartedLevel;
		metaPlayer2.bpWhenStartedLevel = currentLvl.metaPlayer2.bpWhenStartedLevel;
		metaPlayer3.bpWhenStartedLevel = currentLvl.metaPlayer3.bpWhenStartedLevel;
		metaPlayer4.bpWhenStartedLevel = currentLvl.metaPlayer4.bpWhenStartedLevel;

		metaPlayer1.modelPlayer = currentLvl.metaPlayer1.modelPlayer;
		metaPlayer2.modelPlayer = currentLvl.metaPlayer2.modelPlayer;
		metaPlayer3.modelPlayer = currentLvl.metaPlayer3.modelPlayer;
		metaPlayer4.modelPlayer = currentLvl.metaPlayer4.modelPlayer;
	}

	/// <summary>
	/// Resets only the rewind count and ribbons; ranks, players and start beat points are kept.
	/// </summary>
	internal void restart ()
	{
		numRewindsUsed = 0;
		metaPlayer1.clearRibbons ();
		metaPlayer2.clearRibbons ();
		metaPlayer3.clearRibbons ();
		metaPlayer4.clearRibbons ();
	}

	internal void addGameOverRibbon ()
	{
		// Added only to slots that addRibbonIfLocal accepts, so online players in the slots don't
		// get it.
		AddRibbonToAllLocalPlayer (ModelRibbonEnum.RIBBON_GAMEOVER);
	}

	/// <summary>
	/// Picks the slot-filling path from the game play mode: the online path also sets reward types
	/// and start beat points, while the local path marks every player as a guest.
	/// </summary>
	internal void setModelAccordingToPlayerManager (MetaBeatPointChallengeResult metaBeatPointChallengeResult)
	{
		bool isOnline = metaBeatPointChallengeResult.modelGamePlay.isOnline ();

		if (isOnline) {
			manageAllDataForPlayersForOnline ();
		} else {
			manageForPlayersForLocal ();
		}
	}

	/// <summary>
	/// Packs the active, non-ignored players into the first slots in PlayerManager order; slots
	/// left unfilled stay null because of setEveryoneToNull. The first local player gets the
	/// profile's beat points; any later local player becomes a guest and keeps the slot's old start
	/// value, and online players use the beat points they reported.
	/// </summary>
	private void manageAllDataForPlayersForOnline ()
	{
		VectorFlash<MetaPlayer> metaPlayers = PlayerManager.instance.metaPlayers;
		int numTemp = 0;
		MetaBeatPointsResultPlayer metaPlayerMetaTemp = listAll [numTemp];
		bool hasLocal = false;
		// Clears all four slots first, so leftovers from an earlier fill can't survive when fewer
		// players are active now.
		setEveryoneToNull ();

		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer metaPlayer = metaPlayers [i];
			if (metaPlayer.modelPlayerType.isNone () || hasToIgnorePlayerResult (metaPlayer))
				continue;
			
			metaPlayerMetaTemp.modelPlayer = metaPlayer.modelPlayer;
			metaPlayerMetaTemp.playerName = metaPlayer.playerName;
			metaPlayerMetaTemp.modelPlayerRewardType = metaPlayer.modelPlayerType.getRewardType ();
			if (metaPlayer.modelPlayerType.isLocal ()) {
				if (hasLocal) {
					metaPlayerMetaTemp.modelPlayerRewardType = ModelPlayerRewardTypeEnum.LOCAL_PLAYER_GUEST;
				} else {
					metaPlayerMetaTemp.bpWhenStartedLevel = MetaGameProgress.instance.metaPlayerProfile.bp;
					hasLocal = true;
				}
			} else {
				metaPlayerMetaTemp.bpWhenStartedLevel = metaPlayer.onlinePlayerBp;
			}

			// The slot index moves on only for a player that was written, which keeps filled slots
			// next to each other.
			numTemp++;
			metaPlayerMetaTemp = listAll [numTemp];
		}
	}

	/// <summary>
	/// Skips a player's results only inside a multiplayer level scene: returns false as soon as the
	/// scene or any link down to onlineHeros is missing, true when no hero exists for the player,
	/// and otherwise whether that hero is still in the lobby.
	/// </summary>
	bool hasToIgnorePlayerResult (MetaPlayer metaPlayer)
	{
		MultiplayerLevelScene multiLvlSceneScene = MainGame.instance.gameSceneManager.gameScene as MultiplayerLevelScene;
		if (multiLvlSceneScene == null)
			return false;
		if (multiLvlSceneScene.actorMultiplayerLogic == null)
			return false;
		if (multiLvlSceneScene.actorMultiplayerLogic.logicMultiplayerPlayers == null)
			return false;
		if (multiLvlSceneScene.actorMultiplayerLogic.logicMultiplayerPlayers.onlineHeros == null)
			return false;
		MetaMultiplayerHero multiOnlineHero = multiLvlSceneScene.actorMultiplayerLogic.logicMultiplayerPlayers.onlineHeros.getFromModel (metaPlayer.modelPlayer);
		//if we have no multiOnlineHero it means we didn't get the packet for 
		if (multiOnlineHero == null)
			return true;
		return multiOnlineHero.isInLobby;
	}

	/// <summary>
	/// Marks each slot as empty by player; ribbons, rank and beat points are left as they were.
	/// </summary>
	private void setEveryoneToNull ()
	{
		for (int i = 0; i < listAll.length; i++) {
			listAll [i].modelPlayer = ModelPlayerEnum.NULL;
		}
	}

	/// <summary>
	/// Like the local fill but only sets player and name: active players go into consecutive slots,
	/// and a None player marks the next unfilled slot null, which a later active player then
	/// overwrites.
	/// </summary>
	public void manageModelPlayerOnly ()
	{
		VectorFlash<MetaPlayer> metaPlayers = PlayerManager.instance.metaPlayers;
		int numTemp = 0;
		MetaBeatPointsResultPlayer metaPlayerMetaTemp = listAll [numTemp];
		
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer metaPlayer = metaPlayers [i];
			if (metaPlayer.modelPlayerType.isNone ()) {
				metaPlayerMetaTemp.modelPlayer = ModelPlayerEnum.NULL;
			} else {
				metaPlayerMetaTemp.modelPlayer = metaPlayer.modelPlayer;
				metaPlayerMetaTemp.playerName = metaPlayer.playerName;
				numTemp++;
				metaPlayerMetaTemp = listAll [numTemp];
			}
		}
	}

	/// <summary>
	/// Builds the outgoing ribbon packet: player id to ribbon id bytes, for each filled slot that
	/// isn't an online player, so a machine sends only the results it computed itself.
	/// Dictionary.Add throws if two slots share a player id.
	/// </summary>
	internal Dictionary<byte,List<byte>> getAsDictByteForPacket ()
	{
		
		Dictionary<byte,List<byte>>  awardedRibbons = new Dictionary<byte,List<byte>> ();
		for (int i = 0; i < listAll.length; i++) {
			MetaBeatPointsResultPlayer everyOne = listAll [i];
			if (everyOne.isNull ()) {
				continue;
			}
			if (everyOne.modelPlayerRewardType.isOnline ()) {
				//no need to send packet as our own if it's an online player
				continue;
			}
			List<byte> everyOneRibbonList = everyOne.getListRibbonBytes ();
			awardedRibbons.Add (everyOne.modelPlayer.playerId, everyOneRibbonList);
		}
		return awardedRibbons;
	}

	/// <summary>
	/// Same filtering as getAsDictByteForPacket, but maps each sent player id to a single rank
	/// byte.
	/// </summary>
	internal Dictionary<byte,byte> getRanksAsDictByteForPacket ()
	{
		
		Dictionary<byte,byte>  awardedRanks = new Dictionary<byte,byte> ();
		for (int i = 0; i < listAll.length; i++) {
			MetaBeatPointsResultPlayer everyOne = listAll [i];
			if (everyOne.isNull ()) {
				continue;
			}
			if (everyOne.modelPlayerRewardType.isOnline ()) {
				//no need to send packet as our own if it's an online player
				continue;
			}
			byte everyOneRankByte = everyOne.getRankByte ();
			awardedRanks.Add (everyOne.modelPlayer.playerId, everyOneRankByte);
		}
		return awardedRanks;
	}

    /// <summary>
    /// Must be called between levels, since GotRibbonFromAllPlayers would otherwise count senders
    /// from an earlier level as already received.
    /// </summary>
    public void ClearReceivedPlayerList()
    {
        ReceivedPlayerPacket.Clear();
    }
    
    
   

    /// <summary>
    /// Applies a remote machine's ribbons and ranks to the matching slots. Returns at once if every
    /// remote player was already received, so CheckGroupRibbons runs only on the call that
    /// completes the set. Only the ribbon dictionary records senders; the rank dictionary never
    /// does.
    /// </summary>
    internal void injectRibbonsFromOnline (Dictionary<byte, List<byte>> awardedRibbons, Dictionary<byte, byte> awardedRanks, ActorMultiplayerLevelLogic i_ActorMultiplayerLevelLogic)
	{
        if (GotRibbonFromAllPlayers(i_ActorMultiplayerLevelLogic))
            return;

		// Ids that map to no slot are only logged by injectRibbonsToPlayer, and their ribbons are
		// dropped in addRibbonToPlayer.
		foreach (KeyValuePair<byte,List<byte>> keyValuePair in awardedRibbons) {
			
			byte playerId = keyValuePair.Key;
			List<byte> modelRibbonList = keyValuePair.Value;
			ModelPlayer modelPlayer = ModelPlayerEnum.getFromPlayerId (playerId);
			injectRibbonsToPlayer(modelPlayer, modelRibbonList);
            if (!ReceivedPlayerPacket.Contains(modelPlayer))
                ReceivedPlayerPacket.Add(modelPlayer);

        }

		foreach (KeyValuePair<byte,byte> keyValuePair in awardedRanks) {
			
			byte playerId = keyValuePair.Key;
			byte rankId = keyValuePair.Value;
			ModelPlayer modelPlayer = ModelPlayerEnum.getFromPlayerId (playerId);
			injectRankToPlayer (modelPlayer, rankId);
		}
        if (GotRibbonFromAllPlayers(i_ActorMultiplayerLevelLogic))
            i_ActorMultiplayerLevelLogic.ribbonManager.CheckGroupRibbons();
    }

    /// <summary>
    /// True when every non-null hero that is neither local nor in the lobby has a ribbon packet in
    /// ReceivedPlayerPacket; with no such hero (e.g. all local or all in lobby) it is true.
    /// </summary>
    private bool GotRibbonFromAllPlayers(ActorMultiplayerLevelLogic i_ActorMultiplayerLevelLogic)
    {

        Boolean l_GotPacketFromAllPlayers = true;

        for (int i = 0; i < i_ActorMultiplayerLevelLogic.logicMultiplayerPlayers.onlineHeros.metas.length; i++)
        {
            MetaMultiplayerHero l_MetaMultiplayerHero = i_ActorMultiplayerLevelLogic.logicMultiplayerPlayers.onlineHeros.metas[i];
            if (l_MetaMultiplayerHero != null) 
            { 
            MetaPlayer l_MetaPlayer = PlayerManager.instance.getFromModel(l_MetaMultiplayerHero.modelPlayer);
            if (l_MetaPlayer != null && l_MetaPlayer.modelPlayerType.isLocal())
                continue;
            if (!l_MetaMultiplayerHero.isInLobby)
            {
                if (!ReceivedPlayerPacket.Contains(l_MetaMultiplayerHero.modelPlayer))
                    l_GotPacketFromAllPlayers = false;
            }
        }
    }
        return l_GotPacketFromAllPlayers;
    }

    /// <summary>
    /// Logs an unknown player but still loops; each ribbon goes through addRibbonToPlayer, which
    /// skips players without a slot and turns rank ribbons into a rank. Ribbon ids that resolve to
    /// the null ribbon are skipped.
    /// </summary>
    internal void injectRibbonsToPlayer (ModelPlayer modelPlayer, List<byte> modelRibbonList)
	{
		MetaBeatPointsResultPlayer metaPlayerForAwarding = getMetaFromPlayer (modelPlayer);
		if (metaPlayerForAwarding == null) {
			UnityEngine.Debug.Log ("WHATTTT? " + modelPlayer.id);
		}
		for (int j = 0; j < modelRibbonList.Count; j++) {
			ModelRibbon modelRibbon = ModelRibbonEnum.getFromRibbonId (modelRibbonList [j]);
			if (modelRibbon.isNull) {
				continue;
			}
			addRibbonToPlayer (modelPlayer, modelRibbon);
		}
	}

	/// <summary>
	/// Sets the rank only when the id gives a real rank and the player has a slot; the log alone
	/// doesn't stop the method.
	/// </summary>
	internal void injectRankToPlayer (ModelPlayer modelPlayer, byte rankId)
	{
		MetaBeatPointsResultPlayer metaPlayerForAwarding = getMetaFromPlayer (modelPlayer);
		if (metaPlayerForAwarding == null) {
			UnityEngine.Debug.Log ("WHATTTT? " + modelPlayer.id);
		}

		ModelRank modelRank = ModelRankEnum.getFromNId (rankId);
		if (!modelRank.isNull && metaPlayerForAwarding != null) {
			metaPlayerForAwarding.setRankAndDifficulty (modelRank, this.modelGameDiff);
		}
	}

	/// <summary>
	/// Highest rank among filled slots whose reward type isn't online. Only a strictly higher rank
	/// replaces the best, so the result is the NULL rank when no such slot exists.
	/// </summary>
	internal ModelRank getBestRankLocal ()
	{
		
		ModelRank bestRank = ModelRankEnum.NULL;
		for (int i = 0; i < listAll.length; i++) {
			MetaBeatPointsResultPlayer metaPlayerForAwarding = listAll [i];
			if (metaPlayerForAwarding.modelPlayer.isNull) {
				continue;
			}
			if (metaPlayerForAwarding.modelPlayerRewardType.isOnline ()) {
				continue;
			}
			if (!metaPlayerForAwarding.modelRank.isHigher (bestRank))
				continue;
			bestRank = metaPlayerForAwarding.modelRank;
		}
		return bestRank;
	}

	/// <summary>
	/// Local fill: active players go into consecutive slots as guests named by their model's local
	/// name. A None player clears the next unfilled slot, not its own index, e.g. [A, None, B]
	/// gives slot 0 = A, then slot 1 cleared and then filled with B.
	/// </summary>
	void manageForPlayersForLocal ()
	{
		VectorFlash<MetaPlayer> metaPlayers = PlayerManager.instance.metaPlayers;
		int numTemp = 0;
		MetaBeatPointsResultPlayer metaPlayerMetaTemp = listAll [numTemp];
		
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer metaPlayer = metaPlayers [i];
			if (metaPlayer.modelPlayerType.isNone ()) {
				metaPlayerMetaTemp.modelPlayer = ModelPlayerEnum.NULL;
				metaPlayerMetaTemp.clear ();
			} else {
				metaPlayerMetaTemp.modelPlayer = metaPlayer.modelPlayer;
				metaPlayerMetaTemp.modelPlayerRewardType = ModelPlayerRewardTypeEnum.LOCAL_PLAYER_GUEST;
				metaPlayerMetaTemp.playerName = metaPlayer.modelPlayer.getPlayerNameLocal ();
				numTemp++;
				metaPlayerMetaTemp = listAll [numTemp];
			}
		}
	}

	/// <summary>
	/// Ribbons that map to a rank replace the player's rank instead of going into the ribbon list;
	/// other ribbons are wrapped with this level's difficulty.
	/// </summary>
	internal void addRibbonToPlayer (ModelPlayer modelPlayerToCheck, ModelRibbon ribbonToUnlock)
	{
		MetaBeatPointsResultPlayer everyOne = getMetaFromPlayer (modelPlayerToCheck);
		if (everyOne == null) {
			return;
		}
		ModelRank rank = ModelRankEnum.getRankFromRibbon (ribbonToUnlock);
		if (!rank.isNull) {
			everyOne.setRankAndDifficulty (rank, modelGameDiff);
		} else {
			everyOne.addRibbon (MetaRibbon.createWithDiff (ribbonToUnlock, modelGameDiff));
		}
	}

	/// <summary>
	/// Builds one MetaRibbon and hands that same instance to all four slots, including null ones;
	/// what addRibbon does with a null slot decides whether those keep it.
	/// </summary>
	void AddRibbonToAllPlayer (ModelRibbon ribbonToUnlock)
	{
		AddRibbonToAllPlayer (MetaRibbon.createWithDiff (ribbonToUnlock, modelGameDiff));
	}

	public void AddRibbonToAllPlayer (MetaRibbon metaRibbon)
	{
		metaPlayer1.addRibbon (metaRibbon);
		metaPlayer2.addRibbon (metaRibbon);
		metaPlayer3.addRibbon (metaRibbon);
		metaPlayer4.addRibbon (metaRibbon);
	}

	/// <summary>
	/// Removes the ribbon from all four slots whether or not they hold a player.
	/// </summary>
	public void RemoveRibbonToAllPlayer (ModelRibbon modelRibbon)
	{
		metaPlayer1.removeRibbon (modelRibbon);
		metaPlayer2.removeRibbon (modelRibbon);
		metaPlayer3.removeRibbon (modelRibbon);
		metaPlayer4.removeRibbon (modelRibbon);
	}

	void AddRibbonToAllLocalPlayer (ModelRibbon modelRibbon)
	{
		AddRibbonToAllLocalPlayer (MetaRibbon.createWithDiff (modelRibbon, this.modelGameDiff));
	}

	/// <summary>
	/// Each slot decides for itself through addRibbonIfLocal whether it qualifies.
	/// </summary>
	void AddRibbonToAllLocalPlayer (MetaRibbon metaRibbon)
	{
		metaPlayer1.addRibbonIfLocal (metaRibbon);
		metaPlayer2.addRibbonIfLocal (metaRibbon);
		metaPlayer3.addRibbonIfLocal (metaRibbon);
		metaPlayer4.addRibbonIfLocal (metaRibbon);
	}

	/// <summary>
	/// Used for the online play bonuses, so guests and online players don't get them.
	/// </summary>
	void AddRibbonToAllLocalNotGuestPlayer (MetaRibbon metaRibbon)
	{
		metaPlayer1.addRibbonIfLocalNotGuest (metaRibbon);
		metaPlayer2.addRibbonIfLocalNotGuest (metaRibbon);
		metaPlayer3.addRibbonIfLocalNotGuest (metaRibbon);
		metaPlayer4.addRibbonIfLocalNotGuest (metaRibbon);
	}

	/// <summary>
	/// Offline games get no bonus; global matchmaking and other online games use different ribbons.
	/// </summary>
	public void checkPlayingOnlineBonus (ModelArcadeGamePlayType modelGamePlay)
	{
		if (!modelGamePlay.isOnline ()) {
			return;
		}
		if (modelGamePlay.isGlobalMatchMaking ()) {
			checkGlobalMatchMakingBonus ();
		} else {
			checkOnlineNotGlobalBonus ();
		}
	}

	/// <summary>
	/// With global matchmaking, zero online players gives the ended-up-alone ribbon and any other
	/// count the playing-strangers ribbon.
	/// </summary>
	void checkGlobalMatchMakingBonus ()
	{
		int numPlayers = PlayerManager.instance.getNumOnlinePlayers ();
		switch (numPlayers) {
		case  0:
			AddRibbonToAllLocalNotGuestPlayer (MetaRibbon.createWithDiff (ModelRibbonEnum.TEAM_BONUS_PLAY_ONLINE_END_UP_ALONE, this.modelGameDiff));
			break;
		default:
			AddRibbonToAllLocalNotGuestPlayer (MetaRibbon.createWithDiff (ModelRibbonEnum.TEAM_BONUS_PLAYING_STRANGERS, this.modelGameDiff));
			break;
		}
	}

	/// <summary>
	/// Only 1, 2 or 3 online players give a friends bonus; 0 or more than 3 give nothing.
	/// </summary>
	void checkOnlineNotGlobalBonus ()
	{
		int numPlayers = PlayerManager.instance.getNumOnlinePlayers ();

		switch (numPlayers) {
		case  1:
			AddRibbonToAllLocalNotGuestPlayer (MetaRibbon.createWithDiff (ModelRibbonEnum.TEAM_BONUS_PLAYING_1_FRIENDS, this.modelGameDiff));
			break;
		case  2:
			AddRibbonToAllLocalNotGuestPlayer (MetaRibbon.createWithDiff (ModelRibbonEnum.TEAM_BONUS_PLAYING_2_FRIENDS, this.modelGameDiff));
			break;
		case  3:
			AddRibbonToAllLocalNotGuestPlayer (MetaRibbon.createWithDiff (ModelRibbonEnum.TEAM_BONUS_PLAYING_3_FRIENDS, this.modelGameDiff));
			break;
		}
	}

	/// <summary>
	/// Gives the zero-ribbon ribbon to each filled local slot that has none. Each check calls
	/// PlayerManager.getFromModel on the slot's player and uses the result directly, so every
	/// filled slot's player must be known there.
	/// </summary>
	public void CheckZeroRibbon ()
	{
		if (!metaPlayer1.isNull () && PlayerManager.instance.getFromModel (metaPlayer1.modelPlayer).modelPlayerType.isLocal () && !metaPlayer1.hasAnyRibbon ()) {
			addRibbonToPlayer (metaPlayer1.modelPlayer, ModelRibbonEnum.RIBBON_0_RIBBON);
		} 
		if (!metaPlayer2.isNull () && PlayerManager.instance.getFromModel (metaPlayer2.modelPlayer).modelPlayerType.isLocal () && !metaPlayer2.hasAnyRibbon ()) {
			addRibbonToPlayer (metaPlayer2.modelPlayer, ModelRibbonEnum.RIBBON_0_RIBBON);
		} 
		if (!metaPlayer3.isNull () && PlayerManager.instance.getFromModel (metaPlayer3.modelPlayer).modelPlayerType.isLocal () && !metaPlayer3.hasAnyRibbon ()) {
			addRibbonToPlayer (metaPlayer3.modelPlayer, ModelRibbonEnum.RIBBON_0_RIBBON);
		} 
		if (!metaPlayer4.isNull () && PlayerManager.instance.getFromModel (metaPlayer4.modelPlayer).modelPlayerType.isLocal () && !metaPlayer4.hasAnyRibbon ()) {
			addRibbonToPlayer (metaPlayer4.modelPlayer, ModelRibbonEnum.RIBBON_0_RIBBON);
		}
	}

	/// <summary>
	/// With at least two active players, the team ribbon goes to everyone only if each slot is null
	/// or ranked exactly A or S; it then replaces the power play ribbon, e.g. ranks S, A, null,
	/// null qualify but S, B, null, null do not.
	/// </summary>
	public void CheckAllRankARibbon ()
	{
		if (PlayerManager.instance.getNumActivePlayers () >= 2) {
			if (metaPlayer1.isNull () || metaPlayer1.modelRank.isEquals (ModelRankEnum.RANK_A) || metaPlayer1.modelRank.isEquals (ModelRankEnum.RANK_S)) {
				if (metaPlayer2.isNull () || metaPlayer2.modelRank.isEquals (ModelRankEnum.RANK_A) || metaPlayer2.modelRank.isEquals (ModelRankEnum.RANK_S)) {
					if (metaPlayer3.isNull () || metaPlayer3.modelRank.isEquals (ModelRankEnum.RANK_A) || metaPlayer3.modelRank.isEquals (ModelRankEnum.RANK_S)) {
						if (metaPlayer4.isNull () || metaPlayer4.modelRank.isEquals (ModelRankEnum.RANK_A) || metaPlayer4.modelRank.isEquals (ModelRankEnum.RANK_S)) {
							AddRibbonToAllPlayer (ModelRibbonEnum.RIBBON_DEAM_TEAM);
							RemoveRibbonToAllPlayer (ModelRibbonEnum.RIBBON_POWER_PLAY);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets profile flags for local players holding the no-dash ribbon, and a second flag when
	/// their rank is S or higher. The flags are only ever set to true here, never cleared.
	/// </summary>
	public void CheckRankSAndNoDashAchievement ()
	{
		
		for (int i = 0; i < listAll.length; i++) {
			MetaBeatPointsResultPlayer metaPlayerForAwarding = listAll [i];
			MetaPlayer metaPlayer = PlayerManager.instance.getFromModel (metaPlayerForAwarding.modelPlayer);
			if (metaPlayer != null && metaPlayer.modelPlayerType.isLocal () && metaPlayerForAwarding.hasRibbon (ModelRibbonEnum.RIBBON_NODASH)) {
				MetaGameProgress.instance.metaPlayerProfile.hasCompleted1TrackWithoutDashing = true;
				if (metaPlayerForAwarding.modelRank.isHigherOrEqual (ModelRankEnum.RANK_S)) {
					MetaGameProgress.instance.metaPlayerProfile.hasFinishedRankSWithoutDash = true;
				}
			}
		}
	}

	/// <summary>
	/// Each slot sorts its own ribbons; the order between slots is unchanged.
	/// </summary>
	public void SortAllRibbons ()
	{
		for (int i = 0; i < listAll.length; i++) {
			listAll [i].SortAllRibbons ();
		}
	}

	/// <summary>
	/// Removes ribbons that conflict. The order matters: slow poke is dropped while no-dash is
	/// still present, so a rank C player with both ends with neither.
	/// </summary>
	public void CheckVoidRibbon ()
	{
		if (metaPlayer1.hasRibbon (ModelRibbonEnum.RIBBON_NODASH))
			metaPlayer1.removeRibbon (ModelRibbonEnum.RIBBON_SLOW_POKE);
		if (metaPlayer2.hasRibbon (ModelRibbonEnum.RIBBON_NODASH))
			metaPlayer2.removeRibbon (ModelRibbonEnum.RIBBON_SLOW_POKE);
		if (metaPlayer3.hasRibbon (ModelRibbonEnum.RIBBON_NODASH))
			metaPlayer3.removeRibbon (ModelRibbonEnum.RIBBON_SLOW_POKE);
		if (metaPlayer4.hasRibbon (ModelRibbonEnum.RIBBON_NODASH))
			metaPlayer4.removeRibbon (ModelRibbonEnum.RIBBON_SLOW_POKE);
		
		// Sole survivor cancels team carrier for that same player.
		if (metaPlayer1.hasRibbon (ModelRibbonEnum.RIBBON_SOLE_SURVIVOR))
			metaPlayer1.removeRibbon (ModelRibbonEnum.RIBBON_TEAM_CARRIER);
		if (metaPlayer2.hasRibbon (ModelRibbonEnum.RIBBON_SOLE_SURVIVOR))
			metaPlayer2.removeRibbon (ModelRibbonEnum.RIBBON_TEAM_CARRIER);
		if (metaPlayer3.hasRibbon (ModelRibbonEnum.RIBBON_SOLE_SURVIVOR))
			metaPlayer3.removeRibbon (ModelRibbonEnum.RIBBON_TEAM_CARRIER);
		if (metaPlayer4.hasRibbon (ModelRibbonEnum.RIBBON_SOLE_SURVIVOR))
			metaPlayer4.removeRibbon (ModelRibbonEnum.RIBBON_TEAM_CARRIER);
		
		// Runs last, so the no-dash checks above have already used this ribbon before rank C loses
		// it.
		if (metaPlayer1.modelRank.isEquals (ModelRankEnum.RANK_C) && metaPlayer1.hasRibbon (ModelRibbonEnum.RIBBON_NODASH))
			metaPlayer1.removeRibbon (ModelRibbonEnum.RIBBON_NODASH);
		if (metaPlayer2.modelRank.isEquals (ModelRankEnum.RANK_C) && metaPlayer2.hasRibbon (ModelRibbonEnum.RIBBON_NODASH))
			metaPlayer2.removeRibbon (ModelRibbonEnum.RIBBON_NODASH);
		if (metaPlayer3.modelRank.isEquals (ModelRankEnum.RANK_C) && metaPlayer3.hasRibbon (ModelRibbonEnum.RIBBON_NODASH))
			metaPlayer3.removeRibbon (ModelRibbonEnum.RIBBON_NODASH);
		if (metaPlayer4.modelRank.isEquals (ModelRankEnum.RANK_C) && metaPlayer4.hasRibbon (ModelRibbonEnum.RIBBON_NODASH))
			metaPlayer4.removeRibbon (ModelRibbonEnum.RIBBON_NODASH);
	}

	/// <summary>
	/// Each slot checks for itself, using this level's difficulty.
	/// </summary>
	public void CheckLateToPartyRibbon ()
	{
		for (int i = 0; i < listAll.length; i++) {
			listAll [i].CheckLateToPartyRibbon (modelGameDiff);
		}
	}

	/// <summary>
	/// The power play ribbon needs at least two active players and a rewind count of zero or less
	/// in RegisterManager.
	/// </summary>
	public void CheckNoRewindRibbon ()
	{
		if (PlayerManager.instance.getNumActivePlayers () >= 2 && RegisterManager.instance.numRewind <= 0) {
			AddRibbonToAllPlayer (ModelRibbonEnum.RIBBON_POWER_PLAY);
		}
	}

	/// <summary>
	/// Each new slot starts at the worst rank for the current difficulty and is pushed into
	/// listAll, so the order of create calls sets the listAll index of metaPlayer1..4.
	/// </summary>
	MetaBeatPointsResultPlayer create ()
	{
		MetaBeatPointsResultPlayer mBpArch = new MetaBeatPointsResultPlayer ();
		mBpArch.setRankAndDifficulty (ModelRankEnum.getWorst (), this.modelGameDiff);
		listAll.push (mBpArch);
		return mBpArch;
	}

	/// <summary>
	/// Counts filled slots, from 0 to 4.
	/// </summary>
	public int getNumPlaying ()
	{
		int numPlaying = 0;
		if (!metaPlayer1.isNull ()) {
			numPlaying++;
		}
		if (!metaPlayer2.isNull ()) {
			numPlaying++;
		}
		if (!metaPlayer3.isNull ()) {
			numPlaying++;
		}
		if (!metaPlayer4.isNull ()) {
			numPlaying++;
		}
		return numPlaying;
	}

	/// <summary>
	/// Linear search by player equality; returns the first slot that matches, or null when none
	/// does, which callers check for.
	/// </summary>
	public MetaBeatPointsResultPlayer getMetaFromPlayer (ModelPlayer modelPlayer)
	{
		for (int i = 0; i < listAll.length; i++) {
			if (listAll [i].modelPlayer.isEquals (modelPlayer)) {
				return listAll [i];
			}
		}
		return null;
	}

	/// <summary>
	/// Needs at least two filled slots; one shared MetaRibbon instance then goes to all four slots,
	/// including null ones.
	/// </summary>
	public void addTeamBonus (ModelRibbon modelRibbon)
	{
		if (getNumPlaying () <= 1) {
			return;
		}
		MetaRibbon metaRibbon = MetaRibbon.createWithDiff (modelRibbon, this.modelGameDiff);
		for (int i = 0; i < listAll.length; i++) {
			listAll [i].addRibbon (metaRibbon);
		}
	}

	/// <summary>
	/// Each slot adds a ribbon for its own rank to its ribbon list.
	/// </summary>
	public void bakeSameRibbonInTeamBonus ()
	{
		metaPlayer1.addRankRibbonInList ();
		metaPlayer2.addRankRibbonInList ();
		metaPlayer3.addRankRibbonInList ();
		metaPlayer4.addRankRibbonInList ();
	}

	/// <summary>
	/// False as soon as one playing slot lacks the ribbon; true when every playing slot has it, and
	/// also when nobody is playing.
	/// </summary>
	public bool isRibbonAwardedToEveryone (ModelRibbon modelRibbon)
	{
		if (metaPlayer1.isPlayingAndDoesNotHaveRibbon (modelRibbon)) {
			return false;
		}
		if (metaPlayer2.isPlayingAndDoesNotHaveRibbon (modelRibbon)) {
			return false;
		}
		if (metaPlayer3.isPlayingAndDoesNotHaveRibbon (modelRibbon)) {
			return false;
		}
		if (metaPlayer4.isPlayingAndDoesNotHaveRibbon (modelRibbon)) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Appends slot 1 through 4 ribbons in order, keeping whatever each call returns as the list to
	/// pass on.
	/// </summary>
	public VectorFlash<MetaRibbon> appendAllRibbons (VectorFlash<MetaRibbon> output)
	{
		output = metaPlayer1.appendAllRibbons (output);
		output = metaPlayer2.appendAllRibbons (output);
		output = metaPlayer3.appendAllRibbons (output);
		output = metaPlayer4.appendAllRibbons (output);
		return output;
	}

	/// <summary>
	/// Test data with three named players and mixed ranks; slot 4 keeps its default player, gets
	/// rank S and a random start value, and the team bonus is added because more than one slot is
	/// filled.
	/// </summary>
	public static MetaBeatPointsResultForOneLevel DEBUG_CreateDummy ()
	{
		MetaBeatPointsResultForOneLevel r = new MetaBeatPointsResultForOneLevel (ModelGameDifficultyEnum.NORMAL);
		r.metaPlayer1.setRankAndDifficulty (ModelRankEnum.RANK_S, r.modelGameDiff);
		r.metaPlayer2.setRankAndDifficulty (ModelRankEnum.RANK_S, r.modelGameDiff);
		r.metaPlayer3.setRankAndDifficulty (ModelRankEnum.RANK_B, r.modelGameDiff);
		r.metaPlayer4.setRankAndDifficulty (ModelRankEnum.RANK_S, r.modelGameDiff);
		r.metaPlayer1.modelPlayer = ModelPlayerEnum.PLAYER_1;
		r.metaPlayer2.modelPlayer = ModelPlayerEnum.PLAYER_2;
		r.metaPlayer3.modelPlayer = ModelPlayerEnum.PLAYER_3;
		r.metaPlayer1.playerName = "PlayerOne";
		r.metaPlayer2.playerName = "\u65b0\u3057\u3044\u53cb\u4eba\u30dc\u30fc\u30ca\u30b9";    
		
		r.metaPlayer3.playerName = "A super long name";
		r.metaPlayer1.addRibbon (MetaRibbon.createWithDiff (ModelRibbonEnum.RIBBON_COME_GET_ME, r.modelGameDiff));
		r.metaPlayer2.addRibbon (MetaRibbon.createWithDiff (ModelRibbonEnum.RIBBON_COME_GET_ME, r.modelGameDiff));
		r.metaPlayer3.addRibbon (MetaRibbon.createWithDiff (ModelRibbonEnum.RIBBON_COME_GET_ME, r.modelGameDiff));
		r.addTeamBonus (ModelRibbonEnum.RIBBON_POWER_PLAY);
		r.metaPlayer1.bpWhenStartedLevel = 125;
		r.metaPlayer2.bpWhenStartedLevel = 10;
		r.metaPlayer3.bpWhenStartedLevel = 500;
		r.metaPlayer4.bpWhenStartedLevel = ( uint )MathFlash.floorInt(MathFlash.random() * 9999f);
		return r;
	}

	/// <summary>
	/// Rank test data covering a local, an online and a guest reward type, plus the
	/// playing-strangers team bonus.
	/// </summary>
	public static MetaBeatPointsResultForOneLevel DEBUG_CreateDummyForRankTest ()
	{
		MetaBeatPointsResultForOneLevel r = new MetaBeatPointsResultForOneLevel (ModelGameDifficultyEnum.NORMAL);
		r.metaPlayer1.setRankAndDifficulty (ModelRankEnum.RANK_A, r.modelGameDiff);
		r.metaPlayer2.setRankAndDifficulty (ModelRankEnum.RANK_S, r.modelGameDiff);
		r.metaPlayer3.setRankAndDifficulty (ModelRankEnum.RANK_S, r.modelGameDiff);
		r.metaPlayer4.setRankAndDifficulty (ModelRankEnum.RANK_S, r.modelGameDiff);
		r.metaPlayer1.modelPlayer = ModelPlayerEnum.PLAYER_1;
		r.metaPlayer2.modelPlayer = ModelPlayerEnum.PLAYER_2;
		r.metaPlayer3.modelPlayer = ModelPlayerEnum.PLAYER_3;
		r.metaPlayer1.modelPlayerRewardType = ModelPlayerRewardTypeEnum.LOCAL_PLAYER;
		r.metaPlayer2.modelPlayerRewardType = ModelPlayerRewardTypeEnum.ONLINE_PLAYER;
		r.metaPlayer3.modelPlayerRewardType = ModelPlayerRewardTypeEnum.LOCAL_PLAYER_GUEST;
		r.metaPlayer1.bpWhenStartedLevel = 125;
		r.metaPlayer2.bpWhenStartedLevel = 10;
		r.metaPlayer3.bpWhenStartedLevel = 500;
		r.metaPlayer4.bpWhenStartedLevel = ( uint )MathFlash.floorInt(MathFlash.random() * 9999f);

		r.addTeamBonus (ModelRibbonEnum.TEAM_BONUS_PLAYING_STRANGERS);
		return r;
	}

	/// <summary>
	/// Starts the next level's results: the new start beat points per slot are the old start plus
	/// the old level's total, e.g. 125 at start and 40 earned give 165. Players are carried over
	/// too, but ranks and ribbons start fresh.
	/// </summary>
	internal static MetaBeatPointsResultForOneLevel createFromAfterLevel (ModelGameDifficulty modelGameDiff, MetaBeatPointsResultForOneLevel currentLvl)
	{
		MetaBeatPointsResultForOneLevel metaBeatPointPrev = new MetaBeatPointsResultForOneLevel (modelGameDiff);

		if (currentLvl == null)
			return metaBeatPointPrev;

		metaBeatPointPrev.copyLocalPlayerBPPointFrom (currentLvl);

		metaBeatPointPrev.metaPlayer1.bpWhenStartedLevel += currentLvl.metaPlayer1.getBPTotal ();
		metaBeatPointPrev.metaPlayer2.bpWhenStartedLevel += currentLvl.metaPlayer2.getBPTotal ();
		metaBeatPointPrev.metaPlayer3.bpWhenStartedLevel += currentLvl.metaPlayer3.getBPTotal ();
		metaBeatPointPrev.metaPlayer4.bpWhenStartedLevel += currentLvl.metaPlayer4.getBPTotal ();
	
		return metaBeatPointPrev;
	}

	/// <summary>
	/// Reference check against the shared NULL instance.
	/// </summary>
	public bool isNull ()
	{
		return this == NULL;
	}

	/// <summary>
	/// Adds up every slot's total as unsigned values.
	/// </summary>
	public uint getBPTotal ()
	{
		uint out_ = 0;
		for (int i = 0; i < listAll.length; i++) {
			out_ += listAll [i].getBPTotal ();
		}
		return out_;
	}

	/// <summary>
	/// Sets the flag before pushing points, so a second call does nothing even if a slot's apply is
	/// still running.
	/// </summary>
	public void applyAllBPToProgress ()
	{
		if (hasAppliedToProgress) {
			return;
		}
		hasAppliedToProgress = true;

		for (int i = 0; i < listAll.length; i++) {
			listAll [i].applyAllBPToProgress ();
		}
	}

	/// <summary>
	/// Largest ribbon count in any slot; 0 when all slots are empty.
	/// </summary>
	internal int getMaxNumRibbonsAwardedToOnePlayer ()
	{
		int max = 0;
		for (int i = 0; i < listAll.length; i++) {
			MetaBeatPointsResultPlayer player = listAll [i];
			if (player.getNumRibbon () > max) {
				max = player.getNumRibbon ();
			}
		}
		return max;
	}

	/// <summary>
	/// Sorts a copy of the slots by beat points, highest first, then drops entries from the end
	/// while they are below the top value, leaving every slot tied for first. E.g. totals 300, 300,
	/// 100 give the first two.
	/// </summary>
	public VectorFlash<MetaBeatPointsResultPlayer> getPlayerWithMostBP ()
	{
		VectorFlash<MetaBeatPointsResultPlayer> players = listAll.clone ();
		players.sort (sortByBp);
		if (players.length <= 0) {
			return players;
		}
		uint top = players [0].getBPTotal ();
		for (int i=players.length-1; i>=0; i--) {
			uint bp = players [i].getBPTotal ();
			if (bp < top) {
				players.RemoveAt (i);
			} else {
				break;
			}
		}
		return players;
	}

	/// <summary>
	/// Comparer for getPlayerWithMostBP: null slots go last, otherwise a higher total comes first
	/// and equal totals compare as 0.
	/// </summary>
	int sortByBp (MetaBeatPointsResultPlayer x, MetaBeatPointsResultPlayer y)
	{
		if (x.isNull ()) {
			return 1;
		}
		if (y.isNull ()) {
			return -1;
		}
		if (x.getBPTotal () > y.getBPTotal ()) {
			return -1;
		} else if (x.getBPTotal () < y.getBPTotal ()) {
			return 1;
		}
		return 0;
	}
}
