/*
 * Drives a remote hero from network packets, feeding them into the hero's HeroControl in place of
 * the local controller, which start disables. Each update first detects whether getLastPacket
 * returned a different object. toBeClean1 then applies the new packet's life, hit state and dash
 * flag, and sets the offset to its position as move input. toBeClean2 rescales that offset so the
 * hero glides toward the packet position, snapping when close or very far. Between packets the
 * last input keeps moving the hero, and a hit hero drifts along the pushback direction.
 */
using UnityEngine;


public class HeroInputMultiplayer : ActorComponent {
    public Hero hero;
    public MetaMultiplayerHero metaMultiplayer;
    private MetaMultiplayerPacketUpdate lastPacket;
    private int samePacketCount;
    private ActorMultiplayerLevelLogic actorMultiplayerLogic;
    public int numTimeUpdated;

    public HeroInputMultiplayer(MetaMultiplayerHero metaMulti) {
        metaMultiplayer = metaMulti;
    }

    override public void start() {
        base.start();
        hero = (Hero)actor;
        hero.heroInputLocal.enabled = false;
    }

    int thresholdDead = 5;
    override public void update() {
        base.update();
        numTimeUpdated++;
        checkForNewPacket();
        toBeClean1();
        toBeClean2();
    }

    private void checkForNewPacket() {
        MetaMultiplayerPacketUpdate newPacketReceived = metaMultiplayer.getLastPacket();
        if (lastPacket != newPacketReceived) {
            lastPacket = newPacketReceived;
            samePacketCount = 0;
        } else {
            samePacketCount++;
        }
    }

    private void toBeClean1() {
        if(lastPacket == null) {
            hero.controlComponent.resetInput();
            return;
        }
        // Dead heroes keep whatever input they last had.
        if (lastPacket.life <= 0) return; //ignore then

        if(isNewPacket() == false) {
            hero.controlComponent.isDashing = false;
            if (lastPacket.isHitted) {
                // Between packets, a hit hero keeps sliding each update by the normalised
                // direction times the pushback speed.
                actor.px += hero.controlComponent.moveInput.x * hero.heroPushedBack.speedPushed;
                actor.py += hero.controlComponent.moveInput.y * hero.heroPushedBack.speedPushed;
            }
            return;
        }


        hero.controlComponent.moveInput.x = lastPacket.px - actor.px;
        hero.controlComponent.moveInput.y = lastPacket.py - actor.py;
        hero.controlComponent.isDashing = lastPacket.hasDashed;
        // Enemy collision is turned off here; life comes only from the packet's value.
        hero.circleColComponentEnemy.enabled = false;
        // A drop in life between packets plays the hit animation once.
        if (hero.lifeComponent.hp > lastPacket.life) {
            hero.heroCollisionWithEnemy.animHit();
        }
        hero.lifeComponent.hp = lastPacket.life;
        hero.heroPushedBack.setRotate(lastPacket.isHitted);
        hero.controlComponent.enabled = !lastPacket.isHitted;
        if (lastPacket.isHitted) {
            hero.controlComponent.moveInput.normalize(1);
            actor.px = lastPacket.px;
            actor.py = lastPacket.py;

        }
    }

    private void toBeClean2()
    {
        if (lastPacket == null) return;
        if (lastPacket.isHitted) return; //ignore then
        if (lastPacket.life <= 0) return; //ignore then
        int speed = (int)hero.controlComponent.speed + 1;
        // Example: speed 5 gives an integer speed of 6 and a threshold of 3. An axis within 3
        // snaps to the packet, and one within 6 pulls at half rate.
        thresholdDead = speed / 2;
        bool applyPull = false;
        if (lastPacket.hasDashed) {
            //dont apply threshold on dash...
        } else {
            double distX = MathFlash.abs(lastPacket.px - actor.px);
            double distY = MathFlash.abs(lastPacket.py - actor.py);

            if (distX <= thresholdDead) {
                hero.controlComponent.moveInput.x = 0;
                hero.px = lastPacket.px;
            } else if(distX <= speed) {
                applyPull = true;
            }
            if (distY <= thresholdDead) {
                hero.controlComponent.moveInput.y = 0;
                hero.py = lastPacket.py;
            } else if (distY <= speed) {
                applyPull = true;
            }
        }
        if(hero.controlComponent.isMoving()) {
            float curDist = hero.controlComponent.moveInput.length;
            float mult = 1f;
            if (applyPull) mult = .5f;
            // Large offsets override the pull: from speed * 4 the step grows to 1.5, and from
            // speed * 50 the hero jumps straight to the packet.
            if (curDist >= hero.controlComponent.speed * 4) mult = 1.5f; //gotoPacket
            if (curDist >= hero.controlComponent.speed * 50) { //hard cap , keep it inside
                gotoPacketInstant();
                return;
            }
            
            hero.controlComponent.moveInput.normalize(mult);

        }
    }

    private void gotoPacketInstant()
    {
        hero.controlComponent.moveInput.x = 0;
        hero.controlComponent.moveInput.y = 0;
        hero.px = lastPacket.px;
        hero.py = lastPacket.py;
    }

    private bool isNewPacket()
    {
        return samePacketCount <= 0;
    }
}
