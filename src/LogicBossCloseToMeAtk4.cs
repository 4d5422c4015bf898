/*
 * Gear attack that plays its animation from frame 1 with downward camera kicks at frames 24 and 52
 * and big shakes at frames 80 and 250. While the animation is current, update adds small shakes.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

[System.Serializable]
public class LogicBossCloseToMeAtk4 : LogicBossCloseToMeAtk {

    public LogicBossCloseToMeAtk4(BossCloseToMe pBoss) : base(pBoss) {
        modelAnimSelected = ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_4_SELECTED_ANIM;
    }

    public override void playAnimAtk() {
        boss.SetAnimAndCol(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_4_ANIM);
        boss.renderComponent.animView.gotoAndPlay(1);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(bigShake), 250);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(camBeatDown), 24);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(camBeatDown), 52);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(bigShake), 80);
    }

    void bigShake() {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 20, 50);
    }

    void camBeatDown() {
        // Kickback at angle 90, whereas the left and right beats in the other attacks use 180 and
        // 0.
        CameraFlash.mainCamera.kickback(90, 30);        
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
        if (!boss.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_4_ANIM)) {
            return false;
        }
        return true;
    }

    bool hasToShakeCam() {
        // Shakes on every fourth frame from 113 to 250 inclusive: frame 248 shakes, and frame 252
        // is past the range.
        if (!isValidAnim()) return false;
        int frame = boss.renderComponent.animView.getCurrentFrame();
        if (frame < 113) return false;
        if (frame > 250) return false;
        if (frame % 4 != 0) return false;

        return true;
    }
}
