/*
 * Receives reliable packets from the room network and dispatches them to one handler each, chosen
 * by the leading UInt16 packet type. Types not listed are ignored, which leaves the UpdateGroup
 * stream to LogicMultiplayerReceiveUpdatePlayers on the same network. Handlers gate on role and
 * state: vote tallying runs only on the host, while lobby exits, vote winners, wait times and
 * rewinds run only on clients. In-level events are dropped while this client is in the lobby. Each
 * payload is decoded with the fromByteArray of its packet class and passed to the matching level
 * component.
 */
using UnityEngine;
using UnityEngine.Networking;

public class LogicMultiplayerReceiveReliablePacket : ActorComponent
{
    ActorMultiplayerLevelLogic actorMultiplayerLevelLogic;
    Callback<byte[], uint> packetReceiveCallback;

    /// <summary>
    /// The callback is registered in the constructor, so packets can arrive before start(); destroy
    /// is where it is unregistered.
    /// </summary>
    public LogicMultiplayerReceiveReliablePacket(ActorMultiplayerLevelLogic pActorMultiplayerLevelLogic)
    {
        actorMultiplayerLevelLogic = pActorMultiplayerLevelLogic;
        packetReceiveCallback = new Callback<byte[], uint>(OnPacketReceived);
        actorMultiplayerLevelLogic.multiplayerRoom.m_Network.RegisterReceivePacketCallback(packetReceiveCallback);
    }

    /// <summary>
    /// Each link is checked because the room or its network may already be gone at teardown; the
    /// base teardown runs regardless.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        if (actorMultiplayerLevelLogic == null)
            return;
        if (actorMultiplayerLevelLogic.multiplayerRoom == null)
            return;
        if (actorMultiplayerLevelLogic.multiplayerRoom.m_Network == null)
            return;
        actorMultiplayerLevelLogic.multiplayerRoom.m_Network.UnregisterReceivePacketCallback(packetReceiveCallback);
    }

    void OnPacketReceived(byte[] packetData, uint packetSize)
    {
        // The reader is handed on already past the type field, so each handler's fromByteArray
        // starts at the payload.
        NetworkReader packet = new NetworkReader(packetData);
        ushort messageType = packet.ReadUInt16();

        switch (messageType)
        {

            case MultiplayerPacketType.SendVotes:
                receiveVoteSend(packet);
                break;
            case MultiplayerPacketType.VoteWinner:
                receiveVoteWinner(packet);
                break;
            case MultiplayerPacketType.Checkpoint:
                receiveCheckpoint(packet);
                break;
            case MultiplayerPacketType.EndLevelComplete:
                receiveEndLevel(packet);
                break;
            case MultiplayerPacketType.VoteStarted:
                receiveVoteStarted(packet);
                break;
            case MultiplayerPacketType.ResurrectPlayer:
                receiveHeroResurrect(packet);
                break;
            case MultiplayerPacketType.RibbonsAwarded:
                receiveRibbonsAwarded(packet);
                break;
            case MultiplayerPacketType.GameStarted:
                receiveGameStart(packet);
                break;
            case MultiplayerPacketType.LevelStarted:
                receiveLevelStart(packet);
                break;
            case MultiplayerPacketType.LobbyUpdate:
                receiveLobbyUpdate(packet);
                break;
            case MultiplayerPacketType.Rewind:
                receiveRewind(packet);
                break;
        }
    }

    /// <summary>
    /// Only the host counts votes; clients drop the packet unread.
    /// </summary>
    void receiveVoteSend(NetworkReader netReader)
    {
        if (actorMultiplayerLevelLogic.IsHost())
        {
            MetaMultiplayerPacketSendVotes vote = new MetaMultiplayerPacketSendVotes();
            vote.fromByteArray(netReader);
           
            actorMultiplayerLevelLogic.logicMultiplayerVote.processVotesOnServer(vote.clientId, vote.votesInId);
        }
    }

    /// <summary>
    /// Applied only on a client that is in the level and currently voting; a winner arriving
    /// outside voting is logged and ignored.
    /// </summary>
    void receiveVoteWinner(NetworkReader netReader)
    {
        if (!actorMultiplayerLevelLogic.IsHost())
        {
            if (!actorMultiplayerLevelLogic.logicMultiplayerLobby.InLobby)
            {
                if (actorMultiplayerLevelLogic.logicMultiplayerVote.m_IsVoting)
                {
                    MetaMultiplayerPacketVoteWinner vote = new MetaMultiplayerPacketVoteWinner();
                    vote.fromByteArray(netReader);

                    actorMultiplayerLevelLogic.logicMultiplayerVote.pickWinner(vote.modelSong);
                }
                else
                {
                    UnityEngine.Debug.Log("ERROR :: Received a vote packet while not in the voting area");
                }
            }
        }
    }

    /// <summary>
    /// No payload is read; whatever checkpoint getCheckPoint returns is completed, and nothing
    /// happens when there is none.
    /// </summary>
    void receiveCheckpoint(NetworkReader netReader)
    {
        CheckPoint checkPoint = CheckPoint.getCheckPoint(); // could be null
        if (checkPoint != null)
        {
            checkPoint.completeCheckPoint();
        }
    }

    public void receiveEndLevel(NetworkReader netReader)
    {
        if (actorMultiplayerLevelLogic.logicMultiplayerLobby.InLobby)
            return;

        actorMultiplayerLevelLogic.logicChallengeEndLevel.onCompleteLastCheckpoint();
    }

    /// <summary>
    /// A client still in the lobby when voting starts leaves it with no song; the host and clients
    /// already out ignore the packet.
    /// </summary>
    void receiveVoteStarted(NetworkReader netReader)
    {
        if (!actorMultiplayerLevelLogic.IsHost())
        {
            if (actorMultiplayerLevelLogic.logicMultiplayerLobby.InLobby)
            {
                actorMultiplayerLevelLogic.logicMultiplayerLobby.ExitLobby(null);
            }
        }
    }

    /// <summary>
    /// Collects the named player's ghost here as if picked up locally. The packet is dropped in the
    /// lobby, for unknown ids, while all heroes are dead, or when the player has no ghost.
    /// </summary>
    void receiveHeroResurrect(NetworkReader netReader)
    {
        if (actorMultiplayerLevelLogic.logicMultiplayerLobby.InLobby)
            return;

        MetaMultiplayerPacketResurrectPlayer config = new MetaMultiplayerPacketResurrectPlayer();
        config.fromByteArray(netReader);

        MetaMultiplayerHero hero = actorMultiplayerLevelLogic.logicMultiplayerPlayers.getOnlinePlayerWithIds(config.clientId, config.playerId);
        if (hero == null || actorMultiplayerLevelLogic.logicMultiplayerPlayers.isAllHeroDead())
            return;

        HeroGhost ghost = HeroGhost.getHeroFromModelPlayer(hero.modelPlayer);
        if (ghost != null)
        {
            actorMultiplayerLevelLogic.logicMultiplayerPlayers.onCollectGhost(ghost);
            ghost.destroy();
            Debug.Log("Resurrect from  collectingGhost " + hero.metaClient.clientId + "/" + hero.playerID);
        }
    }

    /// <summary>
    /// Rebuilds this client's level result from the ribbons and ranks sent, keyed by byte player
    /// index.
    /// </summary>
    void receiveRibbonsAwarded(NetworkReader netReader)
    {
        if (actorMultiplayerLevelLogic.logicMultiplayerLobby.InLobby)
            return;
        MetaMultiplayerPacketRibbonsAwarded ribbons = new MetaMultiplayerPacketRibbonsAwarded();
        ribbons.fromByteArray(netReader);
        actorMultiplayerLevelLogic.metaChallengeLevelResult.manageModelPlayerOnly();
        actorMultiplayerLevelLogic.metaChallengeLevelResult.injectRibbonsFromOnline(ribbons.awardedRibbons, ribbons.awardedRanks, actorMultiplayerLevelLogic);
    }

    void receiveGameStart(NetworkReader netReader)
    {
        if (!actorMultiplayerLevelLogic.IsHost())
            actorMultiplayerLevelLogic.logicMultiplayerLobby.ExitLobby(null);
    }

    /// <summary>
    /// The song arrives as the nId written by sendLevelStart and is mapped back with getFromNId
    /// before the client leaves the lobby with it.
    /// </summary>
    void receiveLevelStart(NetworkReader networkReader)
    {
        if (!actorMultiplayerLevelLogic.IsHost())
        {
            if (actorMultiplayerLevelLogic.logicMultiplayerLobby.InLobby)
            {
                MetaMultiplayerPacketLevelStart config = new MetaMultiplayerPacketLevelStart();
                config.fromByteArray(networkReader);
                ModelStoryCheckpoint song = ModelStoryCheckpointEnum.getFromNId(config.songStarted);

                actorMultiplayerLevelLogic.logicMultiplayerLobby.ExitLobby(song);
            }
        }
    }

    void receiveLobbyUpdate(NetworkReader networkReader)
    {
        if (!actorMultiplayerLevelLogic.IsHost())
        {
            MetaMultiplayerPacketLobbyUpdate packet = new MetaMultiplayerPacketLobbyUpdate();
            packet.fromByteArray(networkReader);
            actorMultiplayerLevelLogic.logicMultiplayerLobby.SetWaitTime(packet.waitTimeLeft);
        }
    }

    /// <summary>
    /// Applied only by clients in the level whose music is playing; otherwise the packet is left
    /// unread and no rewind happens.
    /// </summary>
    void receiveRewind(NetworkReader networkReader)
    {
        if (!actorMultiplayerLevelLogic.IsHost() && !actorMultiplayerLevelLogic.logicMultiplayerLobby.InLobby)
        {
            if (actorMultiplayerLevelLogic.music != null && actorMultiplayerLevelLogic.music.sfxViewDynamic.isPlaying)
            {
                MetaMultiplayerPacketRewind packet = new MetaMultiplayerPacketRewind();
                packet.fromByteArray(networkReader);

                actorMultiplayerLevelLogic.logicRewindMusic.rewindLeft = (packet.rewindLeft) + 1;
                actorMultiplayerLevelLogic.logicRewindMusic.rewindMusic();
            }
        }
    }
}
