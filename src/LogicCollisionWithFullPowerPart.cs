/*
 * Hit detection for one LogicBoss2ForeGroundPart: a collision circle on the given actor that
 * follows the part's visual in position and scale, and takes 1 hp from the part per hit. A
 * FullPowerAmmo hit that leaves the part alive also destroys the ammo and kicks, shakes and
 * flashes the visual. The circle is added to Enemy.allCollision in start and removed in destroy.
 */
using UnityEngine;
using System;

public class LogicCollisionWithFullPowerPart : ActorComponent {
    CollisionCircleComponent circleColComponent;
    int numShot;
    LogicBoss2ForeGroundPart logicPart;
    Actor actorToAdddCollisionOn;

    public LogicCollisionWithFullPowerPart(LogicBoss2ForeGroundPart pLogicPart, Actor pActorToAdddCollisionOn) {
        logicPart = pLogicPart;
        actorToAdddCollisionOn = pActorToAdddCollisionOn;
    }

    public override void start() {
        base.start();
        circleColComponent = CollisionCircleComponent.addToActor(actorToAdddCollisionOn);
        circleColComponent.callbackOnCollision = new Callback(onCollisionWithAmmo);
        // This starting radius is replaced on the first update.
        circleColComponent.circleCol.radius = 180;
        Enemy.allCollision.push(circleColComponent);
    }

    public override void update() {
        base.update();
        if (destroyed) {
            return;
        }

        circleColComponent.circleCol.x = logicPart.visual.x;
        circleColComponent.circleCol.y = logicPart.visual.y;
        // The radius scales with the visual: scaleX 1 gives 127.5, and 0.8 gives 102.
        circleColComponent.circleCol.radius = 127.5f * logicPart.visual.scaleX;
    }

    void onCollisionWithAmmo() {
        if (!circleColComponent.enabled) {
            return;
        }

        // The part's animDead clears enabled, so hits arriving after the part died are ignored.
        if (enabled == false) {
            return;
        }

        object obj = circleColComponent.hasCollidedWith as FullPowerAmmo;
        if (obj != null) {
            damageSmall();
        } else {
            damageBig();
        }
    }

    void damageBig() {
        logicPart.loseHP(1);

        if (logicPart.isDead()) {
            return;
        }
    }

    /// <summary>
    /// Damage is applied first. If that hit killed the part, the ammo is left alive and no kickback
    /// plays.
    /// </summary>
    void damageSmall() {
        logicPart.loseHP(1);

        if (logicPart.isDead()) {
            return;
        }

        circleColComponent.hasCollidedWith.destroy();
        kickBackIfNotAlready();
    }

    private void kickBackIfNotAlready() {
        EffectKickBackUI.addToActor(actor, logicPart.visual, 0, -10);
        EffectShakeUI.addToActor(actor, logicPart.visual, 5, 5);

        // Alternates between two fade settings by shot parity.
        if (numShot % 2 == 0) {
            EffectFadeOut fadeOutEffect = EffectFadeOut.addToActorWithSpecificMc(actor, logicPart.visual, 5, 16719985);
            fadeOutEffect.prct = 0.5f;
            // The fade is started only after prct is set, so it runs at 0.5.
            fadeOutEffect.start();
        } else {
            EffectFadeOut fadeOutEffect = EffectFadeOut.addToActorWithSpecificMc(actor, logicPart.visual, 5, 16711680);
            fadeOutEffect.prct = 0.5f;
            fadeOutEffect.start();
        }

        numShot++;
    }

    public override void destroy() {
        base.destroy();
        int index = Enemy.allCollision.IndexOf(circleColComponent);
        if (index != -1) {
            Enemy.allCollision.splice(index, 1);
        }
    }

}
