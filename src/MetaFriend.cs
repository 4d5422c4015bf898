/*
 * Pairs a friend's numeric id with the friend's display name.
 */
using UnityEngine;

public struct MetaFriend
{
    public ulong friendId;
    public string friendName;
}
