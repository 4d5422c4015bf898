/*
 * Mirrors the member list of the room the matchmaker is in and keeps the player records in
 * PlayerManager in step with it. The constructor copies the current members, picks out this
 * machine's client and the host, and registers handlers for joins, leaves, host changes and member
 * data updates. Those handlers edit allClients, hostClient and myClient, add ready remote players
 * once hasTopology is set, and notify listeners through the refresh callback and the member change
 * group. Player counts come from PlayerManager, not from allClients.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MultiplayerRoomState
{
    public VectorFlash<MultiplayerClient> allClients = new VectorFlash<MultiplayerClient>();
    public MultiplayerClient myClient;
    public MultiplayerClient hostClient;
    /// <summary>
    /// Once true, ready members that are not local are added as players as they join or update;
    /// this class sets it when this machine is or becomes host.
    /// </summary>
    public bool hasTopology;
    Callback callbackOnRefresh;
    /// <summary>
    /// Listeners get false when a member joins or leaves and true on a host change.
    /// </summary>
    CallbackGroup callbackOnRoomMemberChange = new CallbackGroup();

    public MultiplayerRoomState(IMatchMaker matchmaker, Callback OnRefreshCallback)
    {
        if (matchmaker != null)
        {
            allClients.clear();

            List<MultiplayerClient> roomMembers = matchmaker.GetRoomMembers();
            // Get the client data for each member of the room
            for (int i = 0; i < roomMembers.Count; i++)
            {
                allClients.push(roomMembers[i]);

                // Only the first local member becomes myClient, but the name and id of every local
                // member go to the local players.
                if (roomMembers[i].isMe)
                {
                    if (myClient == null)
                        myClient = roomMembers[i];
                    //local offline players can be re-used
                    PlayerManager.instance.AddOnlineInfosToLocalPlayers(roomMembers[i].playerName, roomMembers[i].clientId);
                }
                if (roomMembers[i].isHost)
                    hostClient = roomMembers[i];

                //started matchmaking and found remote instances
                if (hasTopology && roomMembers[i].isReady && !roomMembers[i].isMe)
                    PlayerManager.instance.AddClientPlayer(roomMembers[i]);
            }

            // Register all needed callbacks with the matchmaker, to maintain the room state
            matchmaker.RegisterRoomMemberJoinedCallback(new Callback<MultiplayerClient>(addClients));
            matchmaker.RegisterRoomMemberLeftCallback(new Callback<ulong>(OnRoomMemberLeft));
            matchmaker.RegisterHostMigrationCallback(new Callback<ulong>(OnHostMigration));
            matchmaker.RegisterRoomMemberDataUpdateCallback(new Callback<MultiplayerClient>(OnRoomMemberDataUpdate));
            //we keep track of callback for refresh
            this.callbackOnRefresh = OnRefreshCallback;

            if (IsHost())
                hasTopology = true;

        }
    }

    /// <summary>
    /// Forgets the members, host and listeners, so no refresh or member change notification is
    /// delivered from this state afterwards.
    /// </summary>
    public void Dispose()
    {
        this.allClients.clear();
        this.myClient = null;
        this.hostClient = null;
        this.callbackOnRefresh = null;
        this.callbackOnRoomMemberChange.clear();
    }

    public void RegisterRoomMemberChangeCallback(Callback<bool> roomMemberChangeCallback)
    {
        this.callbackOnRoomMemberChange.addCallback(roomMemberChangeCallback);
    }

    public void UnregisterRoomMemberChangeCallback(Callback<bool> roomMemberChangeCallback)
    {
        this.callbackOnRoomMemberChange.removeCallback(roomMemberChangeCallback);
    }

    public bool IsHost()
    {
        // Trusts hostClient when it is set; otherwise, e.g. after the host has left, it scans for
        // a member flagged as both local and host.
        if (this.hostClient != null)
        {
            return (this.hostClient.isHost && this.hostClient.isMe);
        }
        else
        {
            for (int i = 0; i < this.allClients.length; i++)
            {
                if (allClients[i].isMe && allClients[i].isHost)
                    return true;
            }
        }
        return false;
    }

    public bool IsHostClientId(ulong clientId)
    {
        // False whenever no host is known, even for an id that was host earlier.
        if (this.hostClient != null)
            return (this.hostClient.clientId == clientId);
        return false;
    }

    void OnRoomMemberLeft(ulong aClientId)
    {
        // The departing host is unflagged and dropped first, so IsHost falls back to scanning
        // until OnHostMigration names a new host.
        if (this.hostClient != null && this.hostClient.clientId == aClientId)
        {
            this.hostClient.isHost = false;
            this.hostClient = null;
        }

        // Notifications fire only when the id was found in the list; an unknown id changes nothing
        // beyond the host reset above.
        for (int i = 0; i < this.allClients.Length; i++)
        {
            if (this.allClients[i].clientId == aClientId)
            {
                this.removeClient(this.allClients[i]);
                if(this.callbackOnRoomMemberChange != null)
                    this.callbackOnRoomMemberChange.callWithParams(false);
                if (this.callbackOnRefresh != null)
                    this.callbackOnRefresh.call();
                break;
            }
        }
    }

    void OnHostMigration(ulong newHost)
    {
        if (this.hostClient != null)
        {
            this.hostClient.isHost = false;
            this.hostClient = null;
        }

        // If the new host id is not in allClients, hostClient stays null after this loop.
        for (int i = 0; i < this.allClients.Length; i++)
        {
            if (this.allClients[i].clientId == newHost)
            {
                this.hostClient = this.allClients[i];
                this.hostClient.isHost = true;
                break;
            }
        }
        //Synchronize Players
        if (IsHost())
            this.hasTopology = true;

        if (this.callbackOnRoomMemberChange != null)
            this.callbackOnRoomMemberChange.callWithParams(true);
    }

    void OnRoomMemberDataUpdate(MultiplayerClient updatedClient)
    {
        // The new object replaces the stored one; myClient and hostClient are swapped below as
        // well, so all three point at the same record.
        for (int i = 0; i < this.allClients.Length; i++)
        {
            if (this.allClients[i].clientId == updatedClient.clientId)
            {
                this.allClients[i] = updatedClient;
                break;
            }
        }

        // Hack to refresh MyClient, as we re-set a My client based on Steam events
        if (this.myClient.clientId == updatedClient.clientId)
            this.myClient = updatedClient;

        if (this.hostClient != null && this.hostClient.clientId == updatedClient.clientId)
            this.hostClient = updatedClient;

        if (this.hasTopology && updatedClient.isReady && !updatedClient.isMe)
        {
            PlayerManager.instance.AddClientPlayer(updatedClient);
            if (this.callbackOnRefresh != null)
                this.callbackOnRefresh.call();
        }

    }

    public void addClients(MultiplayerClient m)
    {
        // Duplicates by clientId are ignored, so a repeated join event adds neither a second entry
        // nor a second player.
        MultiplayerClient check = getClientFromId(m.clientId);
        if (check != null)
            return;
        allClients.push(m);

        ////update remote player topology
        if (hasTopology && m.isReady && !m.isMe)
        {
            PlayerManager.instance.AddClientPlayer(m);
            if (this.callbackOnRoomMemberChange != null)
                this.callbackOnRoomMemberChange.callWithParams(false);
            if (this.callbackOnRefresh != null)
                this.callbackOnRefresh.call();
        }

    }

    public void removeClient(MultiplayerClient m)
    {
        int index = allClients.IndexOf(m);
        // The client's players are removed from PlayerManager even when the record is not found in
        // allClients.
        PlayerManager.instance.RemoveClientPlayers(m);
        if (index != -1)
            allClients.splice(index, 1);
    }

    public MultiplayerClient getClientFromId(UInt64 id)
    {
        for (int i = 0; i < this.allClients.length; i++)
        {
            MultiplayerClient c = this.allClients[i];
            if (c.clientId == id)
            {
                return c;
            }
        }
        return null;
    }

    //main network all active player
    public int getNumPlayers()
    {
        return PlayerManager.instance.getNumActivePlayers();
    }

    //returns total online even inactive
    public int getNumOnlinePlayers()
    {
        return PlayerManager.instance.getNumOnlinePlayers();
    }

    //local player
    public int getLocalPlayers()
    {
        return PlayerManager.instance.getNumLocalPlayers();
    }

    public int getTotalPlayerNeeded()
    {
        return ModelPlayerEnum.getPlayerMaxPerGame();
    }

    /// <summary>
    /// e.g. a game limit of 4 with 3 active players gives 1; the result is negative when more
    /// players are active than the limit.
    /// </summary>
    public int getMissingPlayers()
    {
        return this.getTotalPlayerNeeded() - this.getNumPlayers();
    }

}
