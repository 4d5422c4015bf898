/// <summary>
/// Filter choices: no filtering, only online friends, or only friends in an online game.
/// </summary>
public enum FriendListFilter { None = 0, OnlyOnline = 1, OnlyInOnlineGame = 2 }
