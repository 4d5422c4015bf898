/*
 * Keeps the online heroes in line with the multiplayer room's client list. On start it puts every
 * hero back at its original position, turns on update packet sending, subscribes to room topology
 * changes and runs one sync right away. Destroy unsubscribes the same delegate instance. Each sync
 * first adds the missing players of every client, or removes a client's players when its last
 * update-group packet reports a lobby state different from ours. It then drops heroes whose client
 * has left and refreshes the actor.
 */
using UnityEngine;

public class LogicMultiplayerUpdateRoomState : ActorComponent {
    public ActorMultiplayerLevelLogic actorMultiplayerLogic;
    public MetaMultiplayerHeroGroup metasHeros;
    /// <summary>
    /// Stored in a field so destroy can unregister the exact delegate instance that start
    /// registered.
    /// </summary>
    private Callback<bool> m_roomTopologyChangedCallback;
    public LogicMultiplayerUpdateRoomState(ActorMultiplayerLevelLogic pActorMultiplayerLogic) {
        actorMultiplayerLogic = pActorMultiplayerLogic;
    }

    override public void start() {
        base.start();
        actorMultiplayerLogic.logicMultiplayerPlayers.placeAllHeroToOriginalPosition();
        actorMultiplayerLogic.logicMultiplayerSendUpdatePackets.enabled = true;
        m_roomTopologyChangedCallback = new Callback<bool>(updatePlayersFromRoomState);
        actorMultiplayerLogic.multiplayerRoom.RegisterOnRoomTopologyChangedCallback(m_roomTopologyChangedCallback);
        // Applies the room as it stands now instead of waiting for the first topology change.
        updatePlayersFromRoomState(false);
    }

    override public void destroy() {
        base.destroy();
        // Both null checks let destroy run even when the level logic or its room was torn down
        // first.
        if (actorMultiplayerLogic == null) return;
        if (actorMultiplayerLogic.multiplayerRoom == null) return;
        
        actorMultiplayerLogic.multiplayerRoom.UnregisterOnRoomTopologyChangedCallback(m_roomTopologyChangedCallback);
    }



    public void updatePlayersFromRoomState(bool hostMigration) {
        checkAllClientPresence();
        checkAllHeroPresence();
        
        actor.refresh();
    }



    private void checkAllClientPresence() {
        VectorFlash<MultiplayerClient> allClients = actorMultiplayerLogic.multiplayerRoom.roomState.allClients;

        for (int i = 0; i < allClients.length; i++) {
            MultiplayerClient crntClient = allClients[i];

            checkClientPresence(crntClient);
        }
    }



    private void checkClientPresence(MultiplayerClient crntClient) {
        // This is null when the client has sent no packet yet, or when its latest packet is
        // another type. In that case the lobby check is skipped and the client's players are
        // added.
        MetaMultiplayerPacketUpdateGroup o = actorMultiplayerLogic.logicMultiplayerUpdatePlayers.packetsReceived.getLastPacketFromClient(crntClient.clientId) as MetaMultiplayerPacketUpdateGroup;

        if (o != null) {
            bool isInLobby = actorMultiplayerLogic.logicMultiplayerLobby.InLobby;
            bool hasSameLobbyState = isInLobby == o.inLobby;
            if (!hasSameLobbyState) {    // if a player is not in the same place we want to remove we wait for his lobby place to change
                actorMultiplayerLogic.logicMultiplayerPlayers.removePlayersFromClient(crntClient);
                return;
            }
        }

        // Adds one entry per slot index of the client; for example, numPlayers 2 gives slots 0 and
        // 1. Players already present are left to addPlayerIfNotIn to handle.
        for (int j = 0; j < crntClient.numPlayers; j++) {
            actorMultiplayerLogic.logicMultiplayerPlayers.addPlayerIfNotIn(crntClient, j);
        }
    }

    
    private void checkAllHeroPresence() {
        // Runs after the add pass, so heroes of clients no longer in the room are removed last.
        actorMultiplayerLogic.logicMultiplayerPlayers.removePlayerIfNotIn(actorMultiplayerLogic.multiplayerRoom.roomState.allClients);
    }
}
