/*
 * Packet carrying a checkpoint position as a 32-bit integer after the common header, written and
 * read in the same order.
 */
using UnityEngine;

public class MetaMultiplayerPacketCheckpoint : MetaMultiplayerPacket  {



    public int checkPointPos;

    public MetaMultiplayerPacketCheckpoint() : base(ModelPacketEnum.CHECKPOINT_REACHED) {

    }


    override public void ToSerialize(UnityEngine.Networking.NetworkWriter writer) {
        writer.Write(checkPointPos);
    }


    override public void ToDeserialize(UnityEngine.Networking.NetworkReader reader) {
        checkPointPos = reader.ReadInt32();
    }
}
