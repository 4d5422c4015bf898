/*
 * Each time a 7-tick timer completes, throws two RoundSpikes from the actor's position, one of
 * them mirrored horizontally. Their angle and speed are drawn from the boss's metaSpawn sequence.
 * The hand and bottom properties look up named children of the boss animation.
 */
using UnityEngine;

public class LogicBossVolcanWiggleParticle : ActorComponent {

    Spawn boss;

    SimpleTimer simpleTimer = new SimpleTimer();
    int offset;

    public LogicBossVolcanWiggleParticle(Spawn pBoss) {
        boss = pBoss;
        simpleTimer.wait = 0;
        simpleTimer.waitMax = 7;
    }

    public override void update() {
        base.update();
        checkToThrowShit();
    }

    private void checkToThrowShit() {
        // The timer is updated here rather than in update, and it is reset only after a completed
        // wait, just before the throw.
        simpleTimer.update();
        if (!simpleTimer.isCompleted()) {
            return;
        }
        simpleTimer.reset();
        throwShitLeft();
        throwShitRight();
    }

    private void throwShitRight() {
        RoundSpikes rS = throwShitFromBottom();
    }



    private void throwShitLeft() {
        RoundSpikes rS = throwShitFromBottom();
        // The left throw mirrors the random direction by negating vx, while the right throw keeps
        // it.
        rS.physicComponent.vx *= -1;
    }

    RoundSpikes throwShitFromBottom() {
        RoundSpikes roundSpikes = new RoundSpikes();
        roundSpikes.size = 15;
        roundSpikes.hasFxOnStart = true;
        roundSpikes.px = actor.px;
        roundSpikes.py = actor.py;
        // Two draws per spike (four per tick), each at the next offset. The angle spans -45..45
        // for draws in [0,1), so 0.5 gives 0.
        float rnd = MyMath.randomFromMetaSpawn(boss.metaSpawn, (int)offset++) * (45 + 45) - 45;
        // Speed spans 2..4: a draw of 0.5 gives 3. With angle 0 that makes vx 3 and vy -3, because
        // 3 is always subtracted from vy.
        float rnd2 = MyMath.randomFromMetaSpawn(boss.metaSpawn, (int)offset++) * (4 - 2) + 2;
        roundSpikes.physicComponent.vx = MyMath.myCos(rnd) * rnd2;
        roundSpikes.physicComponent.vy = MyMath.mySin(rnd) * rnd2 - 3;
        return roundSpikes;
    }

    public MovieClip handsMc {

        get {
            return boss.renderComponent.animView.anim.getChildByName("handsMc") as MovieClip;
        }
    }

    public DisplayObject bottomMc {
        get {
            return boss.renderComponent.animView.anim.getChildByName("bottomMc");
        }
    }

    public MovieClip rightHand {
        get {
            return handsMc.getChildByName("rightHand") as MovieClip;
        }
    }

    public MovieClip leftHand {

        get {
            return handsMc.getChildByName("leftHand") as MovieClip;
        }
    }
}
