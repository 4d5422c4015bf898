using Rewired;
using UnityEngine;

#if UNITY_ANDROID && !AMAZON_BUILD
using RewiredConsts;
#endif

public class LogicMultiplayerLobby : ActorComponent
{
    const float LOBBY_WAIT_TIME = 15;

    ActorMultiplayerLevelLogic levelLogic;
    bool m_InLobby;
    float m_waitTimeLeft = 0;
    UI_Lobby lobbyUI;
    Callback<bool> m_roomMemberChangeCallback;
    int m_hostSendTick;

    public LogicMultiplayerLobby(ActorMultiplayerLevelLogic pActorMultiplayer)
    {
        levelLogic = pActorMultiplayer;
        m_roomMemberChangeCallback = new Callback<bool>(OnRoomMemberChange);
        levelLogic.multiplayerRoom.roomState.RegisterRoomMemberChangeCallback(m_roomMemberChangeCallback);
    }

    public void InitLobby()
    {
        m_InLobby = true;
        m_waitTimeLeft = LOBBY_WAIT_TIME;

        lobbyUI = new UI_Lobby(levelLogic);
    }

    public override void destroy()
    {
        if (lobbyUI != null)
        {
            lobbyUI.destroy();
        }

        if (levelLogic.multiplayerRoom != null && levelLogic.multiplayerRoom.roomState != null)
        {
            levelLogic.multiplayerRoom.roomState.UnregisterRoomMemberChangeCallback(m_roomMemberChangeCallback);
        }
        m_roomMemberChangeCallback = null;

        base.destroy();
    }

    public override void refresh()
    {
        base.refresh();

        if (lobbyUI != null)
        {
            lobbyUI.refresh();
        }
    }

    public override void update()
    {
        base.update();

        if (m_InLobby)
        {
            if (levelLogic.mode == MultiplayerModeEnum.OnlineGlobalMatchmaking)
            {
                if (levelLogic.IsHost())
                {
                    m_waitTimeLeft -= Time.unscaledDeltaTime;

                    if (m_waitTimeLeft <= 0)
                    {
                        ExitLobby();
                    }
                    else
                    {
                        if (m_hostSendTick % 30 == 0)
                        {
                            levelLogic.logicMultiplayerSendEventPackets.sendLobbyUpdate(m_waitTimeLeft);
                        }
                        m_hostSendTick++;

                        if (m_hostSendTick > 60)
                        {
                            m_hostSendTick = 0;
                        }
                    }
                }

                if (lobbyUI != null)
                {
                    lobbyUI.m_waitTimeLeft = m_waitTimeLeft;
                }
                refresh();
            }
            else if (!IsQuitPopupDisplayed())
            {
                if (levelLogic.IsHost() && PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_START_ONLINE_GAME))
                {
                    ExitLobby();
                }

                if (CanInviteFriends() && PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_INVITE_FRIENDS))
                {
                    OpenInviteFriends();
                }
            }
        }
    }

    void OnRoomMemberChange(bool hostMigration)
    {
        if (m_InLobby && hostMigration && levelLogic.IsHost())
        {
            if(levelLogic.multiplayerRoom.roomData.isGameStarted)
            {
                m_waitTimeLeft = LOBBY_WAIT_TIME;
            }
           
            levelLogic.multiplayerRoom.m_Matchmaker.SetGameStarted(false);
            levelLogic.multiplayerRoom.m_Matchmaker.SetCurrentSongRoomData(ModelStoryCheckpointEnum.NULL);
            levelLogic.multiplayerRoom.m_Matchmaker.SetNumSongPlayedRoomDate(0);
            levelLogic.multiplayerRoom.m_Matchmaker.SetSongsPlayedRoomData(new System.Collections.Generic.List<ushort>());
        }
    }

    public bool CanInviteFriends()
    {
        return levelLogic.mode == MultiplayerModeEnum.OnlineWithFriends && PlayerManager.instance.getNumActivePlayers() < ModelPlayerEnum.getPlayerMaxPerGame();
    }


    bool IsQuitPopupDisplayed()
    {
        return levelLogic.logicUIMultiplayerPause.IsQuitPopupDisplayed;
    }

    void OpenInviteFriends()
    {
        levelLogic.multiplayerRoom.m_Matchmaker.OpenFriendsInviteUI();
    }

    public void ExitLobby(ModelStoryCheckpoint songToPlay = null)
    {
        if (m_InLobby)
        {
            m_InLobby = false;
            lobbyUI.Close();
            lobbyUI = null;

            if (levelLogic.IsHost())
            {
                levelLogic.logicMultiplayerSendEventPackets.sendGameStarted();
                levelLogic.multiplayerRoom.m_Matchmaker.SetGameStarted(true);
            }
            levelLogic.logicMultiplayerStartLevel.InitializeRun(songToPlay);
        }
    }

    public void SetWaitTime(float waitTimeLeft)
    {
        m_waitTimeLeft = waitTimeLeft;
    }

    public bool InLobby
    {
        get
        {
            return m_InLobby;
        }
    }
}
