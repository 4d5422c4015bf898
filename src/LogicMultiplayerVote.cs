/*
 * Runs the multiplayer song vote on top of the challenge vote. A local player's ballot comes from
 * which of the three offered songs that client's heroes stand near on screen. The host counts
 * ballots directly, while other peers send them in packets. The host keeps one ballot per client
 * id in serverVotes and votedPlayerList. It picks a winner when every non-lobby client has voted,
 * when its timeout timer fires, or when a room member change leaves everyone voted. Picking clears
 * the tally, applies the winner locally, broadcasts it with the level start and stores it in the
 * matchmaker room data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.src.com.galdetra.effect;


public class LogicMultiplayerVote : LogicChallengeVote {
    public ActorMultiplayerLevelLogic actorMultiplayerGame;

    /// <summary>
    /// Host-only tally mapping a song id string to a boxed int count. It is created lazily and set
    /// to null after each winner pick.
    /// </summary>
    private Hashtable serverVotes;
    /// <summary>
    /// Client ids whose ballot was counted this round; a second ballot from the same id is ignored.
    /// </summary>
    private List<ulong> votedPlayerList;
    /// <summary>
    /// Host timeout effect; it is nulled when it fires or when SelectVoteWinnerOnServer destroys it
    /// early.
    /// </summary>
    private CallbackTimerEffect serverTimeout;

    private Callback<bool> m_roomMemberChangeCallback;

	public LogicMultiplayerVote (ActorMultiplayerLevelLogic pActorMultiplayerGame) : base(pActorMultiplayerGame) {
        actorMultiplayerGame = pActorMultiplayerGame;
        // Check for room member change and do a host vote select if needed
        m_roomMemberChangeCallback = new Callback<bool>(OnRoomMemberChange);
        // Registered for the component's whole life; destroy unregisters it.
        actorMultiplayerGame.multiplayerRoom.roomState.RegisterRoomMemberChangeCallback(m_roomMemberChangeCallback);
	}


    override public void destroy() {
        base.destroy();

        // The room or its state may already be gone at destroy time, and unregistering is skipped
        // then.
        if (actorMultiplayerGame.multiplayerRoom == null) return;
        if (actorMultiplayerGame.multiplayerRoom.roomState == null) return;

        actorMultiplayerGame.multiplayerRoom.roomState.UnregisterRoomMemberChangeCallback(m_roomMemberChangeCallback);
        m_roomMemberChangeCallback = null;
    }


    override protected bool isHeroInSpot(Hero h, ModelStoryCheckpoint modelSong) {
        if (h == null) return false;

        float songHeight = getYOfModelSong(modelSong);
        float heroHeight = songHeight - h.renderComponent.getYRelativeToScreen();
        float heightThreshold = ResolutionManager.getGameHeight() / 3; // a third of the screen, to differentiate a S tier song from a A tier song
        // The hero counts as in the spot when its vertical distance from the song is at most half
        // of a third of the game height. For example, game height 720 gives a threshold of 240, so
        // a distance of up to 120 passes.
        return MathFlash.abs(heroHeight) <= heightThreshold / 2;
    }


    override public bool isAtLeastOneHeroInSpot(ModelStoryCheckpoint modelSong) {
        MetaMultiplayerHeroGroup group = actorMultiplayerGame.logicMultiplayerPlayers.onlineHeros;

        for (int i = 0; i < group.metas.length; i++) {
            MetaMultiplayerHero h = group.metas[i];
            // A null result is fine here, since isHeroInSpot treats a null hero as not in the
            // spot.
            Hero hero = Hero.getHeroFromModelPlayer(h.modelPlayer);

            if (isHeroInSpot(hero, modelSong)) {
                return true;
            }
        }
        return false;
    }



    override public bool isMajorityInSpot(ModelStoryCheckpoint modelSong) {
        MetaMultiplayerHeroGroup group = actorMultiplayerGame.logicMultiplayerPlayers.onlineHeros;

        int numInSpots = getNumVoteInSpot(modelSong);
        float maxProcess = group.metas.length;

        // Strict majority, floor(n/2)+1. For example, 4 online heroes need 3 and 5 need 3, while
        // an empty group needs 1, so it never has a majority.
        maxProcess = MathFlash.floor(maxProcess * 0.5f) + 1;

        return numInSpots >= maxProcess;
    }



    override public void startVote() {
        base.startVote();
        Hero.ShowPlayersNames();

        if (actorMultiplayerGame.IsHost()) {
            actorMultiplayerGame.logicMultiplayerSendEventPackets.sendVoteStarted();
            // Only the host arms the timeout; when it fires during a vote, the host picks from
            // whatever ballots it has.
            serverTimeout = CallbackTimerEffect.addWaitCallbackToActor(actorMultiplayerGame, new Callback(OnVotingTimeout), 20000, true);
        }
    }



    // Delegate function
    void OnVotingTimeout() {
        serverTimeout = null;
        // Guards against a timeout that arrives when this peer is no longer host or no vote is
        // running.
        if (actorMultiplayerGame.IsHost() && m_IsVoting) {
            SelectVoteWinnerOnServer();
        }
    }


    override public void pickWinner(ModelStoryCheckpoint model) {
        // Hides the names that startVote showed.
        Hero.HidePlayersNames();
        base.pickWinner(model);
    }



    /// <summary>
    /// called from ui to save votes
    /// </summary>
    override public void registerVotes() {
        // find every player in the room and registers their vote
        for (int i = 0; i < PlayerManager.instance.metaPlayers.length; i++) {
            MetaPlayer m = PlayerManager.instance.metaPlayers[i];
            // Only local players are handled; each one yields a ballot for its client id.
            if(!m.modelPlayerType.isLocal()) {
                continue;
            }
            // Assigns the inherited votes field, so after the loop it holds the last local
            // player's ballot.
            votes = getArrayOfVote(m.clientId);
            
            if(actorMultiplayerGame.IsHost()) {
                // The host counts its own ballot directly. Because repeated client ids are
                // ignored, several local players sharing one client id give a single counted
                // ballot.
                processVotesOnServer(m.clientId, votes);
            }
            else {
                actorMultiplayerGame.logicMultiplayerSendEventPackets.sendVotes(m.clientId, votes);
            }
        }
    }


    /// <summary>
    /// Builds one client's ballot by handing addIdInArray each current option's id together with
    /// the number of that client's heroes in its spot.
    /// </summary>
    private List<string> getArrayOfVote(ulong clientId) {
        List<string> votes = new List<string>();

        addIdInArray(CurrentSongVote1.id, votes, getNumVoteInSpot(CurrentSongVote1, clientId));
        addIdInArray(CurrentSongVote2.id, votes, getNumVoteInSpot(CurrentSongVote2, clientId));
        addIdInArray(CurrentSongVote3.id, votes, getNumVoteInSpot(CurrentSongVote3, clientId));

        return votes;
    }


    /// <summary>
    /// Counts the online heroes of all clients that stand in the song's spot; isMajorityInSpot uses
    /// this count.
    /// </summary>
    private int getNumVoteInSpot(ModelStoryCheckpoint modelSong) {
        MetaMultiplayerHeroGroup group = actorMultiplayerGame.logicMultiplayerPlayers.onlineHeros;

        int numPlayersInSpot = 0;
        for (int i = 0; i < group.metas.length; i++) {
            MetaMultiplayerHero h = group.metas[i];
            Hero hero = Hero.getHeroFromModelPlayer(h.modelPlayer);

            if(isHeroInSpot(hero, modelSong)) {
                numPlayersInSpot++;
            }
        }

        return numPlayersInSpot;
    }

    /// <summary>
    /// Per-client overload that scans the scene's hero manager instead of onlineHeros. It skips
    /// non-Hero actors, destroyed heroes and heroes of other clients.
    /// </summary>
    private int getNumVoteInSpot(ModelStoryCheckpoint modelSong, ulong clientId) {
        ActorObjectManager members = MainGame.instance.gameSceneManager.gameScene.heroManager;

        int numPlayersInSpot = 0;
        for (int i = 0; i < members.actorList.length; i++) {
            Hero h = members.actorList[i] as Hero;
            if(h == null) continue;
            if(h.destroyed) continue;
            if(h.metaPlayer.clientId != clientId) continue;

            if(isHeroInSpot(h, modelSong)) {
                numPlayersInSpot++;
            }
        }

        return numPlayersInSpot;
    }



    protected override void InitLevel(ModelStoryCheckpoint model) {
        // Level setup goes through the multiplayer start-level logic instead of the base
        // behaviour.
        actorMultiplayerGame.logicChallengeStartLevel.initLevel(model);
    }

    // Delegate fuction
    void OnRoomMemberChange(bool isHostMigration) {
        if(m_IsVoting) {
            // On host migration the vote restarts. The open vote UI's close callback is cleared
            // before it is destroyed so its close handling does not run, and the vote tutorial is
            // removed. startVote then arms the timeout if this peer is now host.
            if(isHostMigration) {
                if(voteUI != null && !voteUI.destroyed) {
                    voteUI.callbackOnClose = null;
                    voteUI.destroy();
                    voteUI = null;
                }
                UIBase.manager.destroyAll(typeof(UI_VoteTuto));
                startVote();
            }
            else if (actorMultiplayerGame.IsHost() && HasEveryoneVoted()){
                SelectVoteWinnerOnServer();
            }
        }
    }


/// <summary>
    /// Vote Rules
    /// </summary>
    public void processVotesOnServer(ulong clientId, List<string> votes) {
        // Ballots are ignored unless this peer is host and a vote is running.
        if(actorMultiplayerGame.IsHost() && m_IsVoting) {
            if(serverVotes == null) {
                serverVotes = new Hashtable();
            }
            if(votedPlayerList == null) {
                votedPlayerList = new List<ulong>();
            }
            // Only one ballot per client id is counted each round.
            if(votedPlayerList.Contains(clientId)) {
                return;
            }

            votedPlayerList.Add(clientId);

            for(int i = 0; i < votes.Count; i++) {
                // Ids outside the three current options are skipped, so they add nothing to the
                // tally.
                if(!isCurrentVoteOption(votes[i])) {
                    continue;
                }
                // Hashtable returns null for a missing key, so the first vote stores 1. For
                // example, the ballot [a, a, b] on an empty tally gives a=2 and b=1.
                if(serverVotes[votes[i]] == null) {
                    serverVotes[votes[i]] = 1;
                }
                else {
                    int numVotes = (int)serverVotes[votes[i]];
                    numVotes ++;
                    serverVotes[votes[i]] = numVotes;
                }
            }

            if(HasEveryoneVoted()) {
                SelectVoteWinnerOnServer();
            }
        }
    }

    private bool isCurrentVoteOption(string id) {
        if(id == null) return false;
        return id == CurrentSongVote1.id || id == CurrentSongVote2.id || id == CurrentSongVote3.id;
    }

    void SelectVoteWinnerOnServer () {
        if(serverTimeout != null) {
            serverTimeout.destroyAndRemoveFromActor();
            serverTimeout = null;
        }

        if(serverVotes == null) {
            serverVotes = new Hashtable();
        }
        if(votedPlayerList == null) {
            votedPlayerList = new List<ulong>();
        }

        // Collects every id tied for the top count. For example, {a:2, b:2, c:1} gives the
        // candidates [a, b].
        int winnerVotes = 0;
        List<string> winnerCandidates = new List<string>();
        string winnerResult = "";

        foreach (System.Collections.DictionaryEntry entry in serverVotes) {
            int numVotes = (int) entry.Value;
            if(numVotes > winnerVotes) {
                winnerCandidates.Clear();
                winnerVotes = numVotes;
                winnerCandidates.Add((string) entry.Key);
            }
            else if (numVotes == winnerVotes) {
                winnerCandidates.Add((string) entry.Key);
            }
        }

        // With no counted ballots, for example a timeout with none received, all three options
        // become candidates.
        if(winnerCandidates.Count == 0) {
            winnerCandidates.Add(CurrentSongVote1.id);
            winnerCandidates.Add(CurrentSongVote2.id);
            winnerCandidates.Add(CurrentSongVote3.id);
        }

        if(winnerCandidates.Count > 1) {
            // Unity's integer Random.Range excludes the upper bound, so each candidate index can
            // be picked.
            int crntHighestIndex = Random.Range(0, winnerCandidates.Count);
            winnerResult = winnerCandidates[crntHighestIndex];
        }
        else {
            winnerResult = winnerCandidates[0];
        }

        // Clear the vote after winner is selected
        votedPlayerList.Clear();
        // Nulling both makes the next round start with fresh collections created lazily.
        votedPlayerList = null;
        serverVotes.Clear();
        serverVotes = null;

        // The winner is applied locally first, then broadcast, stored in the room data for later
        // joiners, and followed by the level start packet.
        ModelStoryCheckpoint winnerModel = ModelStoryCheckpointEnum.getFromId(winnerResult);
        pickWinner(winnerModel);
        actorMultiplayerGame.logicMultiplayerSendEventPackets.sendVoteWinner(winnerModel);
        // After Host pick the result, if will also set the winner mode in MM result so that other who join the room later will know the result
        actorMultiplayerGame.multiplayerRoom.m_Matchmaker.SetCurrentSongRoomData(winnerModel);
        actorMultiplayerGame.logicMultiplayerSendEventPackets.sendLevelStart(winnerModel);
    }

    private bool HasEveryoneVoted() {
        // Expected ballots are the clients whose player 0 is online and not in the lobby, with a
        // floor of 1. For example, 3 clients with one in the lobby need 2 ballots.
        int maxNumberOfVotingClientWithPlayer = 0;
        for(int i = 0; i < actorMultiplayerGame.multiplayerRoom.roomState.allClients.Length; i++) {
            MultiplayerClient currentClient = actorMultiplayerGame.multiplayerRoom.roomState.allClients[i];
            MetaMultiplayerHero clientPlayer = actorMultiplayerGame.logicMultiplayerPlayers.onlineHeros.getOnlinePlayerWithIds(currentClient.clientId, 0);
            if(clientPlayer!=null && clientPlayer.isInLobby == false)
                maxNumberOfVotingClientWithPlayer += 1;
        }
        // The floor of 1 means a vote never completes with zero ballots.
        maxNumberOfVotingClientWithPlayer = Mathf.Max(1, maxNumberOfVotingClientWithPlayer);
        if(votedPlayerList != null && votedPlayerList.Count >= maxNumberOfVotingClientWithPlayer) {
            return true;
        }
        return false;
    }


}
