/*
 * Streams this client's local players to the room about every 33 ms. A timer component gates
 * update, and each tick rebuilds one UpdateGroup holding the music position, the lobby flag and
 * one update per local player, then sends it unreliably. Packet objects are pooled and reused
 * between sends.
 */
using UnityEngine;

public class LogicMultiplayerSendUpdatePackets : ActorComponent
{
    public ActorMultiplayerLevelLogic actorMultiplayerLevelLogic;
    public MetaMultiplayerPacketUpdateGroup metaPacketGroup = new MetaMultiplayerPacketUpdateGroup();
    public SimpleTimerTimeBased simpleTimer = new SimpleTimerTimeBased();
    VectorFlash<MetaMultiplayerPacketUpdate> myPackets = new VectorFlash<MetaMultiplayerPacketUpdate>();

    public LogicMultiplayerSendUpdatePackets(ActorMultiplayerLevelLogic pActorMultiplayerLevelLogic)
    {
        actorMultiplayerLevelLogic = pActorMultiplayerLevelLogic;
    }

    public override void start()
    {
        base.start();
        metaPacketGroup.clientId = actorMultiplayerLevelLogic.multiplayerRoom.roomState.myClient.clientId;
        // The timer is added to the actor so it advances on its own; update only polls and resets
        // it.
        simpleTimer.waitMaxInMs = 33;
        simpleTimer.reset();
        actor.addComponent(simpleTimer);
    }

    public override void update()
    {
        base.update();

        if (!simpleTimer.isCompleted())
            return;

        simpleTimer.reset();

        sendUpdatePacket();
    }

    public void sendUpdatePacket()
    {
        VectorFlash<MetaPlayer> m_players = PlayerManager.instance.metaPlayers;
        metaPacketGroup.clear();
        metaPacketGroup.musicPos = getMusicPos();
        metaPacketGroup.inLobby = actorMultiplayerLevelLogic.logicMultiplayerLobby.InLobby;

        for (int i = 0; i < m_players.length; i++)
        {
            MetaPlayer metaPlayer = m_players[i];
            if (!metaPlayer.modelPlayerType.isLocal())
                continue;

            // The pool is indexed by position in metaPlayers, so with local players at indexes 0
            // and 2 the pool grows to three entries while the group holds two.
            MetaMultiplayerPacketUpdate packet = getPacket(i);
            packet.decodeFromModelPlayer(metaPlayer.modelPlayer);
            metaPacketGroup.addUpdatePacket(packet);
        }

        actorMultiplayerLevelLogic.multiplayerRoom.sendPacketUnreliable(metaPacketGroup);
    }

    /// <summary>
    /// 0 is sent while rewinding or when there is no music.
    /// </summary>
    int getMusicPos()
    {
        if (actorMultiplayerLevelLogic.logicRewindMusic.isRewinding())
            return 0;
        if (actorMultiplayerLevelLogic.music == null)
            return 0;
        return (int)actorMultiplayerLevelLogic.music.sfxViewDynamic.position;
    }

    public MetaMultiplayerPacketUpdate getPacket(int i)
    {
        // Grows the pool lazily up to index i; existing packets are refilled by
        // decodeFromModelPlayer rather than reallocated.
        while (i >= myPackets.Length)
        {
            myPackets.push(new MetaMultiplayerPacketUpdate());
        }

        return (myPackets[i]);
    }
}
