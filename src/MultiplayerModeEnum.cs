/// <summary>
/// Multiplayer mode choices; None is zero, the enum's default value.
/// </summary>
public enum MultiplayerModeEnum { None = 0, OnlineGlobalMatchmaking, OnlineWithFriends, OnlineWithCommunity, LocalWireless }
