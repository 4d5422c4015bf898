/*
 * Ballot packet: an int count followed by that many song id strings, read back into a fresh list
 * in the same order.
 */
using UnityEngine;
using System.Collections.Generic;

public class MetaMultiplayerPacketSendVotes : MetaMultiplayerPacket {
    public List<string> votesInId;
    public MetaMultiplayerPacketSendVotes() : base(ModelPacketEnum.VOTE_SEND) { }

    override public void ToSerialize(UnityEngine.Networking.NetworkWriter writer) {
        // votesInId must be set before serializing; an empty list sends just a count of 0.
        writer.Write(votesInId.Count);
        for (int i = 0; i < votesInId.Count; i++) {
            writer.Write(votesInId[i]);
        }
    }


    override public void ToDeserialize(UnityEngine.Networking.NetworkReader reader) {
        int numVotes = reader.ReadInt32();
        votesInId = new List<string>();
        for (int i = 0; i < numVotes; i++) {
            votesInId.Add(reader.ReadString());
        }
    }
}
