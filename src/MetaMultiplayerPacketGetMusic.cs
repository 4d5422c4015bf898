/*
 * Music request packet holding a song and a voting flag; only the common header is serialized.
 */
using UnityEngine;

public class MetaMultiplayerPacketGetMusic : MetaMultiplayerPacket {
    public ModelStoryCheckpoint modelSong;
    public bool isVoting = false;

    public static string VOTING = "voting";

    public MetaMultiplayerPacketGetMusic() : base(ModelPacketEnum.GET_MUSIC) {

    }
}
