/*
 * Drives the community-room flow: creating a named room with a password, searching the room list,
 * and joining a room by id. Each step goes through a single MetaExternalRequestMatchMaking held in
 * currentRequest. A new request starts only while currentRequest is null, so a call made while one
 * is pending is silently dropped. Success callbacks copy the result (the joined room or the room
 * list) out of the request, clear it, and refresh the actor or the view. Error callbacks set
 * hasErrorOccured and clear the request. Once inside a room, update polls its network every frame.
 */
using System.Collections.Generic;

public class LogicOnlineCommunity : ActorComponent
{
	MetaExternalRequestMatchMaking currentRequest;

	public MultiplayerRoom myRoom;

	List<MultiplayerRoomData> m_RoomList;
	public bool hasErrorOccured;

	ViewBase m_view;

	public LogicOnlineCommunity(ViewBase view)
	{
		m_view = view;
	}

	public List<MultiplayerRoomData> GetRoomList()
	{
		return m_RoomList;
	}

	public bool IsReadyToPlay()
	{
		// Being inside a room is not enough: the room state must also report a topology before
		// play can start.
		return IsInsideRoom() && myRoom.roomState.hasTopology;
	}

	public override void destroy()
	{
		base.destroy();
		Dispose();
	}

	/// <summary>
	/// This only cancels a pending request; a room that has already been joined stays connected.
	/// </summary>
	public void Dispose()
	{
		if (currentRequest != null)
		{
			currentRequest.clear();
			currentRequest = null;
		}
	}

	public void CreateRoom(string roomName, string password)
	{
		if (currentRequest == null)
		{
			MetaExternalRequestMatchMaking m = new MetaExternalRequestMatchMaking();
			m.successCallback = new Callback(onSuccessJoinRoom);
			m.errorCallback = new Callback(OnErrorCreateRoom);
			m.createCommunityRoom(roomName, password);
			currentRequest = m;
		}
	}

	public void GetCommunityRooms(string searchString)
	{
		if (currentRequest == null)
		{
			MetaExternalRequestMatchMaking m = new MetaExternalRequestMatchMaking();
			m.successCallback = new Callback(onSuccessSearchRoom);
			m.errorCallback = new Callback(OnErrorCreateRoom);
			m.GetCommunityRoomList(searchString);
			currentRequest = m;
		}
	}

	public void JoinRoom(ulong roomId)
	{
		if (currentRequest == null)
		{
			MetaExternalRequestMatchMaking m = new MetaExternalRequestMatchMaking();
			m.successCallback = new Callback(onSuccessJoinRoom);
			m.errorCallback = new Callback(OnErrorJoinRoom);
			m.joinRoom(roomId, false);
			currentRequest = m;
		}
	}

	/// <summary>
	/// Both create and join end here. Any room already held is disconnected and released before the
	/// request's room is taken and its connection started. currentRequest is read before it is
	/// cleared, so the clear must stay after the handoff.
	/// </summary>
	void onSuccessJoinRoom()
	{
		if (IsInsideRoom())
		{
			myRoom.disconnect();
			myRoom.UnregisterOnRoomErrorCallback();
			myRoom = null;
		}
		myRoom = currentRequest.joinedRoom;
		myRoom.InitializeConnection();

		currentRequest.clear();
		currentRequest = null;
		actor.refresh();
	}

	void onSuccessSearchRoom()
	{
		// GetRoomList returns null until the first search succeeds.
		m_RoomList = currentRequest.m_RoomList;
		currentRequest.clear();
		currentRequest = null;
		m_view.refresh();
	}

	public bool IsInsideRoom()
	{
		return myRoom != null;
	}	

	void OnErrorCreateRoom()
	{
		// GetCommunityRooms also uses this as its error handler. The flag stays true until
		// something outside this class resets it.
		hasErrorOccured = true;
		if (currentRequest != null)
		{
			currentRequest.clear();
			currentRequest = null;
		}
	}

	void OnErrorJoinRoom()
	{
		hasErrorOccured = true;
		if (currentRequest != null)
		{
			currentRequest.clear();
			currentRequest = null;
		}
	}

	public override void update()
	{
		base.update();
		pollNetwork();
	}

	void pollNetwork()
	{
		if (myRoom != null)
		{
			myRoom.m_Network.PollReceivePackets();
		}
	}
}
