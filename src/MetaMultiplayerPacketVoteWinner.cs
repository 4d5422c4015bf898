/*
 * Announces the vote winner by writing the song's id string; reading resolves that id back to a
 * checkpoint model through ModelStoryCheckpointEnum.
 */
using UnityEngine;

public class MetaMultiplayerPacketVoteWinner : MetaMultiplayerPacket {
    public ModelStoryCheckpoint modelSong;
    public MetaMultiplayerPacketVoteWinner() : base(ModelPacketEnum.VOTE_WINNER_RECEIVE) { }

    override public void ToSerialize(UnityEngine.Networking.NetworkWriter writer) {
        writer.Write(modelSong.id);
    }


    override public void ToDeserialize(UnityEngine.Networking.NetworkReader reader) {
        string id = reader.ReadString();
        modelSong = ModelStoryCheckpointEnum.getFromId(id);
    }
}
