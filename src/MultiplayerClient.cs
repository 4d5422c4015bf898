/*
 * Identifies one room member by clientId; equality and list lookup use that id alone, so two
 * records whose flags or names differ still match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Record of a client. Can contain settings, name and other network related properties.
public class MultiplayerClient
{
    public UInt64 clientId;
    public bool isReady;
    public bool isMe;
    public bool isHost;
    public String playerName = String.Empty;
    public List<PlayerInfoStruct> playerInfoList = new List<PlayerInfoStruct>();
    public int numPlayers = -1;
    public uint bp = 0;

    public bool isEquals(MultiplayerClient pClient)
    {
        return this.clientId == pClient.clientId;
    }

    //HELPERS
    public static MultiplayerClient getClientFromList(UInt64 clientId, VectorFlash<MultiplayerClient> clients)
    {
        // Returns the first client whose id matches, or null when none does or the list is empty.
        for (int i = 0; i < clients.length; i++)
        {
            MultiplayerClient c = clients[i];
            if (c.clientId == clientId)
            {
                return c;
            }
        }
        return null;
    }

}
