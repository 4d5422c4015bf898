// Stand-in for Steamworks.NET's SteamAPI, Packsize and DllCheck: Steam is a licence service here, so Init always refuses.
namespace Steamworks {
	public static class SteamAPI {
		/// <summary>Never starts: there is no Steam client to grant a licence, so the game's own check stays in force.</summary>
		public static bool Init() {
			return false;
		}

		/// <summary>The app id the game named itself by; the local lobby service reports friends as playing it.</summary>
		internal static AppId_t appId = new AppId_t(0u);

		/// <summary>No Steam client here to relaunch the game through, so the game keeps running as started.</summary>
		public static bool RestartAppIfNecessary(AppId_t unOwnAppID) {
			appId = unOwnAppID;
			return false;
		}

		/// <summary>Callbacks are dispatched as soon as the local service posts them (Callback&lt;T&gt;.Post), so nothing waits here.</summary>
		public static void RunCallbacks() {
		}

		public static void Shutdown() {
		}
	}

	public static class Packsize {
		/// <summary>The structs here are plain managed structs, laid out as the stand-in itself reads them.</summary>
		public static bool Test() {
			return true;
		}
	}

	public static class DllCheck {
		/// <summary>No native Steam library is loaded, so there is no wrong version of one.</summary>
		public static bool Test() {
			return true;
		}
	}
}
