/*
 * Packet naming a player to resurrect by a 32-bit integer player id written after the header and
 * read back in that order.
 */
using UnityEngine;

public class MetaMultiplayerPacketResurrectPlayer : MetaMultiplayerPacket {
    public int playerId;

    public MetaMultiplayerPacketResurrectPlayer() : base(ModelPacketEnum.PLAYER_RESURRECT) {

    }


    override public void ToSerialize(UnityEngine.Networking.NetworkWriter writer) {
        writer.Write(playerId);
    }


    override public void ToDeserialize(UnityEngine.Networking.NetworkReader reader) {
        playerId = reader.ReadInt32();
    }
}
