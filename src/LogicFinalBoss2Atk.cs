/*
 * Runs the boss's attacks and arm visuals. It owns a RenderComponent for the arm animation, one
 * LogicFinalBoss2Arm for each "arm0", "arm1", and so on, child of that animation, and a
 * LogicShootAmmoFromAllSide that stays disabled until shootAmmoFromAllSide(true) is called.
 * playWiggle switches the arm animation, rebuilds the arms and staggers their intros, and update
 * turns every arm visual by 1 each tick. shootWeaponSpread fires a 16-shot ring of BossFinal2Ammo
 * whose offset grows with each shot.
 */
using UnityEngine;
using Assets.src.com.galdetra.effect;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicFinalBoss2Atk : ActorComponent {
    public BossFinal2 boss;
    public RenderComponent renderArm;
    public MovieClip headMc { get { return boss.renderComponent.animView.anim; } }
    VectorFlash<LogicFinalBoss2Arm> logicArms = new VectorFlash<LogicFinalBoss2Arm>();
    float numShoot;
    LogicShootAmmoFromAllSide logicShootAmmo;

    public LogicFinalBoss2Atk(BossFinal2 pBoss) {
        boss = pBoss;

        // Starts on the EMPTY animation, so getArmMc finds no arms until playWiggle sets the
        // turn-intro animation.
        renderArm = RenderComponent.addToActor(boss, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.EMPTY);
        logicShootAmmo = new LogicShootAmmoFromAllSide(boss);
        logicShootAmmo.enabled = false;
    }

    public void shootAmmoFromAllSide(bool b) {


        logicShootAmmo.enabled = b;

    }

    public override void start() {
        base.start();

        // The shooter is added to the boss in start, after this component is attached.
        boss.addComponent(logicShootAmmo);
    }


    public void resetArray() {
        destroyArray();
        logicArms = new VectorFlash<LogicFinalBoss2Arm>();
        MovieClip armMc = getArmMc(0);


        int i = 0;
        while (armMc != null) {
            LogicFinalBoss2Arm logic = createArmWiggle(armMc);
            logicArms.push(logic);
            i++;
            armMc = getArmMc(i);
        }
    }

    void destroyArray() {
        while (logicArms.Length > 0) {
            LogicFinalBoss2Arm logic = logicArms.pop();
            // Arms already destroyed are still popped, but they are not destroyed again.
            if (logic.destroyed) {
                continue;
            }

            logic.destroyAndRemoveFromActor();
        }
    }

    public override void update() {
        base.update();

        for (int i = 0; i < logicArms.length; i++) {
            LogicFinalBoss2Arm logic = logicArms[i];
            logic.visual.rotation += 1;
        }
    }

    public void playWiggle() {
        destroyArray();
        // Order matters: old arms go first, then the animation changes, then resetArray reads the
        // arm children of the new animation.
        renderArm.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_TURN_INTRO_ANIM);
        resetArray();
        setForWiggle();
    }

    public void stopWiggle() {
        for (int i = 0; i < logicArms.length; i++) {
            LogicFinalBoss2Arm logic = logicArms[i];
            logic.animDisappear();
        }
    }

    void destroyWiggle() {
        destroyArray();
        renderArm.setAnim(ModelFlashAnimationEnum.EMPTY);
        resetArray();
    }

    void setForWiggle() {
        for (int i = 0; i < logicArms.length; i++) {
            LogicFinalBoss2Arm logic = logicArms[i];
            logic.wiggle();
            logic.stopAllFirstFrame();
            // Arm i begins its intro after 100 * i, and each part inside that arm is staggered
            // further by playIntro.
            CallbackTimerEffect.addWaitCallFctToActor(boss, logic.playIntro, 100 * i);
        }
    }

    public void pulse() {
        for (int i = 0; i < logicArms.length; i++) {
            LogicFinalBoss2Arm logic = logicArms[i];
            logic.pulse();
        }
        EffectKickBackUI.addToActor(boss, headMc, 0, 20);
    }

    public void shootWeaponSpreadCenter() {
        float px = boss.px;
        float py = boss.py;
        // Moves the boss to the camera position just for this shot so the ring is centred there,
        // then restores the position.
        boss.px = CameraFlash.mainCamera.px;
        boss.py = CameraFlash.mainCamera.py;
        this.shootWeaponSpread();
        boss.px = px;
        boss.py = py;
    }

    public void shootWeaponSpread() {

        WeaponCircleComponent weaponCircle = WeaponCircleComponent.addWeaponCircleToActor(boss);
        weaponCircle.ammoNum = 16;
        // The ring's rotation offset grows by 2 per shot: 0, 2, 4, and so on.
        weaponCircle.rotOffset = numShoot++ * 2;
        weaponCircle.circleVelocity = 8;
        weaponCircle.ammoClass = typeof(BossFinal2Ammo);
        // The ring starts from the head animation's offset relative to the boss.
        weaponCircle.startOffset.x = boss.renderComponent.animView.anim.x;
        weaponCircle.startOffset.y = boss.renderComponent.animView.anim.y;
        weaponCircle.shoot(0, 0);
    }

    LogicFinalBoss2Arm createArmWiggle(MovieClip armMc) {
        return boss.addComponent(new LogicFinalBoss2Arm(boss, armMc)) as LogicFinalBoss2Arm;
    }

    public MovieClip getArmMc(int i) {
        return renderArm.animView.anim.getChildByName("arm" + i) as MovieClip;
    }
}
