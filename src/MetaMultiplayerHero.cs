/*
 * Record for one online player, identified by its client and a per-client player index. It holds
 * the player model, an optional hero and ghost, a lobby flag and a short history of received
 * update packets. Identity checks compare both ids, and destroy tears down the hero and ghost if
 * they are still alive.
 */
using UnityEngine;

public class MetaMultiplayerHero {

    public ModelPlayer modelPlayer;
    public int playerID;
    public MultiplayerClient metaClient;

    public Hero hero = null;
    public HeroGhost ghost = null;

    public bool isInLobby = false;

    /// <summary>
    /// Newest-first history; MetaMultiplayerPacketList limits its length.
    /// </summary>
    public MetaMultiplayerPacketList lastReceivedPacket = new MetaMultiplayerPacketList();


    public MetaMultiplayerHero(ModelPlayer pModelPlayer, MultiplayerClient pClient, int pId) {
        modelPlayer = pModelPlayer;
        metaClient = pClient;
        playerID = pId;
    }

    public void decodeUpdatePacket(MetaMultiplayerPacketUpdate data) {
        lastReceivedPacket.addPacket(data);
    }

    public MetaMultiplayerPacketUpdate getLastPacket() {
        // Returns null when no packet has arrived yet or when the newest one is not an update
        // packet.
        return lastReceivedPacket.getLastPacket() as MetaMultiplayerPacketUpdate;
    }


    public bool isEqualsIds(ulong pClientId, int pPlayerId) {
        if(metaClient.clientId != pClientId) return false;
        if(playerID != pPlayerId) return false;
        return true;
    }


    public bool isEquals(MultiplayerClient pClient, int pPlayerId) {
        if(!metaClient.isEquals(pClient)) return false;
        if(playerID != pPlayerId) return false;
        return true;
    }

    public void destroy() {
        // References are cleared only when the object is destroyed here.
        if(hero != null && !hero.destroyed) {
            hero.destroy();
            hero = null;
        }
        if(ghost != null && !ghost.destroyed) {
            ghost.destroy();
            ghost = null;
        }
    }
}
