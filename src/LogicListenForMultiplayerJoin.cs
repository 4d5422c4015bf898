/*
 * Actor component that keeps the multiplayer level logic passed to its constructor and otherwise
 * hands start and update to the base ActorComponent.
 */
using UnityEngine;

public class LogicListenForMultiplayerJoin : ActorComponent {
    public ActorMultiplayerLevelLogic actorMultiplayerLevelLogic;

    public LogicListenForMultiplayerJoin(ActorMultiplayerLevelLogic pActorMultiplayerGame) {
        actorMultiplayerLevelLogic = pActorMultiplayerGame;
    }

    override public void start() {
        base.start();
    }

    override public void update() {
        base.update();
    }

    void onPlayerJoinedRoom(MetaMultiplayerPacket metaPacket) {

    }
}
