// The room's packets over Steam peer-to-peer: a packet goes to every other member of the room's lobby, and received packets reach the registered callbacks when polled.
using System.Collections.Generic;
using Steamworks;

public class SteamNetwork : INetwork
{
	static SteamNetwork s_Instance;

	/// <summary>
	/// Created on first read; every later read returns that same object, so the room and the
	/// callback list are shared by all callers.
	/// </summary>
	public static SteamNetwork Instance {
		get {
			if (s_Instance == null)
				s_Instance = new SteamNetwork();
			return s_Instance;
		}
	}

	MultiplayerRoom m_Room;
	List<Callback<byte[], uint>> m_ReceiveCallbacks = new List<Callback<byte[], uint>>();

	public void InitializeConnection(MultiplayerRoom multiplayerRoom)
	{
		// The room is stored before the member lookup because getOtherMembers returns an empty
		// list while m_Room or its roomData is null.
		m_Room = multiplayerRoom;
		List<CSteamID> members = getOtherMembers();
		for (int i = 0; i < members.Count; i++) {
			SteamNetworking.AcceptP2PSessionWithUser(members[i]);
		}
	}

	public void Dispose()
	{
		// Sessions are closed before m_Room is cleared; in the other order getOtherMembers would
		// find no room and close nothing.
		List<CSteamID> members = getOtherMembers();
		for (int i = 0; i < members.Count; i++) {
			SteamNetworking.CloseP2PSessionWithUser(members[i]);
		}
		m_Room = null;
		// Callbacks are dropped as well, so a later InitializeConnection starts with none
		// registered.
		m_ReceiveCallbacks.Clear();
	}

	public void RegisterReceivePacketCallback(Callback<byte[], uint> callback)
	{
		m_ReceiveCallbacks.Add(callback);
	}

	public void UnregisterReceivePacketCallback(Callback<byte[], uint> callback)
	{
		m_ReceiveCallbacks.Remove(callback);
	}

	public void SendPacket(byte[] packetData, uint packetSize, bool reliable = true)
	{
		EP2PSend sendType = reliable ? EP2PSend.k_EP2PSendReliable : EP2PSend.k_EP2PSendUnreliable;
		List<CSteamID> members = getOtherMembers();
		for (int i = 0; i < members.Count; i++) {
			// One send per other member; with no room, or a lobby holding only the local user,
			// nothing is sent.
			SteamNetworking.SendP2PPacket(members[i], packetData, packetSize, sendType);
		}
	}

	/// <summary>
	/// Every waiting packet goes to each registered callback, oldest first.
	/// </summary>
	public void PollReceivePackets()
	{
		uint size;
		while (SteamNetworking.IsP2PPacketAvailable(out size)) {
			// The buffer matches the size reported for the waiting packet; read carries the byte
			// count actually filled, which is what callbacks receive.
			byte[] data = new byte[size];
			uint read;
			CSteamID from;
			// A failed read ends this poll instead of looping on the same packet.
			if (!SteamNetworking.ReadP2PPacket(data, size, out read, out from))
				break;
			// Iterating a copy lets a callback register or unregister callbacks without the List
			// enumerator throwing for a modified collection.
			foreach (Callback<byte[], uint> c in m_ReceiveCallbacks.ToArray()) {
				c.callWithParams(data, read);
			}
		}
	}

	List<CSteamID> getOtherMembers()
	{
		List<CSteamID> members = new List<CSteamID>();
		if (m_Room == null || m_Room.roomData == null)
			return members;
		CSteamID lobby = new CSteamID(m_Room.roomData.id);
		CSteamID me = SteamUser.GetSteamID();
		int n = SteamMatchmaking.GetNumLobbyMembers(lobby);
		for (int i = 0; i < n; i++) {
			CSteamID member = SteamMatchmaking.GetLobbyMemberByIndex(lobby, i);
			// The local user is left out, so sends and session calls only reach the other members.
			if (member != me)
				members.Add(member);
		}
		return members;
	}
}
