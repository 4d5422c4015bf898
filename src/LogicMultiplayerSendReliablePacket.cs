/*
 * Builds and sends the reliable event packets of a session, one method per event. Each method
 * creates a fresh packet, fills its fields and hands it to multiplayerRoom.sendPacketReliable.
 * Most stamp the sender's client id from roomState.myClient. The checkpoint, vote-start and
 * vote-winner packets carry no id, votes take the id from the caller, and resurrect carries the
 * target hero's ids. LogicMultiplayerReceiveReliablePacket is the receiving side.
 */
using System.Collections.Generic;

public class LogicMultiplayerSendReliablePacket : ActorComponent
{
    ActorMultiplayerLevelLogic actorMultiplayerLevelLogic;

    public LogicMultiplayerSendReliablePacket(ActorMultiplayerLevelLogic pActorMultiplayerLevelLogic)
    {
        actorMultiplayerLevelLogic = pActorMultiplayerLevelLogic;
    }

    public void sendEndLevel()
    {
        MetaMultiplayerPacketEndLevel packet = new MetaMultiplayerPacketEndLevel();
        packet.clientId = actorMultiplayerLevelLogic.multiplayerRoom.roomState.myClient.clientId;
        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketReliable(packet);
    }

    /// <summary>
    /// The Checkpoint handler on the receiving side reads no payload, so checkPointPos does not
    /// affect which checkpoint it completes.
    /// </summary>
    public void sendCheckPoint(int checkPointPos)
    {
        MetaMultiplayerPacketCheckpoint packet = new MetaMultiplayerPacketCheckpoint();
        packet.checkPointPos = checkPointPos;
        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketReliable(packet);
    }

    /// <summary>
    /// Carries the ids of the hero whose ghost was collected, not the sender's, so peers find the
    /// same entry with getOnlinePlayerWithIds.
    /// </summary>
    public void sendResurrectPlayer(MetaMultiplayerHero metaHero)
    {
        MetaMultiplayerPacketResurrectPlayer packet = new MetaMultiplayerPacketResurrectPlayer();
        packet.clientId = metaHero.metaClient.clientId;
        packet.playerId = metaHero.playerID;
        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketReliable(packet);
    }

    public void sendVotes(ulong clientId, List<string> votes)
    {
        MetaMultiplayerPacketSendVotes packet = new MetaMultiplayerPacketSendVotes();
        packet.clientId = clientId;
        packet.votesInId = votes;
        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketReliable(packet);
    }

    /// <summary>
    /// Only clients that are out of the lobby and voting apply it.
    /// </summary>
    public void sendVoteWinner(ModelStoryCheckpoint song)
    {
        MetaMultiplayerPacketVoteWinner packet = new MetaMultiplayerPacketVoteWinner();
        packet.modelSong = song;
        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketReliable(packet);
    }

    public void sendVoteStarted()
    {
        MetaMultiplayerPacketVoteStarted packet = new MetaMultiplayerPacketVoteStarted();
        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketReliable(packet);
    }

    /// <summary>
    /// Both maps are keyed by byte player index.
    /// </summary>
    public void sendRibbonsAwarded(Dictionary<byte, List<byte>> awardedRibbonsByPlayers, Dictionary<byte, byte> awardedRanksByPlayers)
    {
        MetaMultiplayerPacketRibbonsAwarded packet = new MetaMultiplayerPacketRibbonsAwarded();
        packet.clientId = actorMultiplayerLevelLogic.multiplayerRoom.roomState.myClient.clientId;
        packet.awardedRibbons = awardedRibbonsByPlayers;
        packet.awardedRanks = awardedRanksByPlayers;
        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketReliable(packet);
    }

    public void sendGameStarted()
    {
        MetaMultiplayerPacketGameStart packet = new MetaMultiplayerPacketGameStart();
        packet.clientId = actorMultiplayerLevelLogic.multiplayerRoom.roomState.myClient.clientId;
        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketReliable(packet);
    }

    /// <summary>
    /// Only the song's nId goes out; receivers map it back with getFromNId.
    /// </summary>
    public void sendLevelStart(ModelStoryCheckpoint songStarted)
    {
        MetaMultiplayerPacketLevelStart packet = new MetaMultiplayerPacketLevelStart();
        packet.clientId = actorMultiplayerLevelLogic.multiplayerRoom.roomState.myClient.clientId;
        packet.songStarted = songStarted.nId;
        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketReliable(packet);
    }

    /// <summary>
    /// Only non-host receivers apply it, as their lobby wait time.
    /// </summary>
    public void sendLobbyUpdate(float waitTimeLeft)
    {
        MetaMultiplayerPacketLobbyUpdate packet = new MetaMultiplayerPacketLobbyUpdate();
        packet.clientId = actorMultiplayerLevelLogic.multiplayerRoom.roomState.myClient.clientId;
        packet.waitTimeLeft = waitTimeLeft;
        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketReliable(packet);
    }

    /// <summary>
    /// Clients set their rewindLeft to this value plus one before rewinding.
    /// </summary>
    public void sendRewind(int rewindLeft)
    {
        MetaMultiplayerPacketRewind packet = new MetaMultiplayerPacketRewind();
        packet.clientId = actorMultiplayerLevelLogic.multiplayerRoom.roomState.myClient.clientId;
        packet.rewindLeft = rewindLeft;
        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketReliable(packet);
    }
}
