/*
 * Applies the state other clients stream each tick. Each UpdateGroup from a known remote client is
 * stored in packetsReceived, which LogicMultiplayerUpdateMusic reads, and is decoded into the
 * matching roster entries. The decoded state is then used to spawn, kill or hide that client's
 * heroes. A per-client counter, reset in every update, caps how many groups a client can apply per
 * frame. Spawning and killing pause from the start of a music rewind until a timer fires after it
 * ends, while hero data keeps being decoded.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using Assets.src.com.galdetra.effect;

public class LogicMultiplayerReceiveUpdatePlayers : ActorComponent
{
    public ActorMultiplayerLevelLogic actorMultiplayerLogic;
    Callback<byte[], uint> m_packetReceivedCallback;
    /// <summary>
    /// False between a rewind and the timer set in onAfterRewind; while false, heroes are neither
    /// created, killed nor hidden.
    /// </summary>
    bool hasToUpdateExistence = true;
    public MetaMultiplayerPacketList packetsReceived = new MetaMultiplayerPacketList();
    /// <summary>
    /// Client id to number of groups accepted since the last update.
    /// </summary>
    Hashtable numPacketReceivedThisUpdateByClientID = new Hashtable();

    public LogicMultiplayerReceiveUpdatePlayers(ActorMultiplayerLevelLogic pActorMultiplayer)
    {
        actorMultiplayerLogic = pActorMultiplayer;
    }

    /// <summary>
    /// Registration happens here rather than in the constructor, together with the rewind
    /// callbacks, so nothing is received before start.
    /// </summary>
    public override void start()
    {
        base.start();
        m_packetReceivedCallback = new Callback<byte[], uint>(OnPacketReceived);
        actorMultiplayerLogic.multiplayerRoom.m_Network.RegisterReceivePacketCallback(m_packetReceivedCallback);
        actorMultiplayerLogic.logicRewindMusic.callbackOnRewind.addCallback(new Callback(onRewind));
        actorMultiplayerLogic.logicRewindMusic.callbackAfterRewind.addCallback(new Callback(onAfterRewind));
    }

    public override void destroy()
    {
        base.destroy();
        if (actorMultiplayerLogic == null)
            return;
        if (actorMultiplayerLogic.multiplayerRoom == null)
            return;
        if (actorMultiplayerLogic.multiplayerRoom.m_Network == null)
            return;
        actorMultiplayerLogic.multiplayerRoom.m_Network.UnregisterReceivePacketCallback(m_packetReceivedCallback);
    }

    public override void update()
    {
        base.update();
        numPacketReceivedThisUpdateByClientID.Clear();
    }

    void OnPacketReceived(byte[] packetData, uint packetSize)
    {
        NetworkReader packet = new NetworkReader(packetData);
        ushort messageTyoe = packet.ReadUInt16();

        switch (messageTyoe)
        {
            case MultiplayerPacketType.UpdateGroup:
                updatePlayersGroup(packet);
                break;
        }
    }

    void updatePlayersGroup(NetworkReader netReader)
    {
        MetaMultiplayerPacketUpdateGroup playerGroup = new MetaMultiplayerPacketUpdateGroup();
        playerGroup.fromByteArray(netReader);

        MultiplayerClient other = actorMultiplayerLogic.multiplayerRoom.roomState.getClientFromId(playerGroup.clientId);
        if (other == null)
            return;
        if (other.isMe)
            return;

        // At most two groups per client per update: the first stores 1, the second raises it to 2,
        // and a third sees 2 and is dropped before being stored or applied.
        if (numPacketReceivedThisUpdateByClientID.ContainsKey(playerGroup.clientId))
        {
            int count = (int)numPacketReceivedThisUpdateByClientID[playerGroup.clientId];
            if (count >= 2)
                return;
            count++;
            numPacketReceivedThisUpdateByClientID[playerGroup.clientId] = count;
        }
        else
        {
            numPacketReceivedThisUpdateByClientID.Add(playerGroup.clientId, 1);
        }

        packetsReceived.addPacket(playerGroup);

        bool viewInLobby = actorMultiplayerLogic.logicMultiplayerLobby.InLobby;
        // Heroes are shown only when sender and this client are on the same side of the lobby;
        // otherwise updatePlayerExistence removes them.
        bool displayHero = (viewInLobby == playerGroup.inLobby);

        for (int i = 0; i < playerGroup.updatePackets.length; i++)
        {
            MetaMultiplayerPacketUpdate playerUpdate = playerGroup.updatePackets[i];

            // The index within updatePackets is used as the player id for the roster lookup.
            MetaMultiplayerHero onlineHero = updatePlayerData(playerUpdate, i, playerGroup.inLobby);
            if (onlineHero == null)
                continue;

            if (hasToUpdateExistence)
            {
                updatePlayerExistence(onlineHero, displayHero);
            }
        }
    }

    MetaMultiplayerHero updatePlayerData(MetaMultiplayerPacketUpdate mUpdate, int playerId, bool inLobby)
    {
        MetaMultiplayerHero hero = actorMultiplayerLogic.logicMultiplayerPlayers.getOnlinePlayerWithIds(mUpdate.clientId, playerId);
        // An unknown pair triggers a refresh of players from the room state and is skipped for
        // this packet.
        if (hero == null)
        {
            actorMultiplayerLogic.logicMultiplayerUpdateRoomState.updatePlayersFromRoomState(false);
            return null;
        }

        hero.decodeUpdatePacket(mUpdate);
        hero.isInLobby = inLobby;

        return hero;
    }
    void updatePlayerExistence(MetaMultiplayerHero mHero, bool displayHero)
    {
        if (displayHero)
        {
            MetaMultiplayerPacketUpdate lastPacket = mHero.getLastPacket();
            if (lastPacket == null)
                return;

            // Life at or below zero kills the remote hero here; any positive life spawns it if
            // missing.
            if (lastPacket.life <= 0f)
            {
                killPlayerIfNotDead(mHero);
            }
            else
            {
                createPlayerIfNotAlive(mHero);
            }
        }
        else
        {
            Hero h = Hero.getHeroFromModelPlayer(mHero.modelPlayer);
            if (h != null)
            {
                h.destroy();
                mHero.hero = null;
            }
        }
    }

    public void createPlayerIfNotAlive(MetaMultiplayerHero mHero)
    {
        // An existing ghost is collected instead of spawning a new hero, and nothing more happens
        // this call.
        HeroGhost ghost = HeroGhost.getHeroFromModelPlayer(mHero.modelPlayer);
        if (ghost != null)
        {
            actorMultiplayerLogic.logicMultiplayerPlayers.onCollectGhost(ghost);
            ghost.destroy();
            return;
        }

        Hero h = Hero.getHeroFromModelPlayer(mHero.modelPlayer);
        if (h == null)
        {
            // A fresh hero starts at the last reported position and life, with its name shown for
            // 5000.
            h = actorMultiplayerLogic.logicMultiplayerPlayers.resurrectPlayer(mHero.modelPlayer);
            h.px = mHero.getLastPacket().px;
            h.py = mHero.getLastPacket().py;
            h.lifeComponent.hp = mHero.getLastPacket().life;

            h.nameDisplay.Show(5000);
        }
    }

    void killPlayerIfNotDead(MetaMultiplayerHero mHero)
    {
        Hero h = Hero.getHeroFromModelPlayer(mHero.modelPlayer);
        if (h != null)
        {
            HeroInputMultiplayer input = h.getComponent<HeroInputMultiplayer>();
            // The death is applied only when no HeroInputMultiplayer is attached or its
            // numTimeUpdated is above 180.
            if (input == null || input.numTimeUpdated > 180)
            {
                h.heroCollisionWithEnemy.animDie();
                actorMultiplayerLogic.logicMultiplayerPlayers.heroDead(h);
            }
        }
    }

    void onRewind()
    {
        hasToUpdateExistence = false;
    }

    void onAfterRewind()
    {
        // Existence updates resume through a 1000 wait callback on the actor, not at once.
        CallbackTimerEffect.addWaitCallbackToActor(actor, new Callback<bool>(setUpdateExistence, true), 1000, true);
    }

    void setUpdateExistence(bool b)
    {
        hasToUpdateExistence = b;
    }
}
