/*
 * While the actor moves horizontally at a speed of 3 or more in either direction, triggers a wave
 * on the scene's first FxSubstepWater every 15 ticks and adds a LogicBossVolcanParticle every 5
 * ticks. The water effect is looked up on start and again on every update until it is found.
 */
using UnityEngine;

public class LogicBossVolcanWiggleWaterIfMoving : ActorComponent {
    SimpleTimer timer;
    SimpleTimer timer2;
    FxSubstepWater fxWater;

    public LogicBossVolcanWiggleWaterIfMoving() {
        timer = new SimpleTimer();
        timer.waitMax = 15;

        timer2 = new SimpleTimer();
        timer2.waitMax = 5;

    }

    public override void update() {
        base.update();
        timer.update();
        timer2.update();
        // Until the water is found, no waves or particles are made, but both timers keep counting,
        // so the first checks after that can fire at once.
        if (fxWater == null) {
            refreshWater();
            return;
        }
        checkToWave();
        checkToParticle();
    }

    private void checkToParticle() {
        // A completed timer is reset only when it fires, so it stays ready until the actor moves
        // fast enough.
        if (!timer2.isCompleted()) {
            return;
        }
        if (!isMovingFastEnough()) {
            return;
        }
        timer2.reset();
        LogicBossVolcanParticle.addToBossMoving(actor);
    }

    private void checkToWave() {
        if (!timer.isCompleted()) {
            return;
        }
        if (!isMovingFastEnough()) {
            return;
        }
        timer.reset();
        fxWater.fakeWaveBossVolcan(actor.px, actor.physicComponent.vx);
    }

    bool isMovingFastEnough() {
        // The boundary counts: vx of exactly -3 or 3 is fast enough.
        if (actor.physicComponent.vx <= -3) {
            return true;
        }
        if (actor.physicComponent.vx >= 3) {
            return true;
        }
        return false;
    }

    public override void start() {
        base.start();
        refreshWater();
    }

    void refreshWater() {
        fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxSubstepWater)) as FxSubstepWater;
    }
}
