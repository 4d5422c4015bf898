// Stand-in for Steamworks.NET's SteamMatchmaking.
// Lobbies are kept in memory on this machine, reachable without SteamAPI.Init. Calls act as SteamUser.GetSteamID()
// and answer at once (no call results to wait for); changes are posted at once to the Callback<LobbyChatUpdate_t>,
// Callback<LobbyDataUpdate_t> and Callback<GameLobbyJoinRequested_t> handlers.
using System;
using System.Collections.Generic;

namespace Steamworks {
	public enum ELobbyType {
		k_ELobbyTypePrivate = 0,
		k_ELobbyTypeFriendsOnly = 1,
		k_ELobbyTypePublic = 2,
		k_ELobbyTypeInvisible = 3
	}

	public enum ELobbyComparison {
		k_ELobbyComparisonEqualToOrLessThan = -2,
		k_ELobbyComparisonLessThan = -1,
		k_ELobbyComparisonEqual = 0,
		k_ELobbyComparisonGreaterThan = 1,
		k_ELobbyComparisonEqualToOrGreaterThan = 2,
		k_ELobbyComparisonNotEqual = 3
	}

	[Flags]
	public enum EChatMemberStateChange {
		k_EChatMemberStateChangeEntered = 0x0001,
		k_EChatMemberStateChangeLeft = 0x0002,
		k_EChatMemberStateChangeDisconnected = 0x0004,
		k_EChatMemberStateChangeKicked = 0x0008,
		k_EChatMemberStateChangeBanned = 0x0010
	}

	/// <summary>A user entered or left a lobby (m_rgfChatMemberStateChange holds EChatMemberStateChange flags).</summary>
	public struct LobbyChatUpdate_t {
		public ulong m_ulSteamIDLobby;
		public ulong m_ulSteamIDUserChanged;
		public ulong m_ulSteamIDMakingChange;
		public uint m_rgfChatMemberStateChange;
	}

	/// <summary>Lobby data changed (m_ulSteamIDMember is the lobby itself) or a member's data changed.</summary>
	public struct LobbyDataUpdate_t {
		public ulong m_ulSteamIDLobby;
		public ulong m_ulSteamIDMember;
		public byte m_bSuccess;
	}

	public static class SteamMatchmaking {
		private class Lobby {
			public CSteamID id;
			public ELobbyType type;
			public int maxMembers;
			public bool joinable = true;
			public CSteamID owner;
			public readonly List<CSteamID> members = new List<CSteamID>();
			public readonly HashSet<ulong> invited = new HashSet<ulong>();
			public readonly Dictionary<string, string> data = new Dictionary<string, string>();
			public readonly Dictionary<ulong, Dictionary<string, string>> memberData = new Dictionary<ulong, Dictionary<string, string>>();
		}

		private static readonly List<Lobby> lobbies = new List<Lobby>();
		/// <summary>Lobby ids count up from 2^56, apart from user ids.</summary>
		private static ulong nextLobbyId = 1UL << 56;

		private static readonly List<Predicate<Lobby>> filters = new List<Predicate<Lobby>>();
		private static List<CSteamID> lastList = new List<CSteamID>();

		/// <summary>Makes a lobby owned by the current user, who is its first member; returns its id.</summary>
		public static CSteamID CreateLobby(ELobbyType eLobbyType, int cMaxMembers) {
			Lobby lobby = new Lobby();
			lobby.id = new CSteamID(nextLobbyId++);
			lobby.type = eLobbyType;
			lobby.maxMembers = cMaxMembers;
			lobby.owner = SteamUser.GetSteamID();
			lobby.members.Add(lobby.owner);
			lobbies.Add(lobby);
			return lobby.id;
		}

		/// <summary>
		/// False when the lobby is gone, full, closed to joining, or private and the user was not invited; a member
		/// already in it stays in.
		/// </summary>
		public static bool JoinLobby(CSteamID steamIDLobby) {
			Lobby lobby = Find(steamIDLobby);
			CSteamID me = SteamUser.GetSteamID();
			if (lobby == null) return false;
			if (lobby.members.Contains(me)) return true;
			if (!lobby.joinable || lobby.members.Count >= lobby.maxMembers) return false;
			if (lobby.type == ELobbyType.k_ELobbyTypePrivate && !lobby.invited.Contains(me.m_SteamID)) return false;
			lobby.members.Add(me);
			PostChatUpdate(lobby, me, EChatMemberStateChange.k_EChatMemberStateChangeEntered);
			return true;
		}

		/// <summary>When the owner leaves, the longest-standing member left becomes owner; an empty lobby is removed.</summary>
		public static void LeaveLobby(CSteamID steamIDLobby) {
			Lobby lobby = Find(steamIDLobby);
			CSteamID me = SteamUser.GetSteamID();
			if (lobby == null || !lobby.members.Remove(me)) return;
			lobby.memberData.Remove(me.m_SteamID);
			if (lobby.members.Count == 0) {
				lobbies.Remove(lobby);
				return;
			}
			if (lobby.owner == me) lobby.owner = lobby.members[0];
			PostChatUpdate(lobby, me, EChatMemberStateChange.k_EChatMemberStateChangeLeft);
		}

		public static void AddRequestLobbyListStringFilter(string pchKeyToMatch, string pchValueToMatch, ELobbyComparison eComparisonType) {
			filters.Add(delegate (Lobby lobby) {
				string value;
				lobby.data.TryGetValue(pchKeyToMatch, out value);
				bool equal = (value ?? string.Empty) == pchValueToMatch;
				return eComparisonType == ELobbyComparison.k_ELobbyComparisonNotEqual ? !equal : equal;
			});
		}

		public static void AddRequestLobbyListNumericalFilter(string pchKeyToMatch, int nValueToMatch, ELobbyComparison eComparisonType) {
			filters.Add(delegate (Lobby lobby) {
				string text;
				int value;
				if (!lobby.data.TryGetValue(pchKeyToMatch, out text) || !int.TryParse(text, out value)) return false;
				switch (eComparisonType) {
					case ELobbyComparison.k_ELobbyComparisonEqualToOrLessThan: return value <= nValueToMatch;
					case ELobbyComparison.k_ELobbyComparisonLessThan: return value < nValueToMatch;
					case ELobbyComparison.k_ELobbyComparisonGreaterThan: return value > nValueToMatch;
					case ELobbyComparison.k_ELobbyComparisonEqualToOrGreaterThan: return value >= nValueToMatch;
					case ELobbyComparison.k_ELobbyComparisonNotEqual: return value != nValueToMatch;
					default: return value == nValueToMatch;
				}
			});
		}

		public static void AddRequestLobbyListFilterSlotsAvailable(int nSlotsAvailable) {
			filters.Add(delegate (Lobby lobby) {
				return lobby.maxMembers - lobby.members.Count >= nSlotsAvailable;
			});
		}

		/// <summary>
		/// Lists the public, joinable lobbies that pass every filter added since the last request (the filters are
		/// then cleared); returns how many, each then read with GetLobbyByIndex.
		/// </summary>
		public static int RequestLobbyList() {
			lastList = new List<CSteamID>();
			foreach (Lobby lobby in lobbies) {
				if (lobby.type != ELobbyType.k_ELobbyTypePublic || !lobby.joinable) continue;
				if (filters.TrueForAll(delegate (Predicate<Lobby> filter) { return filter(lobby); })) lastList.Add(lobby.id);
			}
			filters.Clear();
			return lastList.Count;
		}

		public static CSteamID GetLobbyByIndex(int iLobby) {
			if (iLobby < 0 || iLobby >= lastList.Count) return CSteamID.Nil;
			return lastList[iLobby];
		}

		/// <summary>Only the owner sets lobby data; members are told through LobbyDataUpdate_t.</summary>
		public static bool SetLobbyData(CSteamID steamIDLobby, string pchKey, string pchValue) {
			Lobby lobby = Find(steamIDLobby);
			if (lobby == null || lobby.owner != SteamUser.GetSteamID()) return false;
			lobby.data[pchKey] = pchValue;
			PostDataUpdate(lobby, lobby.id);
			return true;
		}

		/// <summary>Asks for a lobby's data (joined or not); the answer comes at once as LobbyDataUpdate_t. False when it is gone.</summary>
		public static bool RequestLobbyData(CSteamID steamIDLobby) {
			Lobby lobby = Find(steamIDLobby);
			if (lobby == null) return false;
			PostDataUpdate(lobby, lobby.id);
			return true;
		}

		/// <summary>An empty string when the key was never set.</summary>
		public static string GetLobbyData(CSteamID steamIDLobby, string pchKey) {
			Lobby lobby = Find(steamIDLobby);
			string value;
			if (lobby == null || !lobby.data.TryGetValue(pchKey, out value)) return string.Empty;
			return value;
		}

		public static void SetLobbyMemberData(CSteamID steamIDLobby, string pchKey, string pchValue) {
			Lobby lobby = Find(steamIDLobby);
			CSteamID me = SteamUser.GetSteamID();
			if (lobby == null || !lobby.members.Contains(me)) return;
			Dictionary<string, string> data;
			if (!lobby.memberData.TryGetValue(me.m_SteamID, out data)) {
				data = new Dictionary<string, string>();
				lobby.memberData[me.m_SteamID] = data;
			}
			data[pchKey] = pchValue;
			PostDataUpdate(lobby, me);
		}

		public static string GetLobbyMemberData(CSteamID steamIDLobby, CSteamID steamIDUser, string pchKey) {
			Lobby lobby = Find(steamIDLobby);
			Dictionary<string, string> data;
			string value;
			if (lobby == null || !lobby.memberData.TryGetValue(steamIDUser.m_SteamID, out data) || !data.TryGetValue(pchKey, out value)) return string.Empty;
			return value;
		}

		public static int GetNumLobbyMembers(CSteamID steamIDLobby) {
			Lobby lobby = Find(steamIDLobby);
			return lobby == null ? 0 : lobby.members.Count;
		}

		public static CSteamID GetLobbyMemberByIndex(CSteamID steamIDLobby, int iMember) {
			Lobby lobby = Find(steamIDLobby);
			if (lobby == null || iMember < 0 || iMember >= lobby.members.Count) return CSteamID.Nil;
			return lobby.members[iMember];
		}

		public static int GetLobbyMemberLimit(CSteamID steamIDLobby) {
			Lobby lobby = Find(steamIDLobby);
			return lobby == null ? 0 : lobby.maxMembers;
		}

		public static CSteamID GetLobbyOwner(CSteamID steamIDLobby) {
			Lobby lobby = Find(steamIDLobby);
			return lobby == null ? CSteamID.Nil : lobby.owner;
		}

		/// <summary>Only the owner hands the lobby on, and only to a member.</summary>
		public static bool SetLobbyOwner(CSteamID steamIDLobby, CSteamID steamIDNewOwner) {
			Lobby lobby = Find(steamIDLobby);
			if (lobby == null || lobby.owner != SteamUser.GetSteamID() || !lobby.members.Contains(steamIDNewOwner)) return false;
			lobby.owner = steamIDNewOwner;
			PostDataUpdate(lobby, lobby.id);
			return true;
		}

		public static bool SetLobbyJoinable(CSteamID steamIDLobby, bool bLobbyJoinable) {
			Lobby lobby = Find(steamIDLobby);
			if (lobby == null || lobby.owner != SteamUser.GetSteamID()) return false;
			lobby.joinable = bLobbyJoinable;
			return true;
		}

		public static bool SetLobbyType(CSteamID steamIDLobby, ELobbyType eLobbyType) {
			Lobby lobby = Find(steamIDLobby);
			if (lobby == null || lobby.owner != SteamUser.GetSteamID()) return false;
			lobby.type = eLobbyType;
			return true;
		}

		/// <summary>Tells the invited user's game through GameLobbyJoinRequested_t (as accepting the invite in the overlay would).</summary>
		public static bool InviteUserToLobby(CSteamID steamIDLobby, CSteamID steamIDInvitee) {
			Lobby lobby = Find(steamIDLobby);
			if (lobby == null || !SteamUser.IsKnown(steamIDInvitee)) return false;
			lobby.invited.Add(steamIDInvitee.m_SteamID);
			GameLobbyJoinRequested_t request = new GameLobbyJoinRequested_t();
			request.m_steamIDLobby = lobby.id;
			request.m_steamIDFriend = SteamUser.GetSteamID();
			Callback<GameLobbyJoinRequested_t>.Post(request);
			return true;
		}

		/// <summary>The lobby friends see the user in (the latest made, private and invisible ones hidden), or Nil.</summary>
		internal static CSteamID LobbyOf(CSteamID user) {
			for (int i = lobbies.Count - 1; i >= 0; i--) {
				if (lobbies[i].type == ELobbyType.k_ELobbyTypePrivate || lobbies[i].type == ELobbyType.k_ELobbyTypeInvisible) continue;
				if (lobbies[i].members.Contains(user)) return lobbies[i].id;
			}
			return CSteamID.Nil;
		}

		private static Lobby Find(CSteamID steamIDLobby) {
			return lobbies.Find(delegate (Lobby lobby) { return lobby.id == steamIDLobby; });
		}

		private static void PostChatUpdate(Lobby lobby, CSteamID user, EChatMemberStateChange change) {
			LobbyChatUpdate_t update = new LobbyChatUpdate_t();
			update.m_ulSteamIDLobby = lobby.id.m_SteamID;
			update.m_ulSteamIDUserChanged = user.m_SteamID;
			update.m_ulSteamIDMakingChange = user.m_SteamID;
			update.m_rgfChatMemberStateChange = (uint)change;
			Callback<LobbyChatUpdate_t>.Post(update);
		}

		private static void PostDataUpdate(Lobby lobby, CSteamID member) {
			LobbyDataUpdate_t update = new LobbyDataUpdate_t();
			update.m_ulSteamIDLobby = lobby.id.m_SteamID;
			update.m_ulSteamIDMember = member.m_SteamID;
			update.m_bSuccess = 1;
			Callback<LobbyDataUpdate_t>.Post(update);
		}
	}
}
