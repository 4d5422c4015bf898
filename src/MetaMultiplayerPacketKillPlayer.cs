/*
 * Carries one player id in a PLAYER_DIED packet, written and read back as a 32-bit integer.
 */
using UnityEngine;

public class MetaMultiplayerPacketKillPlayer : MetaMultiplayerPacket {

    public int playerId;

    public MetaMultiplayerPacketKillPlayer() : base(ModelPacketEnum.PLAYER_DIED) {

    }


    override public void ToSerialize(UnityEngine.Networking.NetworkWriter writer) {
        writer.Write(playerId);
    }


    override public void ToDeserialize(UnityEngine.Networking.NetworkReader reader) {
        // Reads the single Int32 that ToSerialize wrote, so both sides must stay in step.
        playerId = reader.ReadInt32();
    }
}
