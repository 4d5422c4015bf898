/*
 * Crane attack that plays its animation from frame 1 and schedules both a big camera shake and a
 * shockwave spawn at frame 285. Every update also adds small shakes while that animation is
 * current.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

[System.Serializable]
public class LogicBossCloseToMeAtk1 : LogicBossCloseToMeAtk {

    public LogicBossCloseToMeAtk1(BossCloseToMe pBoss) : base (pBoss) {
        modelAnimSelected = ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_1_SELECTED_ANIM;
    }

    public override void playAnimAtk() {
        boss.SetAnimAndCol(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_1_ANIM);
        boss.renderComponent.animView.gotoAndPlay(1);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(bigShake), 285);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(beamGroupAttack), 285);
    }

    void bigShake() {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 20, 50);
    }

    void camBeatLeft() {
        CameraFlash.mainCamera.kickback(180, 30);
    }
    void camBeatRight() {
        CameraFlash.mainCamera.kickback(0, 30);
    }


    public override void update() {
        base.update();
        checkToShakeCam();
    }

    void checkToShakeCam() {
        if (!hasToShakeCam()) return;
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 0, 10);
    }

    
    bool isValidAnim() {
        if (!boss.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_1_ANIM)) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Spawns a shockwave group synced to the boss, placed at the camera's starting x and offset by
    /// half the game height on y, facing DOWN. Its warning is skipped, its timeline is moved by
    /// -100 and its outro is set to 500.
    /// </summary>
    public void beamGroupAttack() {
        BombShockwaveGroup bomb = new BombShockwaveGroup();
        bomb.syncWithMusic(ModelSpawnEnum.BOMB_SHOCKWAVE_GROUP, boss);
        bomb.px = CameraFlash.mainCamera.startingPos.x;
        bomb.py = CameraFlash.mainCamera.startingPos.y + ResolutionManager.getGameHeight() * 0.5f;
        bomb.skipWarningTime();
        bomb.modelSide = ModelSideEnum.DOWN;
        bomb.metaSpawn.getTimeline().addTime(-100);
        bomb.metaSpawn.getTimeline().setOutro(500);
    }

    /// <summary>
    /// Shakes on every fourth frame from 113 to 250 inclusive: frame 116 shakes, frame 117 does
    /// not.
    /// </summary>
    bool hasToShakeCam() {
        if (!isValidAnim()) return false;
        int frame = boss.renderComponent.animView.getCurrentFrame();
        if (frame < 113) return false;
        if (frame > 250) return false;
        if (frame % 4 != 0) return false;

        return true;
    }
}
