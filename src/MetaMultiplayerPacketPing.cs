/*
 * Header-only ping packet with no payload.
 */
using UnityEngine;


public class MetaMultiplayerPacketPing : MetaMultiplayerPacket {

    public MetaMultiplayerPacketPing() : base(ModelPacketEnum.PING) {
        
    }
}
