/*
 * Carries per-player ribbon lists and ranks, both keyed by a player id byte. After the header come
 * an int count of ribbon entries, each a player id, an int list length and that many ribbon bytes.
 * Then come an int count of rank entries, each a player id and a rank byte. For example, ribbons
 * {2: [5, 7]} with no ranks write 1, 2, 2, 5, 7, 0. Each key passes through ModelPlayerEnum, and
 * the resolved playerId is what is written and stored.
 */
using UnityEngine;
using System.Collections.Generic;

public class MetaMultiplayerPacketRibbonsAwarded : MetaMultiplayerPacket {
    public Dictionary<byte, List<byte>> awardedRibbons;
    public Dictionary<byte, byte> awardedRanks;

    public MetaMultiplayerPacketRibbonsAwarded() : base(ModelPacketEnum.RIBBONS_AWARDED) {
        
    }

    override public void ToSerialize (UnityEngine.Networking.NetworkWriter writer) {
        // Both dictionaries must be non-null before serializing; the counts are 32-bit ints to
        // match ReadInt32.
        writer.Write(awardedRibbons.Count);

        foreach (KeyValuePair<byte, List<byte>> entry in awardedRibbons) {
            // The byte on the wire is the resolved model's playerId, which the reader maps back
            // the same way.
            ModelPlayer currentPlayer = ModelPlayerEnum.getFromPlayerId(entry.Key);
            writer.Write(currentPlayer.playerId);

            List<byte> currentList = entry.Value;
            writer.Write(currentList.Count);
            for (int i = 0; i < currentList.Count; i++) {
                writer.Write(currentList[i]);
            }
        }

        writer.Write(awardedRanks.Count);

        foreach (KeyValuePair<byte, byte> entry in awardedRanks) {
            ModelPlayer currentPlayer = ModelPlayerEnum.getFromPlayerId(entry.Key);
            writer.Write(currentPlayer.playerId);
            writer.Write(entry.Value);
        }
    }

    override public void ToDeserialize(UnityEngine.Networking.NetworkReader reader) {
        awardedRibbons = new Dictionary<byte, List<byte>>();
        int awardedRibbonsSize = reader.ReadInt32(); 
        for (int i = 0; i < awardedRibbonsSize; i++) {
            byte currentPlayerID = reader.ReadByte();
            ModelPlayer currentPlayer = ModelPlayerEnum.getFromPlayerId(currentPlayerID);

            int currentSize = reader.ReadInt32(); 
            List<byte> ribbonsList = new List<byte>(); ;
            for (int j = 0; j < currentSize; j++) {
                byte ribbon = reader.ReadByte();
                ribbonsList.Add(ribbon);
            }
            // Dictionary.Add throws on a repeated player id, so decoding fails if a packet lists
            // the same player twice.
            awardedRibbons.Add(currentPlayer.playerId, ribbonsList);
        }

        awardedRanks = new Dictionary<byte, byte>();
        int awardedRanksSize = reader.ReadInt32(); 
        for (int i = 0; i < awardedRanksSize; i++) {
            byte currentPlayerID = reader.ReadByte();
            ModelPlayer currentPlayer = ModelPlayerEnum.getFromPlayerId(currentPlayerID);
            byte rank = reader.ReadByte();
            awardedRanks.Add(currentPlayer.playerId, rank);
        }
    }
}
