/*
 * Drives the ramp-up attack of BossFinal1. playIntro switches to the looping ramp-up animation,
 * refreshes the cannon visual and readies ramp-up movement. After shootLazerStart resets the
 * angle, each shootLazer turns rotationShoot by 45 degrees, rotates the face and warning clips to
 * match, and fires a laser and a small spectrum shot at that angle.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossFinalAtkRampUp : ActorComponent {

    private BossFinal1 boss;

    //=============================

    public LogicBossFinalAtkRampUp(BossFinal1 pBoss) {
        boss = pBoss;
    }

    //==============================

    public void playIntro() {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_RAMP_UP_ANIM);
        boss.logicBossAtk.logicCannon.refreshVisualGotoFrame();
        boss.renderComponent.animView.isLooping = true;
        boss.logicBossMove.prepareForRampUp();
    }

    //============================
    public void shootLazerStart() {
        boss.logicBossAtk.resetRotationForRampUp();
    }

    //============================
    public void shootLazer() {
        // Each shot steps the angle by -45, so eight shots from 0 reach -360, a full turn.
        boss.logicBossAtk.rotationShoot -= 45;
        refreshRotation();
        boss.logicBossAtk.logicCannon.shootLasertest();
        boss.logicBossAtk.logicJump.shootSpectrumSingleSmall(boss.logicBossAtk.rotationShoot);
    }

    //============================
    private void refreshRotation() {
        float vv = boss.logicBossAtk.rotationShoot;
        // Both clips receive the same angle, so the warning marker stays aligned with the face.
        faceToRotateMc.transform.forceUniform = true;
        faceToRotateMc.rotation = vv;
        warningMc.rotation = vv;
        warningMc.transform.forceUniform = true;
    }

    //================

    public MovieClip headMc {
        // These clips are looked up by name on every access; if the current animation lacks a
        // child of that name, the lookup has nothing to cast.
        get {return (MovieClip)boss.renderComponent.animView.anim.getChildByName("headMc");}
    }
    //============

    public MovieClip faceToRotateMc {
        get {return (MovieClip)headMc.getChildByName("faceToRotateMc"); }
    }
    //============

    public MovieClip warningMc {
        get {return (MovieClip)boss.renderComponent.animView.anim.getChildByName("warningMc"); }
    }
}
