

/// <summary>
/// Joins one room by id and, once connected, launches an online game. start sends the join request,
/// and on success the room's connection is started. update then polls the room's packets each frame
/// until its state has a topology, at which point the game starts and this component removes
/// itself. A join error, or a community room with a password, runs the error callback and removes
/// the component.
/// </summary>
public class LogicJoinInvitedLobby : ActorComponent {

    private ulong m_roomToJoinId = 0;
    private MetaExternalRequestMatchMaking m_JoinRequest = null;
    private Callback m_ErrorCallback;     // triggered when join error occurrs

    private MultiplayerRoom myRoom;

	public LogicJoinInvitedLobby(ulong roomId, Callback errorCallback) {
        m_roomToJoinId = roomId;
        m_ErrorCallback = errorCallback;
	}
	
	public override void start() {
        base.start();

        m_JoinRequest = new MetaExternalRequestMatchMaking();
        m_JoinRequest.successCallback = new Callback(OnJoinSuccess);
        m_JoinRequest.errorCallback = new Callback(OnJoinError);
        m_JoinRequest.joinRoom(m_roomToJoinId, false); 
    }
	
	public override void destroy ()
    {
        base.destroy();

        m_ErrorCallback = null;
        m_JoinRequest = null;
	}

    public override void update()
    {
        // Skips polling and the start check once destroyed, since myRoom may still be set at that
        // point.
        if (destroyed)
            return;

        base.update();
        pollNetwork();

        if (IsReadyToPlay())
        {
            MultiplayerLevelScene.StartOnlineMultiplayerGame(myRoom, myRoom.roomData.mode);     // start online multiplayer game, nothing guarantees that my room is joined, we need to check it in multiplayer level scene
            this.destroyAndRemoveFromActor();   // kill our lobby wait
        }
    }

   
    private void pollNetwork()
    {
        if ((myRoom != null))
            myRoom.m_Network.PollReceivePackets();
    }

    private bool IsReadyToPlay()
    {
        // Ready needs both a joined room and a topology in its state.
        return IsInsideRoom() && myRoom.roomState.hasTopology;
    }

    private bool IsInsideRoom()
    {
        return myRoom != null;
    }

    private void OnJoinSuccess()
    {
        UnityEngine.Debug.Log("OnJoinSuccess");

        myRoom = m_JoinRequest.joinedRoom;
        m_JoinRequest = null;

        // Community rooms with a non-empty password are not entered this way: the room is left and
        // the join is handled as a failure.
        if (myRoom.roomData.mode == MultiplayerModeEnum.OnlineWithCommunity && myRoom.roomData.password != string.Empty)
        {
            myRoom.disconnect();    // disconnect if room has password (if joined using deeplink)
            myRoom = null;
            OnJoinError();
            return;
        }

        myRoom.InitializeConnection();
    }

    private void OnJoinError()
    {
        UnityEngine.Debug.Log("OnJoinError");
        m_JoinRequest = null;
        TriggerErrorCallback();
        destroyAndRemoveFromActor();
    }

    private void TriggerErrorCallback()
    {
        if (m_ErrorCallback != null)
            m_ErrorCallback.call();
    }
	
}
