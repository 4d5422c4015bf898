/*
 * Pins BossFinal1 to the camera's x and to a y of 200 below the camera plus an offset, and
 * advances its own rotation effect on each update. A jump works like a throw: tweenSpeed starts at
 * -10 and grows by tweenSpeedV each frame while the offset accumulates it, and the shooting angle
 * turns 12 degrees per frame. When the offset comes back to offsetEnd, the jump ends, fps returns
 * to 60, the X rotation is cleared and the stored callback runs once.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossFinalRampDown : ActorComponent {

    private EffectRotate effectRotate;
    private BossFinal1 boss;
    private float offset;
    private float offsetEnd;

    private float tweenSpeed;
    private float tweenSpeedV;
    private Callback callbackOnEndJump;

    //===================

    public LogicBossFinalRampDown(BossFinal1 pBoss) {
        boss = pBoss;
        // The effect is removed from the boss right after creation, so it advances only when this
        // component calls its update.
        effectRotate = EffectRotate.addToActorAdvanced(boss, 0, 20, 0, 2);
        effectRotate.autoCancelPreviousChanges = false;
        boss.removeComponent(effectRotate);
    }

    //==========================

    public override void update() {
        base.update();
        checkToJump();
        checkToStopJump();
		boss.px = CameraFlash.mainCamera.px;
        boss.py = getY();
        effectRotate.update();
    }

    //=====================

    private void checkToJump() {
        // A tweenSpeedV of 0 means no jump is in progress.
        if (tweenSpeedV == 0) {
            return;
        }
        offset += tweenSpeed;
        tweenSpeed += tweenSpeedV;
        boss.logicBossAtk.rotationShoot += 12f;
        boss.logicBossAtk.logicRampDown.refreshRotation();
    }

    private void checkToStopJump() {
        if (tweenSpeedV == 0) {
            return;
        }

        // For jump, the offset is -10n + 0.08n(n-1), which gets back to 0 at frame 126; jump2
        // first reaches 600 at frame 106, at 609.5.
        if (offset < offsetEnd) {
            return;
        }

        tweenSpeed = 0;
        tweenSpeedV = 0;
        // Snapping to offsetEnd removes the overshoot, for example 609.5 becomes 600.
        offset = offsetEnd;
        
        boss.renderComponent.animView.fps = 60;
        effectRotate.rotX = 0;
        effectRotate.speedRotX = 0;
        effectRotate.xDistance = 0;

        if (callbackOnEndJump != null) {
            callbackOnEndJump.call();
        }
        // The callback is cleared after it runs, so it fires once; jump2 keeps speedUpRotateY from
        // jump.
        callbackOnEndJump = null;
    }

    //==========================
    private float getY() {
        return CameraFlash.mainCamera.py + 200 + offset;
    }

    //=====================

    public void prepare() {
        enabled = true;
        boss.px = CameraFlash.mainCamera.startingPos.x;
        // With offset 0, this start y matches getY when the camera is at its starting position.
        boss.py = CameraFlash.mainCamera.startingPos.y + 200;
        offsetEnd = 0;
        offset = 0;
        effectRotate.speedRotY = 2;
        effectRotate.yDistance = 20;
        boss.renderComponent.animView.fps = 60;
        boss.refresh();
    }

    //=================

    public void jump() {
        tweenSpeed = -10;
        tweenSpeedV = 0.16f;
        boss.renderComponent.animView.fps = 120;
        effectRotate.rotX = 90;
        effectRotate.speedRotX = 5;
        effectRotate.xDistance = 100;
        offsetEnd = 0;
        callbackOnEndJump = new Callback(speedUpRotateY);
    }

    //=====================
    private void speedUpRotateY() {
        effectRotate.speedRotY = 4;
        effectRotate.yDistance = 40;
        boss.renderComponent.animView.fps = 90;
        boss.logicBossAtk.logicRampDown.resetTween();
    }

    //=================

    public void jump2() {
        // Reuses jump's setup, then sets a stronger pull, a 600 landing offset and 180 fps.
        jump();
        tweenSpeedV = 0.3f;
        offsetEnd = 600;
        boss.renderComponent.animView.fps = 180;
    }
}
