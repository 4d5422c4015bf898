/*
 * Header-only packet telling peers that a vote has begun.
 */
using UnityEngine;

public class MetaMultiplayerPacketVoteStarted : MetaMultiplayerPacket {
    public MetaMultiplayerPacketVoteStarted() : base(ModelPacketEnum.VOTE_STARTED) { }
}
