/*
 * Bounded newest-first packet history. New packets go to the front, and lookups scan from the
 * front, so the first match is the most recent.
 */
using UnityEngine;

public class MetaMultiplayerPacketList {
    public VectorFlash<MetaMultiplayerPacket> packetList = new VectorFlash<MetaMultiplayerPacket>();
    public int maxLength = 10;

    public MetaMultiplayerPacketList() {

    }

    public void addPacket(MetaMultiplayerPacket packet) {
        packetList.unshift(packet);
        // Trims after insertion once the length reaches maxLength, so at most maxLength-1 packets
        // remain. With 10, the tenth add drops the oldest and leaves 9.
        if(packetList.Length >= maxLength) {
            packetList.pop();
        }
    }

    public MetaMultiplayerPacket getLastPacket() {
        if(packetList.Length <= 0) {
            return null;
        }
        return packetList[0];
    }

    public MetaMultiplayerPacket getLastPacketFromClient(ulong clientId) {
        if(packetList.Length <= 0) {
            return null;
        }

        for(int i = 0; i < packetList.length; i++) {
            // Returns the newest packet from this client; older ones from the same client are
            // never reached.
            if(packetList[i].clientId == clientId) {
                return packetList[i];
            }
        }
        return null;
    }

    public bool isEmpty() {
        return packetList.Length <= 0;
    }
}
