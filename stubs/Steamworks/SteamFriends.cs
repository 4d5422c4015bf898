// Stand-in for Steamworks.NET's SteamFriends: every other user of this machine's service counts as an immediate friend.
using System.Collections.Generic;

namespace Steamworks {
	public static class SteamFriends {
		public static string GetPersonaName() {
			return GetFriendPersonaName(SteamUser.GetSteamID());
		}

		public static int GetFriendCount(EFriendFlags iFriendFlags) {
			return Friends().Count;
		}

		public static CSteamID GetFriendByIndex(int iFriend, EFriendFlags iFriendFlags) {
			List<CSteamID> friends = Friends();
			if (iFriend < 0 || iFriend >= friends.Count) return CSteamID.Nil;
			return friends[iFriend];
		}

		/// <summary>True while the friend is in a lobby that friends can see; everyone on this service plays this same game.</summary>
		public static bool GetFriendGamePlayed(CSteamID steamIDFriend, out FriendGameInfo_t pFriendGameInfo) {
			pFriendGameInfo = new FriendGameInfo_t();
			CSteamID lobby = SteamMatchmaking.LobbyOf(steamIDFriend);
			if (!lobby.IsValid()) return false;
			pFriendGameInfo.m_gameID = new CGameID(SteamAPI.appId);
			pFriendGameInfo.m_steamIDLobby = lobby;
			return true;
		}

		public static string GetFriendPersonaName(CSteamID steamIDFriend) {
			string name;
			if (SteamUser.users.TryGetValue(steamIDFriend.m_SteamID, out name)) return name;
			return "[unknown]";
		}

		private static List<CSteamID> Friends() {
			List<CSteamID> friends = new List<CSteamID>();
			foreach (ulong id in SteamUser.users.Keys) {
				if (id != SteamUser.GetSteamID().m_SteamID) friends.Add(new CSteamID(id));
			}
			return friends;
		}
	}
}
