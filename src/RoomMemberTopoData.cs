/// <summary>
/// Links one room member's model player id, client id and online player number.
/// </summary>
public struct RoomMemberTopoData
{
    public string modelPlayerId;

    public ulong clientId;

    public int onlinePlayerId;
}
