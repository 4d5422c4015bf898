/*
 * Registers the packet types once, when the class is loaded, and looks them up by string id or by
 * numeric id. Each static packet field is built through create, which also appends the new entry
 * to ALL. Both lookups scan ALL in creation order and return the first match. An unknown id logs
 * an error and gives the NULL entry rather than null.
 */
using System;

public class ModelPacketEnum
{
    /// <summary>
    /// Must stay declared above the packet fields: static initializers run in textual order, and
    /// create pushes onto ALL, which would still be null if it were declared later.
    /// </summary>
    public static VectorFlash<ModelPacket> ALL = new VectorFlash<ModelPacket>();
    /// <summary>
    /// Numeric ids paired with the entries below; getFromPacketId maps a received number back to
    /// its entry through these values.
    /// </summary>
    public const UInt16 ID_NULL = 0;
    public const UInt16 ID_ROOM_STATE = 1;
    public const UInt16 ID_GET_CLIENT_ID = 2;
    public const UInt16 ID_UPDATE_PLAYERS = 3;
    public const UInt16 ID_UPDATE_PLAYER_SINGLE = 4;
    public const UInt16 ID_PLAYER_DIED = 5;
    public const UInt16 ID_PLAYER_RESURRECT = 6;
    public const UInt16 ID_CHECKPOINT_REACHED = 7;
    public const UInt16 ID_END_LEVEL = 8;
    public const UInt16 ID_VOTE_SEND = 9;
    public const UInt16 ID_VOTE_WINNER_RECEIVE = 10;
    public const UInt16 ID_VOTE_STARTED = 11;
    public const UInt16 ID_GET_MUSIC = 12;
    public const UInt16 ID_GAME_START = 13;
    public const UInt16 ID_ROOM_TOPO = 14;
    public const UInt16 ID_RIBBONS_AWARDED = 15;
    public const UInt16 ID_LEVEL_START = 16;
    public const UInt16 ID_LOBBY_UPDATE = 17;
    public const UInt16 ID_REWIND = 18;
    public const UInt16 ID_PING = 19;


    /// <summary>
    /// NULL is itself in ALL, so getFromPacketId(0) and getFromId("null") return it without logging
    /// an error.
    /// </summary>
    public static ModelPacket NULL = ModelPacketEnum.create("null", ID_NULL);

    public static ModelPacket ROOM_STATE = ModelPacketEnum.create("RoomState", ID_ROOM_STATE);
    public static ModelPacket GET_CLIENT_ID = ModelPacketEnum.create("GetClientId", ID_GET_CLIENT_ID);
    public static ModelPacket UPDATE_PLAYERS = ModelPacketEnum.create("UpdatePlayer", ID_UPDATE_PLAYERS);
    public static ModelPacket UPDATE_PLAYER_SINGLE = ModelPacketEnum.create("UpdatePlayerSingle", ID_UPDATE_PLAYER_SINGLE);
    public static ModelPacket PLAYER_DIED = ModelPacketEnum.create("HeroDied", ID_PLAYER_DIED);
    public static ModelPacket PLAYER_RESURRECT = ModelPacketEnum.create("HeroResurrect", ID_PLAYER_RESURRECT);
    public static ModelPacket CHECKPOINT_REACHED = ModelPacketEnum.create("Checkpoint", ID_CHECKPOINT_REACHED);
    public static ModelPacket END_LEVEL = ModelPacketEnum.create("EndLevel", ID_END_LEVEL);
    public static ModelPacket VOTE_SEND = ModelPacketEnum.create("VoteSend", ID_VOTE_SEND);
    public static ModelPacket VOTE_WINNER_RECEIVE = ModelPacketEnum.create("VoteWinner", ID_VOTE_WINNER_RECEIVE);
    public static ModelPacket VOTE_STARTED = ModelPacketEnum.create("VoteStarted", ID_VOTE_STARTED);
    public static ModelPacket GET_MUSIC = ModelPacketEnum.create("GetMusic", ID_GET_MUSIC);
    public static ModelPacket GAME_START = ModelPacketEnum.create("GameStart", ID_GAME_START);
    public static ModelPacket ROOM_TOPO = ModelPacketEnum.create("RoomTopology", ID_ROOM_TOPO);
    public static ModelPacket RIBBONS_AWARDED = ModelPacketEnum.create("RibbonsAwarded", ID_RIBBONS_AWARDED);
    public static ModelPacket LEVEL_START = ModelPacketEnum.create("LevelStart", ID_LEVEL_START);
    public static ModelPacket LOBBY_UPDATE = ModelPacketEnum.create("LobbyUpdate", ID_LOBBY_UPDATE);
    public static ModelPacket REWIND = ModelPacketEnum.create("LobbyUpdate", ID_REWIND);
    public static ModelPacket PING = ModelPacketEnum.create("Ping", ID_PING);

    /// <summary>
    /// create is public, so an entry created by any caller is added to ALL and becomes findable by
    /// both lookups.
    /// </summary>
    public static ModelPacket create(String id, UInt16 packetId)
    {
        ModelPacket c = new ModelPacket(id, packetId);
        ModelPacketEnum.ALL.push(c);
        return c;
    }

    /// <summary>
    /// A linear scan using string equality; e.g. getFromId("Ping") walks past the earlier entries
    /// to PING, while a string with no match logs an error and returns NULL.
    /// </summary>
    public static ModelPacket getFromId(String id)
    {
        for (int i = 0; i < ModelPacketEnum.ALL.length; i++)
        {
            ModelPacket c = ModelPacketEnum.ALL[i];
            if (id == c.id)
            {
                return c;
            }
        }
        UnityEngine.Debug.LogError("NO PACKET  TYPE " + id);
        return ModelPacketEnum.NULL;
    }

    /// <summary>
    /// e.g. a received 19 resolves to PING, while 20 has no entry, so it logs an error and returns
    /// NULL; callers always get an object and must compare it with NULL, not with null.
    /// </summary>
    public static ModelPacket getFromPacketId(UInt16 id)
    {
        for (int i = 0; i < ModelPacketEnum.ALL.length; i++)
        {
            ModelPacket c = ModelPacketEnum.ALL[i];
            if (id == c.packetId)
            {
                return c;
            }
        }
        UnityEngine.Debug.LogError("NO PACKET  TYPE " + id);
        return ModelPacketEnum.NULL;
    }
}
