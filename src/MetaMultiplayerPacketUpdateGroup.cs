/*
 * Bundles several single-player update packets, a music position and a lobby flag into one
 * UPDATE_PLAYERS packet. On the wire the two header fields come first, then an entry count, then
 * each entry as its own size-prefixed byte block. ToDeserialize rebuilds fresh entries from those
 * blocks.
 */
using UnityEngine;
using UnityEngine.Networking;
public class MetaMultiplayerPacketUpdateGroup : MetaMultiplayerPacket
{
   public int musicPos;
   public VectorFlash<MetaMultiplayerPacketUpdate> updatePackets = new VectorFlash<MetaMultiplayerPacketUpdate>();
   public bool inLobby;

    public MetaMultiplayerPacketUpdateGroup() : base(ModelPacketEnum.UPDATE_PLAYERS) { }

    /// <summary>
    /// Empties the list by popping, keeping the same container for reuse.
    /// </summary>
    public void clear()
    {
        while (updatePackets.Length > 0)
        {
            updatePackets.pop();
        } 
    }

    public void addUpdatePacket(MetaMultiplayerPacketUpdate m)
    {
        updatePackets.push(m);
    }

    public override void ToSerialize(NetworkWriter writer)
    {
        writer.Write(musicPos);
        writer.Write(inLobby);

        writer.Write(updatePackets.Length);
        for (int i = 0; i < updatePackets.length; i++)
        {
            // Each entry is encoded on its own so the reader can hand exactly its bytes to a new
            // entry's fromByteArray.
            byte[] b = updatePackets[i].toByteArray();
            writer.WriteBytesAndSize(b, b.Length);
        }
    }

    public override void ToDeserialize(NetworkReader reader)
    {
        musicPos = reader.ReadInt32();
        inLobby = reader.ReadBoolean();
        // Cleared first so that a reused group does not keep entries from the previous packet.
        updatePackets.clear();
        int count = reader.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            byte[] b = reader.ReadBytesAndSize();
            MetaMultiplayerPacketUpdate m = new MetaMultiplayerPacketUpdate();
            NetworkReader rd = new NetworkReader(b);
            m.fromByteArray(rd);
            // Entries take the group's clientId, so each decoded update is tied to the client that
            // sent the group.
            m.clientId = clientId;
            updatePackets.push(m);
        }
    }
}
