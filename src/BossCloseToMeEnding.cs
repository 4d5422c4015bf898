/// <summary>
/// Companion spawn for the boss's ending that drives the boss's size from its own timeline. The
/// constructor registers it with the enemy manager, removes a duplicate, and places it at the
/// camera. start finds the first BossCloseToMe and disables its scale component. Each update then
/// writes getScale into that component and refreshes it, so start must have found a boss before
/// update runs.
/// </summary>
[System.Serializable]
public class BossCloseToMeEnding : Spawn {
    public BossCloseToMe boss;
    public BossCloseToMeEnding()  {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        // This runs after add, so the count includes this instance.
        destroyOtherBoss1();
        setRandomPos();
        refresh();
    }
    public override void update() {
        base.update();
        boss.logicScale.scale = getScale();
        boss.logicScale.refresh();
    }

    public override void start() {
        base.start();
        boss = GameScene.instance.enemyManager.getFirst(typeof(BossCloseToMe)) as BossCloseToMe;
        boss.logicScale.enabled = false;
    }

    public override void setRandomPos() {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
    }

    public static void destroyOtherBoss1() {
        VectorFlash<Actor> vector = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(BossCloseToMeEnding), new VectorFlash<Actor>());
        if (vector.Length > 1) {
            BossCloseToMeEnding actor = vector[0] as BossCloseToMeEnding;
            actor.destroy();
        }       
    }

    public float getScale() {
        // Holds 0.5 outside the outro, and during the outro maps prct to 1 - (1-prct)*0.5. For
        // example, prct 1 gives 1, prct 0.6 gives 0.8 and prct 0 gives 0.5.
        if (timeline.isInWarningTime()) return 0.5f;
        if (timeline.isBeforeWarning()) return 0.5f;
        if (timeline.isIdleTimeComplete()) return 0.5f;

        float prct = timeline.getTimeLeftOutroPrct();
        float val = 1 - (1-prct)*0.5f;
        return val;
    }

    public static BossCloseToMeEnding create() {
        return new BossCloseToMeEnding();
    }
}
