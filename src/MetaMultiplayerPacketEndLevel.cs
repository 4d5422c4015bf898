/*
 * Header-only packet marking the end of a level.
 */
using UnityEngine;

public class MetaMultiplayerPacketEndLevel : MetaMultiplayerPacket {
    public MetaMultiplayerPacketEndLevel() : base(ModelPacketEnum.END_LEVEL) {

    }
}
