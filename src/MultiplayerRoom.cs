/*
 * Wraps one joined room. The matchmaker reports errors and room data changes, the room state
 * reports membership changes, and after InitializeConnection a network layer carries packets. The
 * host answers state changes by publishing the player count and sending a topology packet. Clients
 * read topology packets and set hasTopology once they appear in the list. disconnect performs a
 * one-time teardown that starts by clearing the static Instance.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

// This class responsible for handling the network topology for a single room using appropriate MatchMaker and Network layer.
public class MultiplayerRoom
{
    // Singleton
    public static MultiplayerRoom Instance = null;
    public MultiplayerRoomState roomState;
    public MultiplayerRoomData roomData;
    public IMatchMaker m_Matchmaker;
    public INetwork m_Network;
    private Callback<bool, int> OnRoomError;
    private bool m_disposed = false;
    private Callback<MultiplayerRoomData> RoomDataUpdateCallback = null;

    public MultiplayerRoom(MultiplayerRoomData pDataOnJoined, IMatchMaker matchMaker)
    {
        // Each new room overwrites Instance, so it points to the most recently built room until
        // disconnect clears it.
        Instance = this;

        m_Matchmaker = matchMaker;
        m_Matchmaker.RegisterErrorCallback(new Callback<bool, int>(OnMatchmakingError));

        RoomDataUpdateCallback = new Callback<MultiplayerRoomData>(OnMultiplayerRoomDataUpdate);
        m_Matchmaker.RegisterRoomDataUpdateCallback(RoomDataUpdateCallback);

        roomState = new MultiplayerRoomState(m_Matchmaker, new Callback(this.OnRoomStateUpdate));

        roomData = pDataOnJoined;
    }

    public void InitializeConnection()
    {
        // Until this runs, m_Network is null and both send methods drop their packets.
        m_Network = SteamNetwork.Instance;
        m_Network.InitializeConnection(this);
        // LogicMatchMaking registers a second handler on the same network after this.
        m_Network.RegisterReceivePacketCallback(new Callback<byte[], uint>(this.OnNetworkPacketReceived));
    }

    public void RegisterOnRoomErrorCallback(Callback<bool, int> roomErrorCallback)
    {
        // Only one room-error callback is kept: registering again replaces it, and unregistering
        // sets it to null.
        OnRoomError = roomErrorCallback;
    }

    public void RegisterOnRoomTopologyChangedCallback(Callback<bool> roomTopologyChanged)
    {
        if (roomState == null)
        {
            return;
        }
        roomState.RegisterRoomMemberChangeCallback(roomTopologyChanged);
    }

    public void UnregisterOnRoomTopologyChangedCallback(Callback<bool> roomTopologyChanged)
    {
        if (roomState == null)
        {
            return;
        }
        roomState.UnregisterRoomMemberChangeCallback(roomTopologyChanged);
    }

    public void UnregisterOnRoomErrorCallback()
    {
        OnRoomError = null;
    }

    //--- Network Callbacks ---
    private void OnMatchmakingError(bool critical, int errorCode)
    {
        // A critical error leaves the room first. The registered room-error callback is still told
        // afterwards, for critical and non-critical errors alike.
        if (critical)
        {
            disconnect();
        }

		if (OnRoomError != null) {
			OnRoomError.callWithParams (critical, errorCode);
		}
    }
    private void OnNetworkPacketReceived(byte[] packetData, uint packetSize)
    {
        if (!roomState.IsHost())
        {
            NetworkReader reader = new NetworkReader(packetData);
            ushort packedId = reader.ReadUInt16();

            switch (packedId)
            {
                case (ushort)MetaMultiplayerEnum.ROOM_TOPOLOGY:
                    {
                        MetaMultiplayerPacketRoomTopo packet = new MetaMultiplayerPacketRoomTopo();
                        packet.fromByteArray(reader);
                        List<RoomMemberTopoData> memberList = packet.memberList;
                        // The topology is applied only if it lists this client's id. PlayerManager
                        // then updates from the whole list, and the scan stops at the first match.
                        for (int a = 0; a < memberList.Count; a++)
                        {
                            if (roomState.myClient.clientId == memberList[a].clientId)
                            {
                                roomState.hasTopology = true;
                                PlayerManager.instance.UpdateFromMemberList(memberList,roomState.allClients);
                                return;
                            }
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
           
        }

    }

    private void OnRoomStateUpdate()
    {
        if (roomState.IsHost())
        {
            // Only the host publishes the player count and resends the topology after a state
            // change.
            m_Matchmaker.SetNumPlayersRoomData(roomState.getNumPlayers());
            SendRoomTopology();
        }
    }

    private void OnNewClientConnected()
    {
        if (roomState.IsHost())
        {
            SendRoomTopology();
        }
    }

	private void SendRoomTopology()
	{
		MetaMultiplayerPacketRoomTopo packet = new MetaMultiplayerPacketRoomTopo ();
       	sendPacketReliable (packet);
	}

	private void OnMultiplayerRoomDataUpdate(MultiplayerRoomData aRoomData)
	{
		// Updates for another room id are ignored. A matching update replaces roomData and moves
		// the shared random seed to the room's seed when the two differ.
		if (roomData.id == aRoomData.id)
		{
			roomData = aRoomData;
            if(roomData.seed != MyMath.roomSeed)
            { MyMath.setRoomSeed(roomData.seed);}

		}
	}

    public void sendPacketUnreliable(MetaMultiplayerPacket packet)
    {
		if (m_Network != null) {
			byte[] data = packet.toByteArray ();
			// The last argument selects reliability: false here, true in sendPacketReliable.
			m_Network.SendPacket (data, (uint)data.Length, false);
		}
    }
    public void sendPacketReliable(MetaMultiplayerPacket packet)
    {
		if (m_Network != null) {
			byte[] data = packet.toByteArray ();
			m_Network.SendPacket (data, (uint)data.Length, true);
		}
    }

    public void disconnect()
    {
        // m_disposed makes every later call do nothing, so the teardown runs at most once.
        if (!m_disposed)
        {
            // Null Singleton first to avoid race conditions
            Instance = null;
            m_Matchmaker.UnregisterRoomDataUpdateCallback(RoomDataUpdateCallback);
            RoomDataUpdateCallback = null;
            roomState.Dispose();
            roomState = null;
            m_Matchmaker.LeaveRoom();
            m_Matchmaker = null;
            // The network is null if InitializeConnection never ran, so it is disposed only when
            // present.
            if (m_Network != null)
            {
                m_Network.Dispose();
                m_Network = null;
            }
            roomData = null;
            // Finally, PlayerManager's online information is cleared, and its player list and
            // players are reset.
            PlayerManager.instance.ClearOnlineInformation();
            PlayerManager.instance.FillGapsInPlayerList();
            PlayerManager.instance.ResetRewiredPlayers();
            m_disposed = true;
        }
    }
}
