/*
 * Runs a wall that, when it strikes and is not horizontal, makes a big ripple in the first water
 * effect found and sprays fifteen pairs of pink particles, released on music-based timers. On hard
 * and expert difficulty the particles can hit heroes; on other levels they are half transparent
 * and have no collider.
 */
using UnityEngine;

public class SubStepWall : Wall
{
    private int numParticle = 0;
    private FxSubstepWaterSpawn fxWater;


    public SubStepWall() : base()
    {
    }

    public override void start()
    {
        base.start();
        fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxSubstepWaterSpawn)) as FxSubstepWaterSpawn;
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();

        if (modelSide.isHorizontal)
        {
            return;
        }

        if (fxWater != null)
        {
            // The wave is skipped when no water effect exists, but particles are still made.
            fxWater.fxWater.fakeWaveBig(px, 1f);
        }
        createParticleGroup1();
    }

    private void createParticleGroup1()
    {
        // Fifteen steps five timer units apart, each shooting one particle to each side.
        for (int i = 0; i < 15; i++)
        {
            TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<int>(shootParticle1, 1), i * 5);
            TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<int>(shootParticle1, -1), i * 5);
        }
    }

    private void shootParticle1( int direction)
    {
        float x = this.px;
        // The source sits 200 units below the bottom of the view.
        float y = CameraFlash.mainCamera.boundsFOV.bottom - 200;

        // IRL: - normal - 90: direction was going out of screen
        //      - normal + 90: direction was only going to bottom
        float angleShoot = modelSide.getAngle()-90;

        float cos = MyMath.myCos(angleShoot);
        float sin = MyMath.mySin(angleShoot) * -1;

        // Only the offset is seeded; the speeds below use the unseeded generator.
        float dist = 80 * MyMath.randomFromMetaSpawn(metaSpawn, this.numParticle) + 20;

        float px = x + direction * dist * MyMath.myCos(angleShoot);
        float py = y + direction * dist * sin;

        GameEffect fx = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual,
                                    ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_ANIM, px, py);


        float vx = direction * (2 + MathFlash.random() * 3);
        // The upward speed is between 16 and 32 for random values from 0 to 1.
        float vy = MathFlash.random() * -16 - 16;

        fx.physicComponent = PhysicComponent.addToActor(fx);
        // The speeds are rotated by the shooting angle so they follow the wall's side.
        fx.physicComponent.vx = vx * cos + vy * sin;
        fx.physicComponent.vy = vy * cos + vx * sin;


        fx.physicComponent.gravX = 0.75f * sin;
        fx.physicComponent.gravY = 0.75f * cos;


        MetaOptions options = MetaGameProgress.instance.metaOptions;
        if (options.isDifficultyExpert() || options.isDifficultyHard())
        {
            // The collision circle has radius 20 and targets heroes.
            CollisionCircleComponent col = CollisionCircleComponent.addToActor(fx);
            col.setTargets(Hero.allCollisionEnemy);
            col.circleCol.radius = 20;

        }
        else
        {
            fx.renderComponent.animView.anim.alpha = 0.5f;
        }

        LogicDestroyOutsideOfCamBounds.addToActor(fx);

        numParticle++;


    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);
        // Scale is fixed at 1 whatever the base class read.
        this.scale = 1;
        refresh();
    }

    public static SubStepWall create()
    {
        SubStepWall p = new SubStepWall();
        return p;
    }
}
