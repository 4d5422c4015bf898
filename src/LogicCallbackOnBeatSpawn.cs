/*
 * An actor component that calls callback each time the sound position passes the warned time of a
 * BEAT spawn, keeping indexOfNext as a cursor into allSpawnsInOrder. init must supply the sound
 * and the song first; until then, update does nothing. init moves the cursor past spawns that are
 * already behind the position, and a position that goes backwards triggers the same resync.
 */
using UnityEngine;

public class LogicCallbackOnBeatSpawn : ActorComponent {
    public JukeboxSfxComponent sfx;
    public MetaSong metaSong;
    public Callback callback;
    private int indexOfNext;

    int lastPosition;

    public LogicCallbackOnBeatSpawn() : base() { }

    public override void update() {
        base.update();
        if (sfx == null) return;
        if (metaSong == null) return;
        checkForBeat();
        checkToLoopBack();
        // Stored after the checks, truncated to int, so the next update can spot a backwards jump.
        lastPosition = (int)sfx.sfxView.position;
    }

    private void checkToLoopBack() {
        if (lastPosition > sfx.sfxView.position) {
            skipCallbackToCurrentPositionNoLoopCheck();
        }
    }

    public void init(JukeboxSfxComponent pSfx, MetaSong pMetaSong) {
        indexOfNext = 0;
        this.sfx = pSfx;
        this.metaSong = pMetaSong;
        skipCallbackToCurrentPositionNoLoopCheck();
    }

    private void checkForBeat() {
        float pos = sfx.sfxView.position;
        bool shouldContinue = true;

        int maxTryFound = 0;
        if (metaSong.allSpawnsInOrder == null) return;

        // At most 20 beat entries are examined per update; non-beat entries are skipped and not
        // counted.
        while (indexOfNext < metaSong.allSpawnsInOrder.Count && shouldContinue && maxTryFound < 20) {

            MetaSpawn spawn = metaSong.allSpawnsInOrder[indexOfNext];
            if (!spawn.modelSpawn.isEquals(ModelSpawnEnum.BEAT)) {
                indexOfNext++;
                continue;
            }
            if (spawn.getTimeline().timeWithWarning() <= pos) {
                if (callback != null)
                    callback.call();
                indexOfNext++;
            } else {
                shouldContinue = false;
            }
            maxTryFound++;
        }
        // When 10 or more beat entries were examined in one update, the cursor is rebuilt from the
        // current position.
        if (maxTryFound >= 10) {
            skipCallbackToCurrentPositionNoLoopCheck();
        }
    }

    /// <summary>
    /// Rescans from the start across spawns of every type, stopping at the first one still ahead.
    /// This relies on allSpawnsInOrder being sorted by time.
    /// </summary>
    public void skipCallbackToCurrentPositionNoLoopCheck() {
        indexOfNext = 0;
        float pos = sfx.sfxView.position;
        bool shouldContinue = true;

        while (indexOfNext < metaSong.allSpawnsInOrder.Count && shouldContinue) {
            MetaSpawn spawn = metaSong.allSpawnsInOrder[indexOfNext];
            if (spawn.getTimeline().timeWithWarning() <= pos) {
                indexOfNext++;
            } else {
                shouldContinue = false;
            }
        }
    }
}
