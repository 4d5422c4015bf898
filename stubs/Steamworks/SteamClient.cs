// Stand-in for Steamworks.NET's SteamClient, SteamUtils and SteamUserStats (no Steam connection here).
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
		/// <summary>
		/// Achievements live in the Steam session, which never starts here (SteamAPI.Init refuses): the call is
		/// logged and refused, and nothing is stored.
		/// </summary>
		public static bool SetAchievement(string pchName) {
			UnityEngine.Debug.Log("SteamUserStats.SetAchievement " + pchName + ": no Steam session, not stored");
			return false;
		}

		public static bool ClearAchievement(string pchName) {
			UnityEngine.Debug.Log("SteamUserStats.ClearAchievement " + pchName + ": no Steam session, not stored");
			return false;
		}

		/// <summary>Uploading needs a running Steam session, which never starts here.</summary>
		public static bool StoreStats() {
			return false;
		}
	}
}
