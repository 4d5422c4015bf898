/*
 * Describes one packet type by a string id and a numeric packetId. The type checks compare only
 * the string id with the ModelPacketEnum entries, so packetId plays no part in them.
 */
using System;

public class ModelPacket : ModelBase
{
    public UInt16 packetId;

    public ModelPacket(String id, UInt16 aPacketId) : base(id)
    {
        this.packetId = aPacketId;
    }

    public bool isGetMyClientId()
    {
        return this.id == ModelPacketEnum.GET_CLIENT_ID.id;
    }

    public bool isRoomState()
    {
        return this.id == ModelPacketEnum.ROOM_STATE.id;
    }

    public bool isUpdatePlayers()
    {
        return this.id == ModelPacketEnum.UPDATE_PLAYERS.id;
    }

    public bool isUpdatePlayerSingle()
    {
        return this.id == ModelPacketEnum.UPDATE_PLAYER_SINGLE.id;
    }
}
