// Stand-in for Steamworks.NET's SteamClient, SteamUtils and SteamUserStats (no Steam connection here).
using System.Collections.Generic;

namespace Steamworks {
	public static class SteamClient {
		internal static SteamAPIWarningMessageHook_t warningMessageHook;

		public static void SetWarningMessageHook(SteamAPIWarningMessageHook_t pFunction) {
			warningMessageHook = pFunction;
		}
	}

	public static class SteamUtils {
		internal static ENotificationPosition notificationPosition = ENotificationPosition.k_EPositionBottomRight;

		public static void SetOverlayNotificationPosition(ENotificationPosition eNotificationPosition) {
			notificationPosition = eNotificationPosition;
		}
	}

	public static class SteamUserStats {
		/// <summary>Achievements set on this machine; they reach no server, as there is no Steam connection.</summary>
		private static readonly HashSet<string> achieved = new HashSet<string>();

		public static bool SetAchievement(string pchName) {
			achieved.Add(pchName);
			return true;
		}

		public static bool ClearAchievement(string pchName) {
			achieved.Remove(pchName);
			return true;
		}

		/// <summary>Uploading needs a running Steam session, which never starts here.</summary>
		public static bool StoreStats() {
			return false;
		}
	}
}
