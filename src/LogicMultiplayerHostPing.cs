/*
 * Pauses a client's level when the host falls silent. The host sends an unreliable ping at start
 * and then on a looping timer. Every other client sums the seconds since it last heard from the
 * host and calls the actor's pause(true) once that passes TIME_WITHOUT_PING. A packet of type 19
 * or any packet from the host's client id clears the count and unpauses. m_onlineGamePaused stops
 * pause and unpause from repeating, and neither acts while the lobby is open.
 */
using System;
using UnityEngine.Networking;

public class LogicMultiplayerHostPing : ActorComponent
{
    const float PING_TIME = 4000.0f;
    /// <summary>
    /// Compared with summed Time.deltaTime, so it is in seconds: at 60 frames per second, about 360
    /// frames without a host packet pause the game.
    /// </summary>
    const float TIME_WITHOUT_PING = 6.0f;

    ActorMultiplayerLevelLogic m_MultiplayerLevelLogic;
    Assets.src.com.jsb.effect.CallbackTimerEffect m_pingTimer;
    MetaMultiplayerPacketPing m_PingPacket;
    float m_timeWithoutPing;
    Callback<byte[], uint> packetReceiveCallback;
    bool m_onlineGamePaused;

    public LogicMultiplayerHostPing(ActorMultiplayerLevelLogic multiplayerLevelLogic)
    {
        m_MultiplayerLevelLogic = multiplayerLevelLogic;
        m_PingPacket = new MetaMultiplayerPacketPing();
        // Built once with this client's id and reused for every ping.
        m_PingPacket.clientId = m_MultiplayerLevelLogic.multiplayerRoom.roomState.myClient.clientId;
        packetReceiveCallback = new Callback<byte[], uint>(OnPacketReceived);
        m_MultiplayerLevelLogic.multiplayerRoom.m_Network.RegisterReceivePacketCallback(packetReceiveCallback);
    }

    public override void start()
    {
        base.start();

        SendPing();
        m_pingTimer = Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallFctToActor(MainGame.dummyActor, new Action(SendPing), PING_TIME, false);
        // Marked looping after creation, so the ping repeats until destroy removes the timer.
        m_pingTimer.isLoop = true;
    }

    public override void destroy()
    {
        base.destroy();
        m_pingTimer.destroyAndRemoveFromActor();
        m_pingTimer = null;

        // The receive callback is only unregistered when the actor, room and network still exist.
        if (m_MultiplayerLevelLogic == null)
        {
            return;
        }
        if (m_MultiplayerLevelLogic.multiplayerRoom == null)
        {
            return;
        }
        if (m_MultiplayerLevelLogic.multiplayerRoom.m_Network == null)
        {
            return;
        }

        m_MultiplayerLevelLogic.multiplayerRoom.m_Network.UnregisterReceivePacketCallback(packetReceiveCallback);
    }

    public override void update()
    {
        base.update();

        if (!m_MultiplayerLevelLogic.IsHost())
        {
            m_timeWithoutPing += UnityEngine.Time.deltaTime;

            if(m_timeWithoutPing > TIME_WITHOUT_PING)
            {
                PauseOnlineGame();
            }
        }
        else
        {
            // The host unpauses every frame, so a client that was paused and then became host
            // resumes here.
            UnpauseOnlineGame();
        }
    }

    void OnPacketReceived(byte[] packetData, uint packetSize)
    {
        if (!m_MultiplayerLevelLogic.IsHost())
        {
            // Reads the header as a ushort packet type followed by a ulong sender client id.
            NetworkReader packet = new NetworkReader(packetData);

            ushort packetType = packet.ReadUInt16();
            ulong sendClientId = packet.ReadUInt64();

            if (packetType == 19 || m_MultiplayerLevelLogic.multiplayerRoom.roomState.IsHostClientId(sendClientId))
            {
                m_timeWithoutPing = 0;
                UnpauseOnlineGame();
            }
        }
    }

    void SendPing()
    {
        if (m_MultiplayerLevelLogic.IsHost())
        {
            m_MultiplayerLevelLogic.multiplayerRoom.sendPacketUnreliable(m_PingPacket);
        }
    }

    void PauseOnlineGame()
    {
        if (m_MultiplayerLevelLogic.logicMultiplayerLobby.InLobby)
        {
            return;
        }

        if (!m_onlineGamePaused)
        {
            m_MultiplayerLevelLogic.pause(true);
            m_onlineGamePaused = true;
        }
    }

    void UnpauseOnlineGame()
    {
        if (m_MultiplayerLevelLogic.logicMultiplayerLobby.InLobby)
        {
            return;
        }

        if (m_onlineGamePaused)
        {
            m_MultiplayerLevelLogic.pause(false);
            m_onlineGamePaused = false;
        }
    }
}
