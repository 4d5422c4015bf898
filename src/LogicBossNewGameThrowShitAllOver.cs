/*
 * Spawns a spike at (x, y) every time timer completes (waitMax 3). Angle, speed and jitter come
 * from the boss's seeded metaSpawn draws. createBeam places a beam at the same point with a seeded
 * angle. Callers must set x and y.
 */
using UnityEngine;

public class LogicBossNewGameThrowShitAllOver : ActorComponent
{
    public float x;
    public float y;

    public BossNewGame boss;
    public SimpleTimer timer = new SimpleTimer();
    private int beamThrown;
    private int spikeThrown;
    public SimpleTimer timer2 = new SimpleTimer();
    public float spd =1f;

    public LogicBossNewGameThrowShitAllOver (BossNewGame pBoss)
    {
        boss = pBoss;
        timer = new SimpleTimer();
        timer.waitMax = 3;
        timer2 = new SimpleTimer();
        timer2.waitMax = 35;
    }

    //METHOD
    public override void update()
    {
        base.update();

        timer.update();

        if (timer2.enabled)
            timer2.update();
        checkToCreateNew();
    }

    private void checkToCreateNew ()
    {
        if (!timer.isCompleted())
            return;
        timer.reset();
        createOne();
    }

    private void checkToBeam()
    {

        if (!timer2.isCompleted())
            return;
        timer2.reset();
        createBeam();
    }


    public void createBeam()
    {
        Beam mBeam = new Beam();
        mBeam.syncWithMusic(ModelSpawnEnum.BEAM_ON_CAMEDGE, boss);
        mBeam.modelAnim = Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_2_ANIM;
        mBeam.metaSpawn.getTimeline().addTime(-200);
        // beamThrown makes every beam's angle a distinct, repeatable draw.
        mBeam.angle = MyMath.randomFromMetaSpawn(boss.metaSpawn, beamThrown++)*360;
        mBeam.px = x;
        mBeam.py = y;
        mBeam.radius = 30;
        mBeam.refresh();
        EffectFadeOut.addToActor(mBeam, 30, 0xffffff);
    }

    private void createOne ()
    {
        RoundSpikes mSpikes = RoundSpikes.create();
        mSpikes.px = x;
        mSpikes.py = y;
        mSpikes.physicComponent = PhysicComponent.addToActor(mSpikes);
        float r1 = MyMath.randomFromMetaSpawn(boss.metaSpawn, spikeThrown++);
        float r2 = MyMath.randomFromMetaSpawn(boss.metaSpawn, spikeThrown++);
        float r3 = MyMath.randomFromMetaSpawn(boss.metaSpawn, spikeThrown++);
        float r4 = MyMath.randomFromMetaSpawn(boss.metaSpawn, spikeThrown++);
        float angle = r1 * 360;
        // A draw of 0 gives speed 1 and size 27.5; a draw of 1 gives speed 5 and size 7.5. Faster
        // spikes are smaller and accelerate harder.
        float speed =1+ r2 * 4;
        
        float sizeChange = 0.5f + (2-speed);
        mSpikes.physicComponent.gravX = MyMath.myCos(angle) * (speed * 0.02f);
        mSpikes.physicComponent.gravY = MyMath.mySin(angle) * (speed * 0.02f);
        mSpikes.size = 20+5*sizeChange;
        mSpikes.px += r3 * 10 - 5;
        mSpikes.py += r4 * 10 - 5;
        mSpikes.refresh();

        // This choice uses MathFlash.random, not the metaSpawn draws.
        if (MathFlash.random() < 0.5f)
            EffectFadeOut.addToActor(mSpikes, MathFlash.floorInt(15+speed*15), 0xffffff);

        // Each spike starts fully transparent and eases in at 0.1.
        LogicAlphaOnOff mLogic = mSpikes.addComponent(new LogicAlphaOnOff(mSpikes.renderComponent.animView.anim)) as LogicAlphaOnOff;
        mLogic.isOn = true;
        mLogic.easeSpeed = 0.1f;
        mLogic.visual.alpha = 0;
    }
    
}
