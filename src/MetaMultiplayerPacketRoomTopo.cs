/*
 * Room topology packet. It writes the number of active players, then the model id, client id and
 * online player id of each meta player whose type is not none. Reading rebuilds a list of
 * RoomMemberTopoData in the same order.
 */
using UnityEngine;
using System.Collections.Generic;

public class MetaMultiplayerPacketRoomTopo : MetaMultiplayerPacket {

    public List<RoomMemberTopoData> memberList;
    
    public MetaMultiplayerPacketRoomTopo() : base(ModelPacketEnum.ROOM_TOPO) {

    }

    override public void ToSerialize(UnityEngine.Networking.NetworkWriter writer) {
        PlayerManager m = PlayerManager.instance;

        // The count must equal the number of entries the loop writes, which holds only if
        // getNumActivePlayers counts exactly the players that isNone lets through. The reader
        // trusts this count.
        int size = m.getNumActivePlayers();
        writer.Write(size);

        for(int i = 0; i < m.metaPlayers.length; i++) {
            MetaPlayer metaPlayer = m.metaPlayers[i];
            if(metaPlayer.modelPlayerType.isNone()) continue;
            writer.Write(metaPlayer.modelPlayer.id);
            writer.Write(metaPlayer.clientId);
            writer.Write(metaPlayer.onlinePlayerId);
        }
    }


    override public void ToDeserialize(UnityEngine.Networking.NetworkReader reader) {
        memberList = new List<RoomMemberTopoData>();
        int size = reader.ReadInt32();
        for(int i = 0; i < size; i++) {
            RoomMemberTopoData o;
            o = new RoomMemberTopoData();
            o.modelPlayerId = reader.ReadString();
            o.clientId = reader.ReadUInt64();
            o.onlinePlayerId = reader.ReadInt32();

            memberList.Add(o);
        }
    }
}
