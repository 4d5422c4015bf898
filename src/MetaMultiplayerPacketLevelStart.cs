/*
 * Level start packet with one unsigned 16-bit songStarted value after the header; both hooks must
 * keep that type.
 */
using UnityEngine;

public class MetaMultiplayerPacketLevelStart : MetaMultiplayerPacket {

    public ushort songStarted;

    public MetaMultiplayerPacketLevelStart() : base(ModelPacketEnum.LEVEL_START) {

    }

    override public void ToSerialize(UnityEngine.Networking.NetworkWriter writer) {
        writer.Write(songStarted);
    }


    override public void ToDeserialize(UnityEngine.Networking.NetworkReader reader) {
        songStarted = reader.ReadUInt16();
    }
}
