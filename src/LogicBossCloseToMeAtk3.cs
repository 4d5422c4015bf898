/*
 * Attack variant whose playAnimAtk switches the boss to the EMPTY animation through
 * renderComponent.setAnim, so collisions are not rebuilt the way SetAnimAndCol would rebuild them,
 * and schedules a big shake at frame 225.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossCloseToMeAtk3 : LogicBossCloseToMeAtk {

    public LogicBossCloseToMeAtk3(BossCloseToMe pBoss) : base(pBoss) {
        modelAnimSelected = ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_3_SELECTED_ANIM;
    }

    public override void playAnimAtk() {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        boss.renderComponent.animView.gotoAndPlay(1);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(bigShake), 225);
    }

    void bigShake() {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 20, 50);
    }

    public override void update() {
        base.update();
        if (!isValidAnim()) return;
    }

    bool isValidAnim() {
        if (!boss.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_CLOSETOME_ATK_4_ANIM)) {
            return false;
        }
        return true;
    }
}
