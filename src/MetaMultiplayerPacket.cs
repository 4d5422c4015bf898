/*
 * Base network packet. It writes a header of packet id and sender client id, then lets subclasses
 * write or read their own fields through the ToSerialize and ToDeserialize hooks. Subclasses must
 * read fields in the order they write them.
 */
using UnityEngine;

public class MetaMultiplayerPacket {

    public ModelPacket modelPacket;
    public ulong clientId;

    public MetaMultiplayerPacket (ModelPacket pModelPacket) {
        modelPacket = pModelPacket;
    }

    public byte[] toByteArray() {
        var writer = new UnityEngine.Networking.NetworkWriter();
        writer.Write(modelPacket.packetId);
        writer.Write(clientId);

        ToSerialize(writer);
        return writer.ToArray();
    }


    public void fromByteArray(UnityEngine.Networking.NetworkReader reader) {
        // Rewinds the reader so the header is always read from the start of the buffer.
        reader.SeekZero();
        modelPacket = ModelPacketEnum.getFromPacketId(reader.ReadUInt16());
        clientId = reader.ReadUInt64();

        ToDeserialize(reader);
    }


    virtual public void ToSerialize(UnityEngine.Networking.NetworkWriter writer) {

    }


    virtual public void ToDeserialize(UnityEngine.Networking.NetworkReader reader) {

    }
}
