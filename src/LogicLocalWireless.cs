/*
 * Drives local wireless matchmaking for a lobby view: it fetches the room list, creates or joins a
 * room, polls the joined room's network each update, and refreshes the actor when room data or
 * topology changes. There are two request slots, getRoomRequest for the list and currentRequest
 * for create or join. Each slot allows one request at a time and is emptied on success or error.
 * Every failure sets hasErrorOccured.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class LogicLocalWireless : ActorComponent
{
    MetaExternalRequestMatchMaking currentRequest;
    MetaExternalRequestMatchMaking getRoomRequest = null;
    Callback<MultiplayerRoomData> roomStateUpdate;
    Callback<bool> roomTopologyChanged;
    Assets.src.com.jsb.effect.CallbackTimerEffect refreshRoomListTimer = null;

    public MultiplayerRoom myRoom;
    private List<MultiplayerRoomData> m_RoomList;
    /// <summary>
    /// Index of a join asked for while a list fetch was running; -1 when no join is waiting.
    /// </summary>
    private int m_roomIndexToJoin = -1;
    public bool hasErrorOccured = false;

    private ViewBase m_view;

    public LogicLocalWireless(ViewBase view)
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

    /// <summary>
    /// Drops pending requests and the refresh timer; a joined room stays connected until disconnect
    /// is called.
    /// </summary>
    public void Dispose()
    {
        if (getRoomRequest != null)
        {
            getRoomRequest.clear();
            getRoomRequest = null;
        }
        if (currentRequest != null)
        {
            currentRequest.clear();
            currentRequest = null;
        }
        if (refreshRoomListTimer != null)
        {
            refreshRoomListTimer.destroyAndRemoveFromActor();
            refreshRoomListTimer = null;
        }
    }

    public void RefreshRoomList()
    {
        if (getRoomRequest == null)
        {
            MetaExternalRequestMatchMaking req = new MetaExternalRequestMatchMaking();
            req.successCallback = new Callback(OnSuccessGetRoomList);
            req.errorCallback = new Callback(OnErrorGetRoomList);
            req.GetRoomList();
            getRoomRequest = req;
        }
    }

    public void CreateLocalWirelessRoom()
    {
        if (currentRequest == null)
        {
            MetaExternalRequestMatchMaking req = new MetaExternalRequestMatchMaking();
            req.successCallback = new Callback(OnSuccessJoinRoom); 
            req.errorCallback = new Callback(OnErrorCreateRoom);
            req.createRoom(false);
            currentRequest = req;
        }
    }

    public void JoinLocalRoomByIndex(int roomIndex)
    {
        // Ignored while a create or join is running, or before the first list has arrived.
        if (currentRequest == null  && m_RoomList != null && roomIndex < m_RoomList.Count)
        {
            if (getRoomRequest != null)
            {
                // Deferred until the list arrives; OnSuccessGetRoomList then applies this index to
                // the new list, checking it again against that list's count.
                m_roomIndexToJoin = roomIndex;
            }
            else
            {
                MetaExternalRequestMatchMaking req = new MetaExternalRequestMatchMaking();
                req.successCallback = new Callback(OnSuccessJoinRoom);
                req.errorCallback = new Callback(OnErrorJoinRoom);
                req.joinRoom(m_RoomList[roomIndex].id, false);
                currentRequest = req;
            }
        }
    }

    #region Callbacks
    private void OnSuccessGetRoomList()
    {
        m_RoomList = getRoomRequest.m_RoomList;
        getRoomRequest.clear();
        getRoomRequest = null;
        // Each successful fetch schedules the next one after a delay of 5000, so the list keeps
        // refreshing in a chain.
        refreshRoomListTimer = Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallFctToActor(actor, RefreshRoomList, 5000, false);
        m_view.refresh();

        if (m_roomIndexToJoin != -1)
        {
            JoinLocalRoomByIndex(m_roomIndexToJoin);
            m_roomIndexToJoin = -1;
        }
    }

    /// <summary>
    /// Shared by create and join: any room already joined is disconnected first, then the new
    /// room's connection starts and its error, data and topology callbacks are registered.
    /// </summary>
    private void OnSuccessJoinRoom()
    {
        if (IsInsideRoom())
        {
            myRoom.disconnect();
            myRoom.UnregisterOnRoomErrorCallback();
            myRoom = null;
        }
        myRoom = currentRequest.joinedRoom;
        myRoom.InitializeConnection();
        myRoom.RegisterOnRoomErrorCallback(new Callback<bool, int>(OnRoomError));
        myRoom.m_Matchmaker.RegisterRoomDataUpdateCallback(roomStateUpdate);
        myRoom.RegisterOnRoomTopologyChangedCallback(roomTopologyChanged);
        currentRequest.clear();
        currentRequest = null;

        actor.refresh();
    }

    /// <summary>
    /// Each error handler clears its own slot so that a new request can be started.
    /// </summary>
    private void OnErrorGetRoomList()
    {
        hasErrorOccured = true;
        if (getRoomRequest != null)
        {
            getRoomRequest.clear();
            getRoomRequest = null;
        }
    }

    private void OnErrorCreateRoom()
    {
        hasErrorOccured = true;
        if (currentRequest != null)
        {
            currentRequest.clear();
            currentRequest = null;
        }
    }

    private void OnErrorJoinRoom()
    {
        hasErrorOccured = true;
        if (currentRequest != null)
        {
            currentRequest.clear();
            currentRequest = null;
        }
    }

    /// <summary>
    /// Only critical room errors leave the room; other errors are ignored.
    /// </summary>
    private void OnRoomError(bool critical, int errorCode)
    {
        if (critical)
        {
            disconnect();
            hasErrorOccured = true;
        }
    }
    #endregion

    public void disconnect()
    {
        if (IsInsideRoom() == false)
        {
            return;
        }
        // Callbacks are removed before myRoom is cleared, because RemoveCallbacks returns early
        // once myRoom is null.
        RemoveCallbacks();
        myRoom.disconnect();
        myRoom.UnregisterOnRoomErrorCallback();
        myRoom = null;
    }

    private void RemoveCallbacks()
    {
        if (IsInsideRoom() == false)
            return;
        myRoom.UnregisterOnRoomErrorCallback();
        myRoom.m_Matchmaker.UnregisterRoomDataUpdateCallback(roomStateUpdate);
        myRoom.UnregisterOnRoomTopologyChangedCallback(roomTopologyChanged);
    }


    public override void update()
    {
        base.update();
        pollNetwork();
    }

    private void pollNetwork()
    {
        if ((myRoom != null))
            myRoom.m_Network.PollReceivePackets();        
    }

    /// <summary>
    /// Ready once a room is joined and its state reports a topology.
    /// </summary>
    public bool IsReadyToPlay()
    {
        return IsInsideRoom() && myRoom.roomState.hasTopology;
    }

    /// <summary>
    /// Counts only create and join requests; a running list fetch does not make the component busy.
    /// </summary>
    public bool IsBusy()
    {
        return currentRequest != null;
    }

    public bool IsInsideRoom()
    {
        return myRoom != null;
    }

    public List<MultiplayerRoomData> GetRoomList()
    {
        return m_RoomList; 
    }

    /// <summary>
    /// Room names in list order, so a position here is the index JoinLocalRoomByIndex expects; null
    /// until the first list arrives.
    /// </summary>
    public List<string> GetRoomStringList()
    {
        if (m_RoomList != null)
        {
            List<string> retList = new List<string>();
            for (int i = 0; i < m_RoomList.Count; i++)
                retList.Add(m_RoomList[i].roomName);
            return retList;            
        }
        return null;
    }

    #region MultiplayerRoom Callbacks
    /// <summary>
    /// Room data and topology changes only trigger a refresh of the owning actor.
    /// </summary>
    void OnRoomStateUpdate(MultiplayerRoomData roomData)
    {
        actor.refresh();
    }

    void OnRoomTopologyChanged(bool hostMigration)
    {
        actor.refresh();
    }
	#endregion
	
}
