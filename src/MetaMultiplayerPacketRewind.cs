/*
 * Packet carrying the remaining rewind count as a 32-bit integer after the header, written and
 * read in the same order.
 */
using UnityEngine;

public class MetaMultiplayerPacketRewind : MetaMultiplayerPacket {
    public int rewindLeft;

    public MetaMultiplayerPacketRewind() : base(ModelPacketEnum.REWIND) {

    }


    override public void ToSerialize(UnityEngine.Networking.NetworkWriter writer) {
        writer.Write(rewindLeft);
    }


    override public void ToDeserialize(UnityEngine.Networking.NetworkReader reader) {
        rewindLeft = reader.ReadInt32();
    }
}
