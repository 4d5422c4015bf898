/*
 * Lobby update packet carrying the remaining wait time as a 32-bit float after the header, read
 * back with ReadSingle.
 */
using UnityEngine;

public class MetaMultiplayerPacketLobbyUpdate : MetaMultiplayerPacket {

    public float waitTimeLeft;

    public MetaMultiplayerPacketLobbyUpdate() : base(ModelPacketEnum.LOBBY_UPDATE) {

    }
    
    override public void ToSerialize(UnityEngine.Networking.NetworkWriter writer) {
        writer.Write(waitTimeLeft);
    }

    override public void ToDeserialize(UnityEngine.Networking.NetworkReader reader) {
        waitTimeLeft = reader.ReadSingle();
    }
}
