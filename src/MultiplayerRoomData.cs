/*
 * Keeps the shared state of one multiplayer room and converts part of it to bytes and back.
 * Serialize, Deserialize, CopyFrom and Equals all handle the same fields: id, seed, level count,
 * playing song, started flag and the list of songs played. numPlayers, roomName, password and mode
 * are left out of all four.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

public class MultiplayerRoomData
{
    public const int MAX_NUM_PLAYERS = 4;
    public ulong id;
    public int seed;
    public ushort numPlayers;
    public ushort numLevelPlayed;
    public ushort modelSongPlaying;
    public bool isGameStarted;
    public List<ushort> songsPlayedInRun;
    public string roomName; 
    public string password;
    public MultiplayerModeEnum mode;

    public MultiplayerRoomData()
    {
        songsPlayedInRun = new List<ushort>();
    }

    public byte[] Serialize()
    {
        NetworkWriter writer = new NetworkWriter();

        writer.Write(id);
        writer.Write(seed);
        writer.Write(numLevelPlayed);
        writer.Write(modelSongPlaying);
        writer.Write(isGameStarted);

        // The count is written as a 4-byte int and each song as a 2-byte ushort, which the bounds
        // check in Deserialize relies on.
        writer.Write(songsPlayedInRun.Count);
        for (int i = 0; i < songsPlayedInRun.Count; i++)
            writer.Write(songsPlayedInRun[i]);

        return writer.ToArray();
    }

    public void Deserialize(byte[] data)
    {
        NetworkReader reader = new NetworkReader(data);

        this.id = reader.ReadUInt64();
        this.seed = reader.ReadInt32();
        this.numLevelPlayed = reader.ReadUInt16();
        this.modelSongPlaying = reader.ReadUInt16();
        this.isGameStarted = reader.ReadBoolean();

        this.songsPlayedInRun.Clear();
        int songCount = reader.ReadInt32();
        // Rejects a negative count or one the remaining bytes cannot hold; e.g. with 5 bytes left
        // at most 2 songs fit, so a count of 3 throws before anything is allocated.
        if (songCount < 0 || songCount > (reader.Length - (int)reader.Position) / sizeof(ushort))
            throw new IndexOutOfRangeException("Invalid song count in room data: " + songCount);
        // Capacity is set only after the check, so an oversized count never reserves memory.
        this.songsPlayedInRun.Capacity = songCount;
        for (int i = 0; i < songCount; i++)
            this.songsPlayedInRun.Add(reader.ReadUInt16());
    }

    public void CopyFrom(MultiplayerRoomData source)
    {
        this.id = source.id;
        this.seed = source.seed;
        this.numLevelPlayed = source.numLevelPlayed;
        this.modelSongPlaying = source.modelSongPlaying;
        this.isGameStarted = source.isGameStarted;

        this.songsPlayedInRun.Clear();
        this.songsPlayedInRun.Capacity = source.songsPlayedInRun.Count;
        for (int i = 0; i < source.songsPlayedInRun.Count; i++)
            this.songsPlayedInRun.Add(source.songsPlayedInRun[i]);
    }

    /// <summary>
    /// This takes a MultiplayerRoomData argument, so it is an overload next to object.Equals and is
    /// not used by ==. Songs are compared in order, so the same songs in a different order are not
    /// equal.
    /// </summary>
    public bool Equals(MultiplayerRoomData obj)
    {
        if (this.id != obj.id)
            return false;
        if (this.seed != obj.seed)
            return false;
        if (this.numLevelPlayed != obj.numLevelPlayed)
            return false;
        if (this.modelSongPlaying != obj.modelSongPlaying)
            return false;
        if (this.isGameStarted != obj.isGameStarted)
            return false;
        if (this.songsPlayedInRun.Count != obj.songsPlayedInRun.Count)
            return false;
        for (int i = 0; i < this.songsPlayedInRun.Count; i++ )
        {
            if (this.songsPlayedInRun[i] != obj.songsPlayedInRun[i])
                return false;
        }

        return true;
    }
}
