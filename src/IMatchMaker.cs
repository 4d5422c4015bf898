/*
 * Declares the matchmaking contract. Callers check initialization, register error and room-event
 * callbacks, then create, join, list or leave rooms; those results come back through success
 * callbacks rather than return values. Setter methods publish game state to the room, such as
 * seed, started flag, current song and played songs. IsInitialized and GetRoomMembers are the only
 * members that return data directly.
 */
using System.Collections.Generic;


public interface IMatchMaker
{
    bool IsInitialized();
    void Dispose();
    /// <summary>
    /// Every Register method here has an Unregister twin that takes the same callback type.
    /// </summary>
    void RegisterErrorCallback(Callback<bool, int> errorCallback);
    void UnregisterErrorCallback(Callback<bool, int> errorCallback);
    void RegisterRoomDataUpdateCallback(Callback<MultiplayerRoomData> roomDataUpdateCallback);
    void UnregisterRoomDataUpdateCallback(Callback<MultiplayerRoomData> roomDataUpdateCallback);
    void RegisterRoomMemberDataUpdateCallback(Callback<MultiplayerClient> roomMemberDataUpdateCallback);
    void UnregisterRoomMemberDataUpdateCallback(Callback<MultiplayerClient> roomMemberDataUpdateCallback);
    void RegisterRoomMemberJoinedCallback(Callback<MultiplayerClient> roomMemberJoinedCallback);
    void UnregisterRoomMemberJoinedCallback(Callback<MultiplayerClient> roomMemberJoinedCallback);
    /// <summary>
    /// Member-left and host-migration callbacks carry only a ulong, not a full MultiplayerClient.
    /// </summary>
    void RegisterRoomMemberLeftCallback(Callback<ulong> roomMemberLeftCallback);
    void UnregisterRoomMemberLeftCallback(Callback<ulong> roomMemberLeftCallback);
    void RegisterHostMigrationCallback(Callback<ulong> hostMigrationCallback);
    void UnregisterHostMigrationCallback(Callback<ulong> hostMigrationCallback);
    void CreateRoom(int numActivePlayers, int randomSeed, bool privateRoom, Callback<MultiplayerRoomData> successCallback);
    void CreateCommunityRoom(int numActivePlayers, int randomSeed, string roomName, string password, Callback<MultiplayerRoomData> successCallback);
    void JoinRoom(ulong roomId, Callback<MultiplayerRoomData> successCallback);
    void JoinRandomRoom(int randomSeed, int numActivePlayers, Callback<MultiplayerRoomData> successCallback);
    void GetRoomList(Callback<List<MultiplayerRoomData>> successCallback);
    /// <summary>
    /// This overload adds a player count to the plain room listing.
    /// </summary>
    void GetRoomList(int numPlayers, Callback<List<MultiplayerRoomData>> successCallback);
    void GetFriendsRoomList(Callback<List<MultiplayerRoomData>> successCallback);
    void GetCommunityRoomList(string searchString, Callback<List<MultiplayerRoomData>> successCallback);
    /// <summary>
    /// The result is a list even though the query is keyed by one user.
    /// </summary>
    void GetUserRoom(ulong userId, Callback<List<MultiplayerRoomData>> successCallback);
    void LeaveRoom();
    void GetRoomData(ulong roomId);
    List<MultiplayerClient> GetRoomMembers();
    void SetRoomSeed(int seed);
    /// <summary>
    /// started defaults to true, so a call with no argument marks the game as started.
    /// </summary>
    void SetGameStarted(bool started = true);
    void SetCurrentSongRoomData(ModelStoryCheckpoint song);
    void SetNumSongPlayedRoomDate(int numSongPlayed);
    void SetNumPlayersRoomData(int numPlayers);
    void SetSongsPlayedRoomData(List<ushort> songList);
    void SetPlayerBP(uint xp);
    void OpenFriendsInviteUI();
}
