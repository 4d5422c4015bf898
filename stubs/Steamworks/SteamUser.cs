// Stand-in for Steamworks.NET's SteamUser: the user this game acts as on the local lobby and packet service.
using System;
using System.Collections.Generic;

namespace Steamworks {
	public static class SteamUser {
		/// <summary>Every user seen on this machine's service, by id, with its persona name.</summary>
		internal static readonly Dictionary<ulong, string> users = new Dictionary<ulong, string>();

		/// <summary>Set by Callback&lt;T&gt;.Post while a handler runs as the user that registered it.</summary>
		internal static CSteamID current;

		static SteamUser() {
			ActAs(new CSteamID(1), Environment.UserName);
		}

		public static CSteamID GetSteamID() {
			return current;
		}

		/// <summary>
		/// Stand-in only: the calls of SteamFriends, SteamMatchmaking and SteamNetworking act as this user from now
		/// on (a test plays a second peer on this machine this way); the user is made known on first use.
		/// </summary>
		public static void ActAs(CSteamID user, string personaName) {
			users[user.m_SteamID] = personaName;
			current = user;
		}

		internal static bool IsKnown(CSteamID user) {
			return users.ContainsKey(user.m_SteamID);
		}
	}
}
