/// <summary>
/// Packet transport set up from a MultiplayerRoom that sends sized byte buffers, reliable by
/// default, with received packets delivered through a byte-array-and-size callback.
/// </summary>
public interface INetwork
{
    void InitializeConnection(MultiplayerRoom multiplayerRoom);
    void Dispose();
    void RegisterReceivePacketCallback(Callback<byte[], uint> callback);
    void UnregisterReceivePacketCallback(Callback<byte[], uint> callback);
    void SendPacket(byte[] packetData, uint packetSize, bool reliable = true);
    void PollReceivePackets();
}
