// Stand-in for Steamworks.NET's id, enum and callback-struct types (AppId_t, CSteamID, CGameID, FriendGameInfo_t ...).
using System.Text;

namespace Steamworks {
	/// <summary>
	/// Unlike Steamworks.NET, this type has no == or != operators and no conversions to or from
	/// uint.
	/// </summary>
	public struct AppId_t {
		public uint m_AppId;

		public AppId_t(uint value) {
			m_AppId = value;
		}

		public override bool Equals(object other) {
			return other is AppId_t && ((AppId_t)other).m_AppId == m_AppId;
		}

		public override int GetHashCode() {
			return m_AppId.GetHashCode();
		}
	}

	public struct CSteamID {
		public ulong m_SteamID;

		public static readonly CSteamID Nil = new CSteamID();

		public CSteamID(ulong id) {
			m_SteamID = id;
		}

		/// <summary>
		/// Any nonzero id counts as valid here, whereas Steamworks.NET also checks the universe and
		/// account type packed into the id.
		/// </summary>
		public bool IsValid() {
			return m_SteamID != 0;
		}

		public override bool Equals(object other) {
			return other is CSteamID && ((CSteamID)other).m_SteamID == m_SteamID;
		}

		public override int GetHashCode() {
			return m_SteamID.GetHashCode();
		}

		public static bool operator ==(CSteamID a, CSteamID b) {
			return a.m_SteamID == b.m_SteamID;
		}

		public static bool operator !=(CSteamID a, CSteamID b) {
			return a.m_SteamID != b.m_SteamID;
		}

		public override string ToString() {
			return m_SteamID.ToString();
		}
	}

	/// <summary>A game id: the app id in the low 24 bits.</summary>
	public struct CGameID {
		public ulong m_GameID;

		public CGameID(AppId_t appId) {
			m_GameID = appId.m_AppId & 0xFFFFFFu;
		}

		public AppId_t AppID() {
			return new AppId_t((uint)(m_GameID & 0xFFFFFFu));
		}
	}

	public struct FriendGameInfo_t {
		public CGameID m_gameID;
		public CSteamID m_steamIDLobby;
	}

	public struct GameOverlayActivated_t {
		public byte m_bActive;
	}

	public struct GameLobbyJoinRequested_t {
		public CSteamID m_steamIDLobby;
		public CSteamID m_steamIDFriend;
	}

	public enum EFriendFlags {
		k_EFriendFlagImmediate = 0x04
	}

	public enum ENotificationPosition {
		k_EPositionTopLeft = 0,
		k_EPositionTopRight = 1,
		k_EPositionBottomLeft = 2,
		k_EPositionBottomRight = 3
	}

	public delegate void SteamAPIWarningMessageHook_t(int nSeverity, StringBuilder pchDebugText);
}
