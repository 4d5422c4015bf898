/*
 * Gives BossFinal2 a hit circle of radius 120 that is registered in Enemy.allCollision, and a
 * LifeComponent with ceil(200 * hp multiplier) hit points. Below phase 3, hits damage the
 * background's parts through loseHPOnPart; from phase 3 on they damage the life component.
 * FullPowerAmmo hits also destroy the ammo, kick the actor back and flash it.
 */
using UnityEngine;
using System;

public class LogicCollisionWithFullPower : ActorComponent {
    CollisionCircleComponent circleColComponent;
    int numShot;
    BossFinal2 boss;
    public LifeComponent life;

    public LogicCollisionWithFullPower(BossFinal2 pBoss) {
        boss = pBoss;
        // Rounded up: a multiplier of 1.25 gives 250 hp, and 1.001 gives 201.
        life = LifeComponent.addToActor(boss, (int)MathFlash.ceil(200 * boss.getHpMul()));

        // With this debug flag, max hp is set to 1 and the boss is healed up to it.
        if (VersionInfo.DEBUG_LastBoss0Life) {
            life.maxHp = 1f;
            life.healToMax();
        }
    }

    public override void start() {
        base.start();
        // The circle is attached to the actor this component belongs to, so it is built in start
        // rather than in the constructor.
        circleColComponent = CollisionCircleComponent.addToActor(actor);
        circleColComponent.callbackOnCollision = new Callback(onCollisionWithAmmo);
        circleColComponent.circleCol.radius = 120;
        Enemy.allCollision.push(circleColComponent);
    }

    void onCollisionWithAmmo() {
        if (!circleColComponent.enabled) {
            return;
        }

        // A FullPowerAmmo hit takes the small-damage path; any other collider takes bigDamage.
        // Both paths remove exactly 1 hp.
        object obj = circleColComponent.hasCollidedWith as FullPowerAmmo;
        if (obj != null) {
            circleColComponent.hasCollidedWith.destroy();
            smallDamage();
        } else {
            bigDamage();
        }
    }

    void smallDamage() {
        kickBackIfNotAlready();
        loseHp(1);
    }

    void bigDamage() {
        loseHp(1);
    }

    private void loseHp(int dmg) {
        if (boss.phase < 3) {
            boss.logicBackground.loseHPOnPart(dmg);
        } else {
            life.damage(dmg);
        }
    }

    private void kickBackIfNotAlready() {
        EffectKickBack.addToActor(actor, 0, -5);
        // Alternates between two fade settings by shot parity.
        if (numShot % 2 == 0) {
            EffectFadeOut.addToActorWithPrct(actor, 5, 16719985, 0.25f);
        } else {
            EffectFadeOut.addToActorWithPrct(actor, 5, 16711680, 0.25f);
        }

        numShot++;
    }

    public override void destroy() {
        base.destroy();
        // Unregisters the circle from the global list. IndexOf returns -1 if it was never added,
        // and then nothing is removed.
        int index = Enemy.allCollision.IndexOf(circleColComponent);
        if (index != -1) {
            Enemy.allCollision.splice(index, 1);
        }
    }

    /// <summary>
    /// Returns 0 once dead; otherwise returns the life component's ratio.
    /// </summary>
    internal float getHpPrct() {
        if (isDead()) {
            return 0;
        }
        return this.life.hpPrct;
    }

    public bool isDead() {
        return life.isDead;
    }
}
