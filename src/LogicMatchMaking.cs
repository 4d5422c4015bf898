/*
 * Drives matchmaking for one actor. findBestRoom searches for a room with enough free slots, and
 * joinRandomRoom joins any room; both fall back to creating a room when the search fails. Only one
 * request runs at a time, tracked in currentRequest. Once a room is joined, its network is polled
 * on every update and its error and packet callbacks point back here. isReadyToPlay needs the room
 * state's hasTopology flag, which MultiplayerRoom sets when a topology listing this client
 * arrives.
 */
using UnityEngine;
using UnityEngine.Networking;
using Assets.Plugins.jalvelix.jalvelixEngine;

public class LogicMatchMaking : ActorComponent {
    // Epicly important. Store a reference to wait for the current request or cancel.
    private MetaExternalRequestMatchMaking currentRequest;
    public MultiplayerRoom myRoom;
    /// <summary>
    /// Kept in a field so that the same delegate registered on join can be unregistered in
    /// removeCallback.
    /// </summary>
    private Callback<byte[], uint> packetReceivedCallback = null;
    private bool hasErrorOccured; //This should trigger the disconnection

    public LogicMatchMaking()
    {
        packetReceivedCallback = new Callback<byte[], uint>(OnPacketReceived);
        currentRequest = null;
    }

	private void OnPacketReceived(byte[] packetData, uint packetSize)
	{
		// The first two bytes of each packet are read as its id. Only a room topology packet
		// refreshes the actor; other ids are ignored.
		NetworkReader reader = new NetworkReader(packetData);
		ushort packedId = reader.ReadUInt16();

		if (packedId == (ushort)MetaMultiplayerEnum.ROOM_TOPOLOGY)
		{
            actor.refresh ();
		}
	}

    public override void destroy()
    {
        base.destroy();
        stopAllSearchs();
    }

    public override void update()
    {
        base.update();

        pollNetwork();
    }

    // Poll socket every update
    private void pollNetwork()
    {
		if (myRoom != null) {
            myRoom.m_Network.PollReceivePackets();
		}
    }

	public void findBestRoom()
	{
		// A non-null currentRequest means a search is in flight, so a second call is ignored
		// instead of starting a parallel request.
		if (currentRequest != null)
		{
			return;
		}
		tryToJoinRoom();
		actor.refresh();
	}

    public void joinRandomRoom()
    {
        if(currentRequest != null)
        {
            return;
        }
        MetaExternalRequestMatchMaking myRequest = new MetaExternalRequestMatchMaking();
        myRequest.successCallback = new Callback(onSuccessJoinRoom);
        myRequest.errorCallback = new Callback(onErrorFindingRoom);
        myRequest.joinRandomRoom();

        currentRequest = myRequest;
		actor.refresh ();
    }

	private void createRoom()
	{
		MetaExternalRequestMatchMaking myRequest = new MetaExternalRequestMatchMaking();
		myRequest.successCallback = new Callback(onSuccessJoinRoom);
		myRequest.errorCallback = new Callback(onErrorCreateRoom);
		myRequest.createRoom(false);
		currentRequest = myRequest;
	}

	private void tryToJoinRoom()
	{
		MetaExternalRequestMatchMaking myRequest = new MetaExternalRequestMatchMaking();
		myRequest.successCallback = new Callback(onSuccessJoinRoom);
		myRequest.errorCallback = new Callback(onErrorFindingRoom);

		// The count passed on is the per-game maximum minus the local players. For example, a
		// maximum of 4 with 1 local player gives 3.
		int remainingPlayers = ModelPlayerEnum.getPlayerMaxPerGame () - PlayerManager.instance.getNumLocalPlayers ();
		myRequest.findRoomWith(remainingPlayers);
		currentRequest = myRequest;
	}

    private void onSuccessJoinRoom()
    {
        // Any room already held is left, and its error callback cleared, before the new room
        // replaces it.
        if (isInsideRoom())
        {
            myRoom.disconnect();
            myRoom.UnregisterOnRoomErrorCallback();
            myRoom = null;
        }

        // currentRequest must still be set here because joinedRoom is read from it. It is cleared
        // only after the room is wired up.
        myRoom = currentRequest.joinedRoom;
        myRoom.InitializeConnection(); // Get the Steam specific network components.
        myRoom.RegisterOnRoomErrorCallback(new Callback<bool, int>(OnRoomError));
        myRoom.m_Network.RegisterReceivePacketCallback(packetReceivedCallback);

        currentRequest.clear();
        currentRequest = null;
        actor.refresh();
    }

    private void OnRoomError(bool critical, int errorCode)
    {
        // Only critical errors leave the room and set the flag read by HasErrorOccured.
        if (critical)
        {
            disconnect();
            hasErrorOccured = true;
        }
    }

    private void OnRoomTopologyChanged(bool hostMigration)
    {
        actor.refresh();
    }

    private void onErrorFindingRoom()
    {
        if (currentRequest != null)
        {
            currentRequest.clear();
            currentRequest = null;
        }

		// The old request is cleared first because createRoom overwrites currentRequest. A failed
		// room creation then ends matchmaking with no retry.
		createRoom ();
        actor.refresh();
    }

    private void onErrorCreateRoom()
    {
        System.Console.WriteLine("LogicMatchmaking :: onErrorCreateRoom :: message = " + currentRequest.errorMsg);
        hasErrorOccured = true;
        if (currentRequest != null)
        {
            currentRequest.clear();
            currentRequest = null;
        }
    }

    public void disconnect()
    {
        if (!isInsideRoom())
        { return; }

        // Callbacks are unhooked before the room is disconnected, because removeCallback reads
        // myRoom.m_Network and the room's disconnect sets it to null.
        removeCallback();

        myRoom.disconnect();
        myRoom.UnregisterOnRoomErrorCallback();
        myRoom = null;
    }

    public void stopAllSearchs()
    {
        stopCurrentSearch();
        removeCallback();
    }

    private void stopCurrentSearch()
    {
        if (currentRequest != null)
        {
            // stop cancels the request before clear releases it. Nulling the field lets new
            // searches start again.
            currentRequest.stop();
            currentRequest.clear();
            currentRequest = null;
        }
    }

    private void removeCallback()
    {
        if (!isInsideRoom())
        { return; }

        myRoom.UnregisterOnRoomErrorCallback();
        myRoom.m_Network.UnregisterReceivePacketCallback(packetReceivedCallback);
    }

    public bool isReadyToPlay()
    {
        return (isInsideRoom() && myRoom.roomState.hasTopology);
    }

    public bool HasErrorOccured()
    {
        return hasErrorOccured;
    }


    // Return ModelPlayerEnum.NULL if there's no player to be waited, else return the first player.
    public ModelPlayer getWaitingForPlayer()
    {
        // Outside a room no player is awaited. Inside one, the first player that PlayerManager has
        // not assigned is reported.
        if (!isInsideRoom())
        {return ModelPlayerEnum.NULL;}

        MetaPlayer unassignedPlayer = PlayerManager.instance.getFirstUnassignedPlayer();
        if (unassignedPlayer != null)
        {
            return unassignedPlayer.modelPlayer;
        }
        else
        {
            return ModelPlayerEnum.NULL;
        }

    }

    public bool isInsideRoom()
	{
        return myRoom != null;
	}
}
