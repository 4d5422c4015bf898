// Ids of the room-level packets that the room and the matchmaking read before the game's own packets; the topology packet is ModelPacketEnum's room-topology id.
public enum MetaMultiplayerEnum : ushort
{
	ROOM_TOPOLOGY = ModelPacketEnum.ID_ROOM_TOPO
}
