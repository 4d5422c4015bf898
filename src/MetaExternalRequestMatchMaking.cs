/*
 * Runs matchmaking operations on the Steam matchmaker and reports them as MetaExternalRequest
 * results. Each public entry point makes sure the error callback is registered, then asks the
 * matchmaker for rooms or a join and passes a private handler for the reply. Handlers either pick
 * a room and issue JoinRoom, whose reply lands in OnRoomJoined, or store a room list; both finish
 * with triggerSuccess or triggerError. Errors reported by the matchmaker fail the request through
 * OnMatchmakerError. Callers read joinedRoom, m_RoomList and lastErrorCode once the success or
 * error callback has fired.
 */
using System;
using System.Collections.Generic;

public class MetaExternalRequestMatchMaking : MetaExternalRequest
{
    IMatchMaker m_MatchMaker;
    /// <summary>
    /// The room that findRoomWith skips when picking from the list, matched by room id.
    /// </summary>
    public MultiplayerRoom excludeRoom;
    public MultiplayerRoom joinedRoom;
    public List<MultiplayerRoomData> m_RoomList;
    public int lastErrorCode;
    /// <summary>
    /// Registered with the matchmaker for as long as it is non-null; null means it is currently
    /// unregistered.
    /// </summary>
    Callback<bool, int> m_ErrorCallback;
    Callback<MultiplayerRoomData> m_roomDataCallback;
    public MetaExternalRequestMatchMaking() : base()
    {
        m_ErrorCallback = new Callback<bool, int>(OnMatchmakerError);
        m_MatchMaker = SteamMatchmaker.Instance;
        m_MatchMaker.RegisterErrorCallback(m_ErrorCallback);
    }

    /// <summary>
    /// Unregisters both matchmaker callbacks before the base reset, so matchmaker errors and
    /// room-data updates stop reaching this request.
    /// </summary>
    public override void clear()
    {
        if(m_roomDataCallback != null)
        {
            m_MatchMaker.UnregisterRoomDataUpdateCallback(m_roomDataCallback);
            m_roomDataCallback = null;
        }
        if(m_ErrorCallback != null)
        {
            m_MatchMaker.UnregisterErrorCallback(m_ErrorCallback);
            m_ErrorCallback = null;
        }
        // m_ErrorCallback is nulled above and is recreated when the next matchmaking call starts.
        base.clear();
    }

    private void ensureErrorCallback()
    {
        if (m_ErrorCallback != null)
            return;
        m_ErrorCallback = new Callback<bool, int>(OnMatchmakerError);
        m_MatchMaker.RegisterErrorCallback(m_ErrorCallback);
    }

    /// <summary>
    /// The critical flag is not looked at: any matchmaker error fails the request, and triggerError
    /// ignores it once the request has completed.
    /// </summary>
    private void OnMatchmakerError(bool critical, int errorCode)
    {
        lastErrorCode = errorCode;
        this.triggerError(TextFactory.ERROR_MSG_ONLINE_GENERIC_MATCHMAKING.getText());
    }

    public void findAndJoinRoom()
    {
        // With no matchmaker the call returns at once and the request never completes, so none of
        // its callbacks fire.
        if (m_MatchMaker == null)
            return;
        // Unlike findRoomWith and joinRoom, this starts no timer, so only a reply or a matchmaker
        // error can end the request.
        ensureErrorCallback();
        m_MatchMaker.GetRoomList(new Callback<List<MultiplayerRoomData>>(OnRoomListToJoin));
    }

    /// <summary>
    /// Joins the first listed room with no filtering: the loop breaks on its first pass, so found
    /// is true whenever the list is non-empty.
    /// </summary>
    void OnRoomListToJoin(List<MultiplayerRoomData> rooms)
    {
        if (isCompleted)
            return;
        if(rooms == null || rooms.Count == 0)
        {
            this.triggerError(TextFactory.ERROR_MSG_ONLINE_NO_ROOM_FOUND.getText());
            return;
        }

        bool found = false;
        for (int i = 0; i < rooms.Count; i++)
        {
            MultiplayerRoomData room = rooms[i];

            if (m_MatchMaker != null)
            {
               m_MatchMaker.JoinRoom(room.id, new Callback<MultiplayerRoomData>(OnRoomJoined));
            }
            found = true;
            break;
        }
        if (found == false)
        {
            this.triggerError(TextFactory.ERROR_MSG_ONLINE_NO_ROOM_FOUND.getText());
        }
    }

    public void joinRandomRoom()
    {
        if (m_MatchMaker == null)
            return;
        ensureErrorCallback();
        // The fresh seed and the local player count go to the matchmaker, which picks the room;
        // the reply is handled like any other join.
        m_MatchMaker.JoinRandomRoom(GenerateSeed(), PlayerManager.instance.getNumLocalPlayers(), new Callback<MultiplayerRoomData>(OnRoomJoined));
    }

    public void findRoomWith(int numPlayers)
    {
        if (m_MatchMaker == null)
            return;
        ensureErrorCallback();
        // The timer covers both the list request and the join that follows, so a slow reply at
        // either step ends the request as a timeout.
        this.startTimer();
        m_MatchMaker.GetRoomList(numPlayers, new Callback<List<MultiplayerRoomData>>(OnListRooms));
    }

    void OnListRooms(List<MultiplayerRoomData> rooms)
    {
        if (isCompleted)
            return;
        if (rooms == null || rooms.Count == 0)
        {
            this.triggerError(TextFactory.ERROR_MSG_ONLINE_NO_ROOM_FOUND.getText());
            return;
        }
        bool found = false;
        //we request a single room
        for (int i = 0; i < rooms.Count; i++)
        {
            MultiplayerRoomData room = rooms[i];

            // e.g. with rooms [A, B] and excludeRoom A the request joins B; with only [A] it fails
            // as no room found.
            if (excludeRoom != null && room.id == excludeRoom.roomData.id)
                continue;

            if (m_MatchMaker != null)
            {
                m_MatchMaker.JoinRoom(room.id, new Callback<MultiplayerRoomData>(OnRoomJoined));
            }
            found = true;
            break;
        }
        if (found == false)
        {
            this.triggerError(TextFactory.ERROR_MSG_ONLINE_NO_ROOM_FOUND.getText());
        }
    }

    public void createRoom(bool privateRoom = false)
    {
        if (m_MatchMaker == null)
            return;
        ensureErrorCallback();
        // Creating counts as joining: OnRoomCreated passes the new room straight to OnRoomJoined.
        m_MatchMaker.CreateRoom(1, GenerateSeed(), privateRoom, new Callback<MultiplayerRoomData>(OnRoomCreated));
    }

    public void createCommunityRoom(string roomName, string password)
    {
        if (m_MatchMaker == null)
            return;
        ensureErrorCallback();
        m_MatchMaker.CreateCommunityRoom(1, GenerateSeed(), roomName, password, new Callback<MultiplayerRoomData>(this.OnRoomCreated));
    }

    public void joinRoom(UInt64 roomId, bool validate = true)
    {
        if (m_MatchMaker == null)
            return;
        ensureErrorCallback();
        this.startTimer();
        // Validation first fetches the room data; OnRoomData checks the free seats and then calls
        // this method again with validate false, where startTimer does nothing because the timer
        // is already running.
        if (validate)
        {
            m_roomDataCallback = new Callback<MultiplayerRoomData>(OnRoomData);
            m_MatchMaker.RegisterRoomDataUpdateCallback(m_roomDataCallback);
            m_MatchMaker.GetRoomData(roomId);
        }
        else
        {
           m_MatchMaker.JoinRoom(roomId, new Callback<MultiplayerRoomData>(OnRoomJoined));
        }
    }

    public void JoinUserRoom(UInt64 userId)
    {
        if (m_MatchMaker == null)
            return;
        ensureErrorCallback();
        m_MatchMaker.GetUserRoom(userId, new Callback<List<MultiplayerRoomData>>(OnUserRoom));
    }

    public void GetRoomList()
    {
        if (m_MatchMaker == null)
            return;
        ensureErrorCallback();
        m_MatchMaker.GetRoomList(new Callback<List<MultiplayerRoomData>>(OnRoomList));
    }

    public void GetFriendRoomList()
    {
        if (m_MatchMaker == null)
            return;
        ensureErrorCallback();
        m_MatchMaker.GetFriendsRoomList(new Callback<List<MultiplayerRoomData>>(OnRoomList));
    }

    public void GetCommunityRoomList(string searchString)
    {
        if (m_MatchMaker == null)
            return;
        ensureErrorCallback();
        m_MatchMaker.GetCommunityRoomList(searchString, new Callback<List<MultiplayerRoomData>>(OnRoomList));
    }

    void OnRoomData(MultiplayerRoomData roomData)
    {
        // The room-data callback is one-shot: it is unregistered on the first update, before the
        // seat check.
        this.m_MatchMaker.UnregisterRoomDataUpdateCallback(m_roomDataCallback);
        m_roomDataCallback = null;
        //check local players
        int numLocalPlayers = PlayerManager.instance.getNumLocalPlayers();
        // e.g. if getPlayerMaxPerGame returns 4, a room with 2 players accepts 2 local players (4
        // <= 4), while 3 players plus 2 local players fail as room full.
        if (roomData.numPlayers + numLocalPlayers <= ModelPlayerEnum.getPlayerMaxPerGame())
        {
           this.joinRoom(roomData.id, false);
        }
        else
        {
            this.triggerError(TextFactory.ERROR_MSG_ONLINE_ROOM_FULL.getText());
        }
    }

    void OnRoomCreated(MultiplayerRoomData createdRoomData)
    {
        this.OnRoomJoined(createdRoomData);
    }

    /// <summary>
    /// Generates a fresh seed in MyMath and returns it for the room being created or joined.
    /// </summary>
    int GenerateSeed()
    {
        MyMath.generateNewSeed();
        return MyMath.roomSeed;
    }

    void OnRoomJoined(MultiplayerRoomData connectedRoomData)
    {
        // A previously held joinedRoom is disconnected whether or not the request is still open; a
        // new room wrapper is built only while it is open.
        if (this.joinedRoom != null)
        {
            joinedRoom.disconnect();
            joinedRoom = null;
        }
        if (this.isCompleted == true)
            return;
        this.joinedRoom = new MultiplayerRoom(connectedRoomData, m_MatchMaker);
        this.triggerSuccess();
    }

    void OnRoomList(List<MultiplayerRoomData> roomList)
    {
        if (this.isCompleted == true)
            return;
        // A null list fails, but an empty list succeeds with an empty m_RoomList, so callers must
        // check its Count.
        if(roomList != null)
        {
            m_RoomList = roomList;
            this.triggerSuccess();
        }else
        {
            this.triggerError("Error");
        }
    }

    void OnUserRoom(List<MultiplayerRoomData> roomList)
    {
        if (this.isCompleted == true)
            return;
        // Joins the first room returned for that user; a null or empty result fails with a fixed
        // message.
        if (roomList != null && roomList.Count > 0)
        {
            MultiplayerRoomData room = roomList[0];
            m_MatchMaker.JoinRoom(room.id, new Callback<MultiplayerRoomData>(OnRoomJoined));
        }
        else
        {
            this.triggerError("Error finding Friend's session");
        }
    }

}
