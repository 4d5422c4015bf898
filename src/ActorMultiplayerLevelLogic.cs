/*
 * Runs a networked challenge level by extending the challenge level logic with components that
 * send and receive room packets and handle players, votes, music, checkpoints and rewinds for a
 * shared MultiplayerRoom. start() pushes the player's bp and the room seed into place, registers
 * for room errors and adds the packet, pause, host-ping and inactivity components. It leaves the
 * inactivity check, the base pause UI and update-packet sending switched off. The overridden add*
 * factories put multiplayer components in place of the generic ones, so base fields such as
 * logicCheckPoint and logicRewindMusic reach the multiplayer versions. Each frame update() polls
 * the network, and leaving the level disconnects the room before the base exit runs.
 */
using Rewired;

public class ActorMultiplayerLevelLogic : ActorChallengeLevelLogic
{
    /// <summary>
    /// Picks the gameplay type that getTypeOfGameplay reports, and the lobby uses it to choose
    /// between a timed matchmaking lobby and a lobby the host starts manually.
    /// </summary>
    public MultiplayerModeEnum mode;
    public LogicMultiplayerSendReliablePacket logicMultiplayerSendEventPackets;
    public LogicMultiplayerSendUpdatePackets logicMultiplayerSendUpdatePackets;
    public LogicMultiplayerReceiveReliablePacket logicMultiplayerReceiveEventPackets;
    public LogicMultiplayerUpdateRoomState logicMultiplayerUpdateRoomState;
    public LogicMultiplayerReceiveUpdatePlayers logicMultiplayerUpdatePlayers;
    public LogicMultiplayerUpdateMusic logicMultiplayerUpdateMusic;
    public LogicMultiplayerPlayers logicMultiplayerPlayers;
    public LogicMultiplayerChallengeStartLevel logicMultiplayerStartLevel;
    public LogicMultiplayerVote logicMultiplayerVote;
    public LogicUIMultiplayerPause logicUIMultiplayerPause;
    public LogicMultiplayerLobby logicMultiplayerLobby;
    public LogicMultiplayerHostPing LogicMultiplayerHostPing;
    public LogicMultiplayerInactivity LogicMultiplayerInactivity;
    public MultiplayerRoom multiplayerRoom;
    /// <summary>
    /// Set only by addLogicCheckpoint and addLogicRewind, which also store the same objects in the
    /// base class fields.
    /// </summary>
    LogicMultiplayerCheckpoint logicMultiplayerCheckpoint;
    LogicMultiplayerRewind logicMultiplayerRewind;

    /// <summary>
    /// Replaced on every initLevel of the start-level component with
    /// metaBeatChallengeResult.getPendingLvl(), and read by SendRibbonPackets to build the ribbon
    /// packet.
    /// </summary>
    public MetaBeatPointsResultForOneLevel metaChallengeLevelResult;
	private LogicCheckForActivateController logicCheckForActivateController;
    /// <summary>
    /// Pause bookkeeping: pause(true) records whether the music was running and at what position,
    /// and pause(false) only restarts the music when this flag is set.
    /// </summary>
    bool m_wasPlaying;
    float m_positionBeforePause;
    /// <summary>
    /// Waiting-for-host popup shown by pause(true), closed and cleared by pause(false).
    /// </summary>
    UI_PopUpNewOkOnly m_pausePopup;

    /// <summary>
    /// Only stores its arguments; start() then uses multiplayerRoom without a null check, so the
    /// room must be non-null by then.
    /// </summary>
    public ActorMultiplayerLevelLogic(MultiplayerModeEnum pMode, MultiplayerRoom pRoomConnection)
    {
        mode = pMode;
        multiplayerRoom = pRoomConnection;
    }

    /// <summary>
    /// Any mode not listed falls through to NULL.
    /// </summary>
    public override ModelArcadeGamePlayType getTypeOfGameplay()
    {
        switch (mode)
        {
            case MultiplayerModeEnum.LocalWireless:
                return ModelArcadeGamePlayTypeEnum.CHALLENGE_LOCAL_WIRELESS;
            case MultiplayerModeEnum.OnlineWithCommunity:
                return ModelArcadeGamePlayTypeEnum.CHALLENGE_COMMUNITY;
            case MultiplayerModeEnum.OnlineGlobalMatchmaking:
                return ModelArcadeGamePlayTypeEnum.CHALLENGE_ONLINE;
            case MultiplayerModeEnum.OnlineWithFriends:
                return ModelArcadeGamePlayTypeEnum.CHALLENGE_FRIENDS_PRIVATE;
            default:
                return ModelArcadeGamePlayTypeEnum.NULL;
        }
    }

    public override void start()
    {
        base.start();
        // Set the player bp
        multiplayerRoom.m_Matchmaker.SetPlayerBP(MetaGameProgress.instance.metaPlayerProfile.bp);

        // Only the host writes the started flag, and it clears it here; the lobby's ExitLobby sets
        // it back to true when play begins.
        if (IsHost())
        {
            multiplayerRoom.m_Matchmaker.SetGameStarted(false);
        }

        // Set the seed
        MyMath.setRoomSeed(multiplayerRoom.roomData.seed);

        // Subscribe to connection status changes
        multiplayerRoom.InitializeConnection();
        // Unregistered again in LeaveToMainMenu before the room disconnects.
        multiplayerRoom.RegisterOnRoomErrorCallback(new Callback<bool, int>(OnRoomError));

        // Init Packet Logics
        logicMultiplayerLobby = addComponent(new LogicMultiplayerLobby(this)) as LogicMultiplayerLobby;
        logicMultiplayerSendEventPackets = addComponent(new LogicMultiplayerSendReliablePacket(this)) as LogicMultiplayerSendReliablePacket;
        logicMultiplayerSendUpdatePackets = addComponent(new LogicMultiplayerSendUpdatePackets(this)) as LogicMultiplayerSendUpdatePackets;
        logicMultiplayerReceiveEventPackets = addComponent(new LogicMultiplayerReceiveReliablePacket(this)) as LogicMultiplayerReceiveReliablePacket;
        logicMultiplayerUpdateRoomState = addComponent(new LogicMultiplayerUpdateRoomState(this)) as LogicMultiplayerUpdateRoomState;
        logicMultiplayerUpdatePlayers = addComponent(new LogicMultiplayerReceiveUpdatePlayers(this)) as LogicMultiplayerReceiveUpdatePlayers;
        logicMultiplayerUpdateMusic = addComponent(new LogicMultiplayerUpdateMusic(this)) as LogicMultiplayerUpdateMusic;

        // Init Pause
        logicUIMultiplayerPause = addComponent(new LogicUIMultiplayerPause(this)) as LogicUIMultiplayerPause;

        // Its constructor reads myClient.clientId and registers a receive callback on
        // multiplayerRoom.m_Network.
        LogicMultiplayerHostPing = addComponent(new LogicMultiplayerHostPing(this)) as LogicMultiplayerHostPing;

		// OnInputInactivity is the callback this component calls.
		LogicMultiplayerInactivity = addComponent(new LogicMultiplayerInactivity(this, new Callback(OnInputInactivity))) as LogicMultiplayerInactivity;
		logicCheckForActivateController = addComponent(new LogicCheckForActivateController()) as LogicCheckForActivateController;

		// Inactivity checking stays off until the start-level component's initLevel calls
		// StartAndResetInactivityCheck.
		StopInactivityCheck();
        // The base pause logic is disabled because LogicUIMultiplayerPause, added above, takes its
        // place.
        logicUIPause.enabled = false;
        // Update-packet sending stays off here, and nothing in this class turns it back on.
        logicMultiplayerSendUpdatePackets.enabled = false;

        // While a rewind runs, the inactivity check is stopped by OnRewind. After the rewind it
        // resumes without a reset.
        logicRewindMusic.callbackOnRewind.addCallback(new Callback(OnRewind));
        logicRewindMusic.callbackAfterRewind.addCallback(new Callback(StartInactivityCheck));
    }

    /// <summary>
    /// Exits the level first, then shows the inactivity message with no callback on its button.
    /// </summary>
    void OnInputInactivity()
    {
        LeaveToMainMenu();
        UI_PopUpNewOkOnly.createQuestionOkOnly(TextFactory.ERROR_MSG_GENERIC_ONLINE.getText(), TextFactory.ERROR_MSG_ONLINE_INACTIVITY_DESC.getText(), TextFactory.ERROR_MSG_ONLINE_INACTIVITY_DESC_2.getText(), null);
    }

    /// <summary>
    /// Clears the accumulated idle time before enabling, unlike StartInactivityCheck, which resumes
    /// from where it stopped. The debug flag skips both methods, but StopInactivityCheck always
    /// disables.
    /// </summary>
    public void StartAndResetInactivityCheck()
    {
		if (VersionInfo.DEBUG_DisableInactivityCheckOnline)
        {
            return;
        }

        LogicMultiplayerInactivity.Reset();
        LogicMultiplayerInactivity.enabled = true;
    }

    public void StartInactivityCheck()
    {
		if (VersionInfo.DEBUG_DisableInactivityCheckOnline)
        {
            return;
        }

        LogicMultiplayerInactivity.enabled = true;
    }

    public void StopInactivityCheck()
    {
        LogicMultiplayerInactivity.enabled = false;
    }

    /// <summary>
    /// pause(true) freezes the level only if music is playing: it stops the music, disables the
    /// enemy, hero, item, fx and ammo managers, closes the quit popup and shows a waiting popup
    /// whose button leaves. If music is not playing, it treats the host as gone and exits with a
    /// host-left message. pause(false) re-enables everything and restores the music position.
    /// </summary>
    public override void pause(bool b)
    {
        UnityEngine.Debug.Log("Pause Online Game");

        if (b)
        {
            // A null music counts as not playing, which sends pause(true) down the leave path.
            m_wasPlaying = music != null ? music.sfxViewDynamic.isPlaying : false;
            if (m_wasPlaying)
            {
                m_positionBeforePause = music.sfxViewDynamic.position;
                music.sfxViewDynamic.stop();
                MainGame.instance.gameSceneManager.gameScene.enemyManager.enabled = false;
                MainGame.instance.gameSceneManager.gameScene.heroManager.enabled = false;
                MainGame.instance.gameSceneManager.gameScene.itemManager.enabled = false;
                MainGame.instance.gameSceneManager.gameScene.fxManager.enabled = false;
                MainGame.instance.gameSceneManager.gameScene.ammoManager.enabled = false;
                logicUIMultiplayerPause.HideQuitPopup();
                logicUIMultiplayerPause.enabled = false;
                m_pausePopup = UI_PopUpNewOkOnly.createQuestionOkOnlyWithAnim(TextFactory.ERROR_MSG_GENERIC_ONLINE.getText(), TextFactory.ERROR_MSG_WAITING_HOST_DESC.getText(), TextFactory.ERROR_MSG_WAITING_HOST_LEAVE.getText(), new Callback(LeaveToMainMenu));
            }
            else
            {
                LeaveToMainMenu();
                UI_PopUpNewOkOnly.createQuestionOkOnly(TextFactory.ERROR_MSG_HOST_LEFT.getText(), TextFactory.ERROR_MSG_HOST_LEFT_DESC.getText(), TextFactory.ERROR_MSG_HOST_LEFT_DESC_2.getText(), null);
            }
        }
        else
        {
            MainGame.instance.gameSceneManager.gameScene.enemyManager.enabled = true;
            MainGame.instance.gameSceneManager.gameScene.heroManager.enabled = true;
            MainGame.instance.gameSceneManager.gameScene.itemManager.enabled = true;
            MainGame.instance.gameSceneManager.gameScene.fxManager.enabled = true;
            MainGame.instance.gameSceneManager.gameScene.ammoManager.enabled = true;
            logicUIMultiplayerPause.enabled = true;
            if (m_wasPlaying)
            {
                music.sfxViewDynamic.position = m_positionBeforePause;
                music.sfxViewDynamic.play();
            }

            if (m_pausePopup != null)
            {
                m_pausePopup.close();
                m_pausePopup = null;
            }
        }
    }

    /// <summary>
    /// Unloads the finished song's assets and clears modelSong, then starts a new online game with
    /// the same room and mode.
    /// </summary>
    protected override void AfterGameOver()
    {
        LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(metaSong.modelSong);

        metaSong.modelSong = null;
        MultiplayerLevelScene.StartOnlineMultiplayerGame(multiplayerRoom, mode);
    }

    protected override uint GetInitialChallengeSeed()
    {
        return (uint)multiplayerRoom.roomData.seed;
    }

    /// <summary>
    /// Offsets the room seed by the levels played so far, so each level gets its own seed; for
    /// example, seed 500 after 3 levels gives 503, and the first level gives 500.
    /// </summary>
    protected override uint GetChallengeSeed()
    {
        return (uint)(multiplayerRoom.roomData.seed + multiplayerRoom.roomData.numLevelPlayed);
    }

    /// <summary>
    /// Only the host acts. With no rewinds left, it clears the current song and the played-song
    /// list and publishes a new room seed. Otherwise, if the checkpoint rewound to is the start of
    /// the level, it re-sends the level start for the current song.
    /// </summary>
    void OnRewind()
    {
        StopInactivityCheck();

        if (multiplayerRoom.roomState.IsHost())
        {
            if (logicRewindMusic.rewindLeft <= 0)
            {
                multiplayerRoom.m_Matchmaker.SetCurrentSongRoomData(ModelStoryCheckpointEnum.NULL);
                multiplayerRoom.m_Matchmaker.SetSongsPlayedRoomData(new System.Collections.Generic.List<ushort>());

                MyMath.generateNewSeed();
                multiplayerRoom.m_Matchmaker.SetRoomSeed(MyMath.roomSeed);
            }
            else if(logicCheckPoint.isLastCheckpointBeginningOfLevel())
            {
                logicMultiplayerSendEventPackets.sendLevelStart(metaSong.modelSong);
            }
        }
    }

    public override void update()
    {
        base.update();
        // m_Network can be null, in which case no packets are polled this frame.
        if (multiplayerRoom.m_Network != null)
        {
            multiplayerRoom.m_Network.PollReceivePackets();
        }
    }

    public bool IsHost()
    {
        return multiplayerRoom.roomState.IsHost();
    }

    /// <summary>
    /// errorCode is not read; non-critical errors are ignored and critical ones leave the level.
    /// </summary>
    void OnRoomError(bool critical, int errorCode)
    {
        if (critical)
        {
            LeaveToMainMenu();
        }
    }

    protected override void addLogicStartLevel()
    {
        logicMultiplayerStartLevel = addComponent(new LogicMultiplayerChallengeStartLevel(this)) as LogicMultiplayerChallengeStartLevel;
        // All three base fields point at the one multiplayer component, so base code using any of
        // them reaches it.
        logicChallengeStartLevel = logicMultiplayerStartLevel;
        logicStartLevel = logicChallengeStartLevel;
    }

    protected override void addLogicPlayers()
    {
        logicMultiplayerPlayers = addComponent(new LogicMultiplayerPlayers(this)) as LogicMultiplayerPlayers;
        logicPlayers = logicMultiplayerPlayers;
    }

    protected override void addLogicEndLevel()
    {
        // The multiplayer end-level component is stored in both the challenge and the generic
        // end-level field.
        logicChallengeEndLevel = addComponent(new LogicMultiplayerEndLevel(this)) as LogicMultiplayerEndLevel;
        logicEndLevel = logicChallengeEndLevel;
    }

    protected override void addLogicCheckpoint()
    {
        logicMultiplayerCheckpoint = addComponent(new LogicMultiplayerCheckpoint(this)) as LogicMultiplayerCheckpoint;
        logicCheckPoint = logicMultiplayerCheckpoint;
    }

    protected override void addLogicRewind()
    {
        logicMultiplayerRewind = addComponent(new LogicMultiplayerRewind(this)) as LogicMultiplayerRewind;
        logicRewindMusic = logicMultiplayerRewind;
    }

    protected override void AddLogicVote()
    {
        logicMultiplayerVote = addComponent(new LogicMultiplayerVote(this)) as LogicMultiplayerVote;
        logicChallengeVote = logicMultiplayerVote;
    }

    /// <summary>
    /// Empty, so no new-player check component is added in multiplayer.
    /// </summary>
    protected override void addCheckForNewPlayer()
    {
    }

    public override void LeaveToMainMenu()
    {
        // The song is read before the base exit and unloaded after it; if metaSong is null it
        // stays NULL and nothing is unloaded.
        ModelStoryCheckpoint modelSong = ModelStoryCheckpointEnum.NULL;
        if (metaSong != null)
        {
            modelSong = metaSong.modelSong;
        }

        if (multiplayerRoom != null)
        {
            // Removes the room error callback, then disconnects.
            multiplayerRoom.UnregisterOnRoomErrorCallback();
            multiplayerRoom.disconnect();
        }

        base.LeaveToMainMenu();

        if (!modelSong.isNull)
        {
            LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(modelSong);
        }
    }

    public override void SendRibbonPackets()
    {
        base.SendRibbonPackets();
        // Sends the awarded ribbons and ranks as byte dictionaries built from this level's result.
        logicMultiplayerSendEventPackets.sendRibbonsAwarded(metaChallengeLevelResult.getAsDictByteForPacket(), metaChallengeLevelResult.getRanksAsDictByteForPacket());
    }
}
