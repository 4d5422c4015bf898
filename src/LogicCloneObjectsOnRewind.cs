/*
 * Works only when the current song is the TOKYO_SKIES soundtrack entry. At each checkpoint it
 * records the spawn data of every enemy carrying the clone-on-rewind component, and it spawns
 * those records again when a rewind finishes. The list is replaced at each checkpoint, so every
 * later rewind reuses the latest checkpoint's set.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicCloneObjectsOnRewind : ActorComponent {
    private List<MetaSpawn> listToClone;
    private ActorNormalLevelLogic logic;

    public LogicCloneObjectsOnRewind(ActorNormalLevelLogic pLogic) {
        listToClone = new List<MetaSpawn>();
        logic = pLogic;
    }

    public override void start() {
        base.start();
    }

    public void onCheckpoint() {
        if (!logic.getCurrentModelSong().isEquals(ModelSoundTrackEnum.TOKYO_SKIES))
            return;

        // Clearing first drops the previous checkpoint's records, so only enemies alive at this
        // checkpoint come back.
        listToClone.Clear();

        // Only the enemy manager is searched.
        VectorFlash<ActorComponent> LogicCloneThisActorList = MainGame.instance.gameSceneManager.gameScene.enemyManager.appendAllInstanceOfComponent(typeof(LogicCloneThisOnRewind), new VectorFlash<ActorComponent>());

        for (int i = 0; i < LogicCloneThisActorList.length; i++) {
            LogicCloneThisOnRewind logicCloneThis = LogicCloneThisActorList[i] as LogicCloneThisOnRewind;
            if (logicCloneThis == null) continue;

            // A component without a parent actor has no spawn data to record.
            if (logicCloneThis.parent == null)
                continue;

            listToClone.Add(logicCloneThis.parent.metaSpawn.cloneWithRef());
        }

        Debug.Log("[LogicCloneObjectsOnRewind] Copied items to clone");
    }

    public void onRewindFinished() {
        if (!logic.getCurrentModelSong().isEquals(ModelSoundTrackEnum.TOKYO_SKIES))
            return;

        if (listToClone.Count <= 0) return;

        // The list is kept after spawning, so every rewind before the next checkpoint spawns the
        // same set again.
        foreach (MetaSpawn metaSpawn in listToClone) {
            metaSpawn.createSpawn();
        }
        Debug.Log("[LogicCloneObjectsOnRewind] Cloned items from last checkpoint!");
    }

    public override void update() {
        base.update();
    }

    /// <summary>
    /// Creates the component and attaches it to the level logic in one step.
    /// </summary>
    static public LogicCloneObjectsOnRewind addToActor(ActorNormalLevelLogic actor) {
        LogicCloneObjectsOnRewind logicCloneObjectOnRewind = new LogicCloneObjectsOnRewind(actor);
        actor.addComponent(logicCloneObjectOnRewind);
        return logicCloneObjectOnRewind;
    }
}
