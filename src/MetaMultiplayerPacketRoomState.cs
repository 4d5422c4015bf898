/*
 * Room state packet holding a room state object; it writes nothing beyond the header.
 */
using UnityEngine;


public class MetaMultiplayerPacketRoomState : MetaMultiplayerPacket {
    public MultiplayerRoomState multiplayerRoomState;

    public MetaMultiplayerPacketRoomState() : base(ModelPacketEnum.ROOM_STATE) {

    }
}
