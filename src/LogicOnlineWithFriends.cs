/*
 * Manages hosting and joining a room with friends. It keeps a friend list refreshed on a timer,
 * creates a friend room or joins the room of a friend chosen by list index, and polls the joined
 * room's network on each update. As in the community flow, only one MetaExternalRequestMatchMaking
 * runs at a time in currentRequest, and IsBusy reports whether one is pending. After a join it
 * registers for room errors, room-data updates and topology changes, each of which refreshes the
 * actor. disconnect and Dispose unregister them again.
 */
using System.Collections.Generic;
using System;
using Assets.src.com.galdetra.effect;

public class LogicOnlineWithFriends : ActorComponent
{
	MetaExternalRequestMatchMaking currentRequest;
	/// <summary>
	/// These are created once in the constructor so that the same delegate instances reach both the
	/// register and the unregister calls.
	/// </summary>
	Callback<MultiplayerRoomData> roomStateUpdate;
	Callback<bool> roomTopologyChanged;

	Callback refreshFriendListCallback;
	/// <summary>
	/// Handle to the pending self-rescheduling refresh, kept so that Dispose can destroy it.
	/// </summary>
	CallbackTimerEffect refreshFriendListTimer;

	public MultiplayerRoom myRoom;

	public List<MetaFriend> friendList;

	public bool hasErrorOccured;

	ViewBase m_view;

	public LogicOnlineWithFriends(ViewBase view)
	{
		m_view = view;
		roomStateUpdate = new Callback<MultiplayerRoomData>(OnRoomStateUpdate);
		roomTopologyChanged = new Callback<bool>(OnRoomTopologyChanged);
	}

	public override void destroy()
	{
		base.destroy();
		Dispose();
	}

	public void Dispose()
	{
		RemoveCallbacks();
		if (currentRequest != null)
		{
			currentRequest.clear();
			currentRequest = null;
		}
		if(refreshFriendListTimer != null) {
			refreshFriendListTimer.destroyAndRemoveFromActor ();
			refreshFriendListTimer = null;
		}
	}

	public List<string> getAsStringList()
	{
		// Returns null, not an empty list, until RefreshFriendList has run at least once.
		if (friendList == null) return null;
		List<string> res = new List<string>();
		for (int i = 0; i < friendList.Count; i++)
		{
			res.Add(friendList[i].friendName);
		}
		return res;
	}

	
	// ************* FRIENDS FUNCTIONS ***************

	public void RefreshFriendList()
	{

		// Reads the list, then schedules itself again after 5000 on a non-repeating timer. One
		// call therefore starts a refresh loop that runs until Dispose destroys the timer.
		friendList = SteamManager.GetFriendList ();
		refreshFriendListTimer = CallbackTimerEffect.addWaitCallFctToActor (actor, RefreshFriendList, 5000, false);
		m_view.refresh ();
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

	// ************* USER HOSTING  / CLIENT JOINING ***************

	public void CreateFriendRoom()
	{
		if (currentRequest == null)
		{
			MetaExternalRequestMatchMaking m = new MetaExternalRequestMatchMaking();
			m.successCallback = new Callback(onSuccessJoinRoom);
			m.errorCallback = new Callback(OnErrorCreateRoom);
			m.createRoom(true);
			currentRequest = m;
		}
	}

	public void JoinFriendRoomByIndex(int friendIndex)
	{
		// The count check rejects indexes past the end of the list. For example, index 2 needs a
		// Count of at least 3.
		if (currentRequest == null && friendList != null && friendList.Count >= friendIndex + 1)
		{
			MetaFriend friend = friendList[friendIndex];
			MetaExternalRequestMatchMaking m = new MetaExternalRequestMatchMaking();
			m.successCallback = new Callback(onSuccessJoinRoom);
			m.errorCallback = new Callback(OnErrorJoinRoom);
			m.JoinUserRoom(friend.friendId);
			currentRequest = m;
		}
	}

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
		// Unlike the community flow, this registers the room's error, data and topology callbacks;
		// RemoveCallbacks undoes all three.
		myRoom.RegisterOnRoomErrorCallback(new Callback<bool, int>(OnRoomError));
		myRoom.m_Matchmaker.RegisterRoomDataUpdateCallback(roomStateUpdate);
		myRoom.RegisterOnRoomTopologyChangedCallback(roomTopologyChanged);

		currentRequest.clear();
		currentRequest = null;
		actor.refresh();
	}

	void OnErrorCreateRoom()
	{
		Console.WriteLine("LogicOnlineWithFriends :: onErrorCreateRoom :: message = " + currentRequest.errorMsg);
		hasErrorOccured = true;
		if (currentRequest != null)
		{
			currentRequest.clear();
			currentRequest = null;
		}
	}

	void OnErrorGetFriendRoomList()
	{
		Console.WriteLine("LogicOnlineWithFriends :: OnErrorGetFriendRoomList :: message = " + currentRequest.errorMsg);
		hasErrorOccured = true;
		if (currentRequest != null)
		{
			currentRequest.clear();
			currentRequest = null;
		}
	}

	void OnErrorJoinRoom()
	{
		Console.WriteLine("LogicOnlineWithFriends :: OnErrorJoinRoom :: message = " + currentRequest.errorMsg);
		hasErrorOccured = true;
		if (currentRequest != null)
		{
			currentRequest.clear();
			currentRequest = null;
		}
	}

	public bool IsReadyToPlay()
	{
		return IsInsideRoom () && myRoom.roomState.hasTopology;
	}

	public bool IsInsideRoom()
	{
		return myRoom != null;
	}

	public bool IsBusy()
	{
		return currentRequest != null;
	}

	void OnRoomError(bool critical, int errorCode)
	{
		if (critical)
		{
			// Non-critical errors are ignored. A critical one drops the room before the flag is
			// raised.
			disconnect();
			hasErrorOccured = true;
		}
	}

	void OnRoomStateUpdate(MultiplayerRoomData roomData)
	{
		actor.refresh();
	}

	void OnRoomTopologyChanged(bool hostMigration)
	{
		actor.refresh();
	}

	public void disconnect()
	{
		if (!IsInsideRoom()) return;

		// Callbacks are removed while myRoom is still set, because RemoveCallbacks returns early
		// once the room is null.
		RemoveCallbacks();
		myRoom.disconnect();
		myRoom.UnregisterOnRoomErrorCallback();
		myRoom = null;
	}

	void RemoveCallbacks () {
		if (!IsInsideRoom()) return;
		myRoom.UnregisterOnRoomErrorCallback();
		myRoom.m_Matchmaker.UnregisterRoomDataUpdateCallback(roomStateUpdate);
		myRoom.UnregisterOnRoomTopologyChangedCallback(roomTopologyChanged);
	}
}
