// The online rooms over Steam lobbies: a room is a lobby, its shared state is lobby data, each client's player count, readiness and points are member data, and lobby events become the room callbacks.
using System;
using System.Collections.Generic;
using Steamworks;

/// <summary>
/// Holds one room at a time in m_Lobby, which is Nil outside a room. Room state lives as lobby data
/// and each client's state as member data, all stored as text and read back through readInt, so a
/// missing or unreadable value turns into a default instead of an error. Lobby events reach
/// OnLobbyChatUpdate and OnLobbyDataUpdate and are passed on to the registered callback lists.
/// </summary>
public class SteamMatchmaker : IMatchMaker
{
	public const int ERROR_CREATE_ROOM = 1;
	public const int ERROR_JOIN_ROOM = 2;

	/// <summary>
	/// KEY_NUM_PLAYERS and MEMBER_NUM_PLAYERS are the same text but live in different stores: the
	/// first is a lobby key, the second a key on each member, so they do not overwrite each other.
	/// </summary>
	const string KEY_SEED = "seed";
	const string KEY_MODE = "mode";
	const string KEY_NAME = "name";
	const string KEY_PASSWORD = "password";
	const string KEY_STARTED = "started";
	const string KEY_SONG = "song";
	const string KEY_NUM_SONG_PLAYED = "numSongPlayed";
	const string KEY_NUM_PLAYERS = "numPlayers";
	const string KEY_SONGS_PLAYED = "songsPlayed";
	const string MEMBER_NUM_PLAYERS = "numPlayers";
	const string MEMBER_READY = "ready";
	const string MEMBER_BP = "bp";

	static SteamMatchmaker s_Instance;

	/// <summary>
	/// Built on first use; Dispose clears s_Instance, so the next read builds a fresh matchmaker
	/// with new event registrations.
	/// </summary>
	public static SteamMatchmaker Instance {
		get {
			if (s_Instance == null)
				s_Instance = new SteamMatchmaker();
			return s_Instance;
		}
	}

	/// <summary>
	/// m_Owner is the last owner seen; checkHostMigration compares the live owner against it to
	/// tell when the host changes.
	/// </summary>
	CSteamID m_Lobby = CSteamID.Nil;
	CSteamID m_Owner = CSteamID.Nil;
	/// <summary>
	/// The user this game entered the lobby as.
	/// </summary>
	CSteamID m_Me = CSteamID.Nil;
	/// <summary>
	/// The event registrations live as long as these fields; IsInitialized reads m_LobbyChatUpdate
	/// as the sign that they are still active.
	/// </summary>
	Steamworks.Callback<LobbyChatUpdate_t> m_LobbyChatUpdate;
	Steamworks.Callback<LobbyDataUpdate_t> m_LobbyDataUpdate;

	/// <summary>
	/// The lists allow duplicates: a callback registered twice fires twice, and one Unregister
	/// removes a single occurrence.
	/// </summary>
	List<Callback<bool, int>> m_ErrorCallbacks = new List<Callback<bool, int>>();
	List<Callback<MultiplayerRoomData>> m_RoomDataCallbacks = new List<Callback<MultiplayerRoomData>>();
	List<Callback<MultiplayerClient>> m_MemberDataCallbacks = new List<Callback<MultiplayerClient>>();
	List<Callback<MultiplayerClient>> m_MemberJoinedCallbacks = new List<Callback<MultiplayerClient>>();
	List<Callback<ulong>> m_MemberLeftCallbacks = new List<Callback<ulong>>();
	List<Callback<ulong>> m_HostMigrationCallbacks = new List<Callback<ulong>>();

	public SteamMatchmaker()
	{
		m_LobbyChatUpdate = Steamworks.Callback<LobbyChatUpdate_t>.Create(OnLobbyChatUpdate);
		m_LobbyDataUpdate = Steamworks.Callback<LobbyDataUpdate_t>.Create(OnLobbyDataUpdate);
	}

	public bool IsInitialized()
	{
		return m_LobbyChatUpdate != null;
	}

	/// <summary>
	/// Leaves the room before dropping the event registrations. s_Instance is cleared only when it
	/// is this object, so disposing a separately built matchmaker leaves the shared one in place.
	/// </summary>
	public void Dispose()
	{
		LeaveRoom();
		if (m_LobbyChatUpdate != null) {
			m_LobbyChatUpdate.Dispose();
			m_LobbyChatUpdate = null;
		}
		if (m_LobbyDataUpdate != null) {
			m_LobbyDataUpdate.Dispose();
			m_LobbyDataUpdate = null;
		}
		if (s_Instance == this)
			s_Instance = null;
	}

	#region CALLBACK REGISTRATION
	public void RegisterErrorCallback(Callback<bool, int> errorCallback) { m_ErrorCallbacks.Add(errorCallback); }
	public void UnregisterErrorCallback(Callback<bool, int> errorCallback) { m_ErrorCallbacks.Remove(errorCallback); }
	public void RegisterRoomDataUpdateCallback(Callback<MultiplayerRoomData> roomDataUpdateCallback) { m_RoomDataCallbacks.Add(roomDataUpdateCallback); }
	public void UnregisterRoomDataUpdateCallback(Callback<MultiplayerRoomData> roomDataUpdateCallback) { m_RoomDataCallbacks.Remove(roomDataUpdateCallback); }
	public void RegisterRoomMemberDataUpdateCallback(Callback<MultiplayerClient> roomMemberDataUpdateCallback) { m_MemberDataCallbacks.Add(roomMemberDataUpdateCallback); }
	public void UnregisterRoomMemberDataUpdateCallback(Callback<MultiplayerClient> roomMemberDataUpdateCallback) { m_MemberDataCallbacks.Remove(roomMemberDataUpdateCallback); }
	public void RegisterRoomMemberJoinedCallback(Callback<MultiplayerClient> roomMemberJoinedCallback) { m_MemberJoinedCallbacks.Add(roomMemberJoinedCallback); }
	public void UnregisterRoomMemberJoinedCallback(Callback<MultiplayerClient> roomMemberJoinedCallback) { m_MemberJoinedCallbacks.Remove(roomMemberJoinedCallback); }
	public void RegisterRoomMemberLeftCallback(Callback<ulong> roomMemberLeftCallback) { m_MemberLeftCallbacks.Add(roomMemberLeftCallback); }
	public void UnregisterRoomMemberLeftCallback(Callback<ulong> roomMemberLeftCallback) { m_MemberLeftCallbacks.Remove(roomMemberLeftCallback); }
	public void RegisterHostMigrationCallback(Callback<ulong> hostMigrationCallback) { m_HostMigrationCallbacks.Add(hostMigrationCallback); }
	public void UnregisterHostMigrationCallback(Callback<ulong> hostMigrationCallback) { m_HostMigrationCallbacks.Remove(hostMigrationCallback); }
	#endregion

	#region ROOMS
	/// <summary>
	/// A private room is for friends (found through them); the others are open to matchmaking.
	/// </summary>
	public void CreateRoom(int numActivePlayers, int randomSeed, bool privateRoom, Callback<MultiplayerRoomData> successCallback)
	{
		// The one flag picks both the lobby type and the mode stored in KEY_MODE, and listRooms
		// filters on that mode.
		ELobbyType type = privateRoom ? ELobbyType.k_ELobbyTypeFriendsOnly : ELobbyType.k_ELobbyTypePublic;
		MultiplayerModeEnum mode = privateRoom ? MultiplayerModeEnum.OnlineWithFriends : MultiplayerModeEnum.OnlineGlobalMatchmaking;
		createLobby(type, mode, numActivePlayers, randomSeed, string.Empty, string.Empty, successCallback);
	}

	public void CreateCommunityRoom(int numActivePlayers, int randomSeed, string roomName, string password, Callback<MultiplayerRoomData> successCallback)
	{
		createLobby(ELobbyType.k_ELobbyTypePublic, MultiplayerModeEnum.OnlineWithCommunity, numActivePlayers, randomSeed, roomName, password, successCallback);
	}

	/// <summary>
	/// Leaves any current room first, because m_Lobby can hold only one. An invalid lobby reports
	/// the non-critical ERROR_CREATE_ROOM, and the success callback is not called. enterLobby runs
	/// before the data is written, so this client is marked ready in the new lobby. The data passed
	/// to the callback is read back from the lobby itself.
	/// </summary>
	void createLobby(ELobbyType type, MultiplayerModeEnum mode, int numActivePlayers, int randomSeed, string roomName, string password, Callback<MultiplayerRoomData> successCallback)
	{
		LeaveRoom();
		CSteamID lobby = SteamMatchmaking.CreateLobby(type, ModelPlayerEnum.getPlayerMaxPerGame());
		if (!lobby.IsValid()) {
			triggerError(false, ERROR_CREATE_ROOM);
			return;
		}
		enterLobby(lobby);
		SteamMatchmaking.SetLobbyData(lobby, KEY_SEED, randomSeed.ToString());
		SteamMatchmaking.SetLobbyData(lobby, KEY_MODE, ((int)mode).ToString());
		SteamMatchmaking.SetLobbyData(lobby, KEY_NAME, roomName ?? string.Empty);
		SteamMatchmaking.SetLobbyData(lobby, KEY_PASSWORD, password ?? string.Empty);
		SteamMatchmaking.SetLobbyData(lobby, KEY_STARTED, "0");
		// Other clients' listRooms filters on this count, so it must start at the local player
		// count; SetNumPlayersRoomData changes it later.
		SteamMatchmaking.SetLobbyData(lobby, KEY_NUM_PLAYERS, numActivePlayers.ToString());
		if (successCallback != null)
			successCallback.callWithParams(readRoomData(lobby));
	}

	public void JoinRoom(ulong roomId, Callback<MultiplayerRoomData> successCallback)
	{
		CSteamID lobby = new CSteamID(roomId);
		// Asking for the room already held reports its data without leaving and joining again.
		if (lobby == m_Lobby) {
			if (successCallback != null)
				successCallback.callWithParams(readRoomData(lobby));
			return;
		}
		LeaveRoom();
		if (!SteamMatchmaking.JoinLobby(lobby)) {
			triggerError(false, ERROR_JOIN_ROOM);
			return;
		}
		enterLobby(lobby);
		if (successCallback != null)
			successCallback.callWithParams(readRoomData(lobby));
	}

	/// <summary>
	/// Joins the first matchmaking room with space for the local players, or makes one.
	/// </summary>
	public void JoinRandomRoom(int randomSeed, int numActivePlayers, Callback<MultiplayerRoomData> successCallback)
	{
		// listRooms already drops the current room and rooms that are too full; started games are
		// skipped here. For example, with 2 local players and a maximum of 4, the first unstarted
		// room that shows at most 2 players is joined. If there is none, a public room is created
		// with this seed.
		List<MultiplayerRoomData> rooms = listRooms(MultiplayerModeEnum.OnlineGlobalMatchmaking, numActivePlayers);
		for (int i = 0; i < rooms.Count; i++) {
			if (rooms[i].isGameStarted)
				continue;
			JoinRoom(rooms[i].id, successCallback);
			return;
		}
		CreateRoom(numActivePlayers, randomSeed, false, successCallback);
	}

	public void GetRoomList(Callback<List<MultiplayerRoomData>> successCallback)
	{
		// Passing 0 players turns off the space filter, so full rooms are listed too.
		successCallback.callWithParams(listRooms(MultiplayerModeEnum.OnlineGlobalMatchmaking, 0));
	}

	public void GetRoomList(int numPlayers, Callback<List<MultiplayerRoomData>> successCallback)
	{
		successCallback.callWithParams(listRooms(MultiplayerModeEnum.OnlineGlobalMatchmaking, numPlayers));
	}

	/// <summary>
	/// The rooms the friends are in, once each.
	/// </summary>
	public void GetFriendsRoomList(Callback<List<MultiplayerRoomData>> successCallback)
	{
		List<MultiplayerRoomData> rooms = new List<MultiplayerRoomData>();
		int n = SteamFriends.GetFriendCount(EFriendFlags.k_EFriendFlagImmediate);
		for (int i = 0; i < n; i++) {
			// Friends who are in no game, or in a game without a lobby, give an invalid id and are
			// skipped.
			CSteamID lobby = lobbyOfUser(SteamFriends.GetFriendByIndex(i, EFriendFlags.k_EFriendFlagImmediate));
			if (!lobby.IsValid())
				continue;
			// Two friends in the same lobby would otherwise add the room twice.
			bool known = false;
			for (int j = 0; j < rooms.Count; j++) {
				if (rooms[j].id == lobby.m_SteamID)
					known = true;
			}
			if (!known)
				rooms.Add(readRoomData(lobby));
		}
		successCallback.callWithParams(rooms);
	}

	/// <summary>
	/// Community rooms whose name holds the search text (any case); an empty search lists all.
	/// </summary>
	public void GetCommunityRoomList(string searchString, Callback<List<MultiplayerRoomData>> successCallback)
	{
		List<MultiplayerRoomData> all = listRooms(MultiplayerModeEnum.OnlineWithCommunity, 0);
		List<MultiplayerRoomData> rooms = new List<MultiplayerRoomData>();
		// Both sides are lowercased, so a search for "Rock" finds a room named "rock club". A null
		// search counts as empty.
		string search = (searchString ?? string.Empty).ToLower();
		for (int i = 0; i < all.Count; i++) {
			if (search.Length == 0 || (all[i].roomName ?? string.Empty).ToLower().Contains(search))
				rooms.Add(all[i]);
		}
		successCallback.callWithParams(rooms);
	}

	public void GetUserRoom(ulong userId, Callback<List<MultiplayerRoomData>> successCallback)
	{
		List<MultiplayerRoomData> rooms = new List<MultiplayerRoomData>();
		// The list holds zero or one room.
		CSteamID lobby = lobbyOfUser(new CSteamID(userId));
		if (lobby.IsValid())
			rooms.Add(readRoomData(lobby));
		successCallback.callWithParams(rooms);
	}

	public void LeaveRoom()
	{
		if (!m_Lobby.IsValid())
			return;
		// The fields are cleared before leaving, so late events for the old lobby fail the m_Lobby
		// checks in the event handlers and are dropped.
		CSteamID lobby = m_Lobby;
		m_Lobby = CSteamID.Nil;
		m_Owner = CSteamID.Nil;
		SteamMatchmaking.LeaveLobby(lobby);
	}

	/// <summary>
	/// The answer comes through the room data callbacks.
	/// </summary>
	public void GetRoomData(ulong roomId)
	{
		CSteamID lobby = new CSteamID(roomId);
		// A lobby with no members counts as gone and is reported as ERROR_JOIN_ROOM. Otherwise the
		// data goes to every room data callback, not only to the caller.
		if (SteamMatchmaking.GetNumLobbyMembers(lobby) <= 0) {
			triggerError(false, ERROR_JOIN_ROOM);
			return;
		}
		fireRoomData(readRoomData(lobby));
	}

	public List<MultiplayerClient> GetRoomMembers()
	{
		List<MultiplayerClient> members = new List<MultiplayerClient>();
		// Outside a room the list is empty.
		if (!m_Lobby.IsValid())
			return members;
		int n = SteamMatchmaking.GetNumLobbyMembers(m_Lobby);
		for (int i = 0; i < n; i++) {
			members.Add(readClient(SteamMatchmaking.GetLobbyMemberByIndex(m_Lobby, i)));
		}
		return members;
	}
	#endregion

	#region ROOM DATA (set by the host only)
	/// <summary>
	/// Each setter writes through setLobbyData, so nothing is written outside a room. The code does
	/// not check who owns the lobby.
	/// </summary>
	public void SetRoomSeed(int seed)
	{
		setLobbyData(KEY_SEED, seed.ToString());
	}

	public void SetGameStarted(bool started = true)
	{
		setLobbyData(KEY_STARTED, started ? "1" : "0");
	}

	public void SetCurrentSongRoomData(ModelStoryCheckpoint song)
	{
		setLobbyData(KEY_SONG, song.nId.ToString());
	}

	public void SetNumSongPlayedRoomDate(int numSongPlayed)
	{
		setLobbyData(KEY_NUM_SONG_PLAYED, numSongPlayed.ToString());
	}

	public void SetNumPlayersRoomData(int numPlayers)
	{
		setLobbyData(KEY_NUM_PLAYERS, numPlayers.ToString());
	}

	/// <summary>
	/// The ids are joined with commas, so [3, 12] is stored as "3,12"; readRoomData splits it back.
	/// An empty list stores "", which reads back as no songs.
	/// </summary>
	public void SetSongsPlayedRoomData(List<ushort> songList)
	{
		List<string> ids = new List<string>();
		for (int i = 0; i < songList.Count; i++) {
			ids.Add(songList[i].ToString());
		}
		setLobbyData(KEY_SONGS_PLAYED, string.Join(",", ids.ToArray()));
	}

	/// <summary>
	/// This is stored as this user's member data under MEMBER_BP, so other clients receive it
	/// through their member data callbacks.
	/// </summary>
	public void SetPlayerBP(uint xp)
	{
		if (m_Lobby.IsValid())
			SteamMatchmaking.SetLobbyMemberData(m_Lobby, MEMBER_BP, xp.ToString());
	}

	/// <summary>
	/// The invite dialog belongs to the Steam overlay, which is not here: friends find the room
	/// through their friends' room list instead.
	/// </summary>
	public void OpenFriendsInviteUI()
	{
		UnityEngine.Debug.Log("SteamMatchmaker: no overlay to invite friends from");
	}

	void setLobbyData(string key, string value)
	{
		if (m_Lobby.IsValid())
			SteamMatchmaking.SetLobbyData(m_Lobby, key, value);
	}
	#endregion

	#region LOBBY EVENTS
	/// <summary>
	/// Entering a lobby marks this client ready with its local player count.
	/// </summary>
	void enterLobby(CSteamID lobby)
	{
		// Taking the owner here means checkHostMigration stays quiet about the owner who was
		// already there at entry.
		m_Lobby = lobby;
		m_Me = SteamUser.GetSteamID();
		m_Owner = SteamMatchmaking.GetLobbyOwner(lobby);
		SteamMatchmaking.SetLobbyMemberData(lobby, MEMBER_NUM_PLAYERS, PlayerManager.instance.getNumLocalPlayers().ToString());
		SteamMatchmaking.SetLobbyMemberData(lobby, MEMBER_READY, "1");
	}

	void OnLobbyChatUpdate(LobbyChatUpdate_t update)
	{
		// Events for another lobby, or arriving while in no room, are ignored. So are this
		// client's own join and leave.
		if (!m_Lobby.IsValid() || update.m_ulSteamIDLobby != m_Lobby.m_SteamID)
			return;
		CSteamID user = new CSteamID(update.m_ulSteamIDUserChanged);
		if (user == m_Me)
			return;
		uint change = update.m_rgfChatMemberStateChange;
		// Any change without the Entered flag is treated as a leave.
		if ((change & (uint)EChatMemberStateChange.k_EChatMemberStateChangeEntered) != 0) {
			MultiplayerClient client = readClient(user);
			// Each list is copied before it is walked, so a callback can register or unregister
			// without breaking the loop.
			foreach (Callback<MultiplayerClient> c in m_MemberJoinedCallbacks.ToArray())
				c.callWithParams(client);
		} else {
			foreach (Callback<ulong> c in m_MemberLeftCallbacks.ToArray())
				c.callWithParams(user.m_SteamID);
		}
		// Runs after joins and leaves, since the owner may be the one who left.
		checkHostMigration();
	}

	void OnLobbyDataUpdate(LobbyDataUpdate_t update)
	{
		if (!m_Lobby.IsValid() || update.m_ulSteamIDLobby != m_Lobby.m_SteamID)
			return;
		// A member id equal to the lobby id means the lobby's own data changed; any other id names
		// the member whose data changed.
		if (update.m_ulSteamIDMember == update.m_ulSteamIDLobby) {
			fireRoomData(readRoomData(m_Lobby));
			checkHostMigration();
		} else {
			MultiplayerClient client = readClient(new CSteamID(update.m_ulSteamIDMember));
			foreach (Callback<MultiplayerClient> c in m_MemberDataCallbacks.ToArray())
				c.callWithParams(client);
		}
	}

	void checkHostMigration()
	{
		if (!m_Lobby.IsValid())
			return;
		CSteamID owner = SteamMatchmaking.GetLobbyOwner(m_Lobby);
		// An invalid owner is ignored and the last owner is kept, so a gap in ownership does not
		// fire a migration.
		if (owner == m_Owner || !owner.IsValid())
			return;
		m_Owner = owner;
		foreach (Callback<ulong> c in m_HostMigrationCallbacks.ToArray())
			c.callWithParams(owner.m_SteamID);
	}

	void fireRoomData(MultiplayerRoomData data)
	{
		foreach (Callback<MultiplayerRoomData> c in m_RoomDataCallbacks.ToArray())
			c.callWithParams(data);
	}

	void triggerError(bool critical, int errorCode)
	{
		foreach (Callback<bool, int> c in m_ErrorCallbacks.ToArray())
			c.callWithParams(critical, errorCode);
	}
	#endregion

	#region READING LOBBIES
	/// <summary>
	/// The listed rooms of one mode, with room for numPlayers more players when it is above 0.
	/// </summary>
	List<MultiplayerRoomData> listRooms(MultiplayerModeEnum mode, int numPlayers)
	{
		// The filters are added before RequestLobbyList, so they shape that request. With a
		// maximum of 4 and numPlayers 1, only rooms showing at most 3 players pass.
		SteamMatchmaking.AddRequestLobbyListStringFilter(KEY_MODE, ((int)mode).ToString(), ELobbyComparison.k_ELobbyComparisonEqual);
		if (numPlayers > 0)
			SteamMatchmaking.AddRequestLobbyListNumericalFilter(KEY_NUM_PLAYERS, ModelPlayerEnum.getPlayerMaxPerGame() - numPlayers, ELobbyComparison.k_ELobbyComparisonEqualToOrLessThan);
		int n = SteamMatchmaking.RequestLobbyList();
		List<MultiplayerRoomData> rooms = new List<MultiplayerRoomData>();
		for (int i = 0; i < n; i++) {
			CSteamID lobby = SteamMatchmaking.GetLobbyByIndex(i);
			// The current room is never listed, so JoinRandomRoom cannot pick it.
			if (lobby == m_Lobby)
				continue;
			rooms.Add(readRoomData(lobby));
		}
		return rooms;
	}

	CSteamID lobbyOfUser(CSteamID user)
	{
		FriendGameInfo_t info;
		// Returns Nil when the user is in no game. The lobby in info can also be invalid, and
		// callers check IsValid.
		if (!SteamFriends.GetFriendGamePlayed(user, out info))
			return CSteamID.Nil;
		return info.m_steamIDLobby;
	}

	MultiplayerRoomData readRoomData(CSteamID lobby)
	{
		MultiplayerRoomData data = new MultiplayerRoomData();
		data.id = lobby.m_SteamID;
		// Defaults when a key is missing or unreadable: seed 0, mode 0, song set to the NULL
		// checkpoint id, counts 0. Only "1" counts as started.
		data.seed = readInt(SteamMatchmaking.GetLobbyData(lobby, KEY_SEED), 0);
		data.mode = (MultiplayerModeEnum)readInt(SteamMatchmaking.GetLobbyData(lobby, KEY_MODE), 0);
		data.roomName = SteamMatchmaking.GetLobbyData(lobby, KEY_NAME);
		data.password = SteamMatchmaking.GetLobbyData(lobby, KEY_PASSWORD);
		data.isGameStarted = SteamMatchmaking.GetLobbyData(lobby, KEY_STARTED) == "1";
		data.modelSongPlaying = (ushort)readInt(SteamMatchmaking.GetLobbyData(lobby, KEY_SONG), ModelStoryCheckpointEnum.NULL.nId);
		data.numLevelPlayed = (ushort)readInt(SteamMatchmaking.GetLobbyData(lobby, KEY_NUM_SONG_PLAYED), 0);
		data.numPlayers = (ushort)readInt(SteamMatchmaking.GetLobbyData(lobby, KEY_NUM_PLAYERS), 0);
		string songs = SteamMatchmaking.GetLobbyData(lobby, KEY_SONGS_PLAYED);
		if (songs.Length > 0) {
			string[] ids = songs.Split(',');
			for (int i = 0; i < ids.Length; i++) {
				// An id that does not parse is added as 0 rather than skipped.
				data.songsPlayedInRun.Add((ushort)readInt(ids[i], 0));
			}
		}
		return data;
	}

	MultiplayerClient readClient(CSteamID user)
	{
		MultiplayerClient client = new MultiplayerClient();
		client.clientId = user.m_SteamID;
		client.isMe = user == m_Me;
		// Host is taken from the live owner, not from m_Owner, so it is correct even before
		// checkHostMigration has run.
		client.isHost = user == SteamMatchmaking.GetLobbyOwner(m_Lobby);
		client.playerName = SteamFriends.GetFriendPersonaName(user);
		// -1 marks a member who has not yet set its player count; ready is true only for "1".
		client.numPlayers = readInt(SteamMatchmaking.GetLobbyMemberData(m_Lobby, user, MEMBER_NUM_PLAYERS), -1);
		client.isReady = SteamMatchmaking.GetLobbyMemberData(m_Lobby, user, MEMBER_READY) == "1";
		client.bp = (uint)readInt(SteamMatchmaking.GetLobbyMemberData(m_Lobby, user, MEMBER_BP), 0);
		return client;
	}

	/// <summary>
	/// Null, empty or non-numeric text all give defaultValue, so "abc" read with default 0 returns
	/// 0.
	/// </summary>
	static int readInt(string text, int defaultValue)
	{
		int value;
		if (int.TryParse(text, out value))
			return value;
		return defaultValue;
	}
	#endregion
}
