/*
 * Runs a beam on the camera edge that does damage only once its warning has ended. When a beam
 * that is not horizontal strikes, it makes a ripple in the first water effect found and, at full
 * scale, sprays pink particles from the bottom of the view on both sides. The particles are
 * released in pairs on music-based timers and take their spread and speed from seeded random
 * values.
 */
using UnityEngine;

public class SubStepBeam : BeamOnCamEdge
{
    private int numParticle = 0;
    private FxSubstepWaterSpawn fxWater;
    /// <summary>
    /// Set to false in start, so collisions are ignored through the warning.
    /// </summary>
    private bool canDoDamage;

    public SubStepBeam() : base()
    {
    }

    public override void start()
    {
        base.start();
        // May be null; the wave is then skipped but particles are still made.
        fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxSubstepWaterSpawn)) as FxSubstepWaterSpawn;
        this.canDoDamage = false;
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();

        this.canDoDamage = true;

        // Horizontal beams skip the wave and the particles.
        if (modelSide.isHorizontal)
        {
            return;
        }

        if (fxWater != null)
        {
            // Beams at scale 1 or more make the small wave, and thinner beams make the tiny one.
            if (this.scale >= 1)
            {
                fxWater.fxWater.fakeWaveSmall(px, 0.5f);
            }
            else
            {
                fxWater.fxWater.fakeWaveTiny(px);
            }
        }

        if (this.scale >= 1)
        {
            createParticleGroup1();
        }

        this.canDoDamage = true;



    }

    private void createParticleGroup1()
    {
        // The count grows with scale and is rounded up; scale 1.2 gives 18 steps, each with one
        // particle on each side, five timer units apart.
        int count = MathFlash.ceilInt(15 * this.scale);
        for (int i = 0; i < count; i++)
        {
            TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<int>(shootParticle1, 1), i * 5);
            TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<int>(shootParticle1, -1), i * 5);
        }
    }

    protected override void HandleCollision()
    {
        if (canDoDamage == false) return;
        base.HandleCollision();
    }

    private void shootParticle1(int direction)
    {
        float x = this.px;
        // Particles start at the beam's x on the bottom edge of the view.
        float y = CameraFlash.mainCamera.boundsFOV.bottom;

        // IRL: - normal - 90: direction was going out of screen
        //      - normal + 90: direction was only going to bottom
        float angleShoot = modelSide.getAngle()-90;

        float cos = MyMath.myCos(angleShoot);
        // Sine is flipped so that upward speeds on screen come out negative.
        float sin = MyMath.mySin(angleShoot) * -1;

        // The offset from the beam is 80 times a seeded value plus 20.
        float dist = 80 * MyMath.randomFromMetaSpawn(metaSpawn, this.numParticle) + 20;

        float px = x + direction * dist * MyMath.myCos(angleShoot);
        float py = y + direction * dist * sin;

        GameEffect fx = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual,
                                    ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_ANIM, px, py);


        // Seeded indices numParticle+1 to +3 set the sideways speed, the upward speed and the
        // scale.
        float vx = direction * (1 + MyMath.randomFromMetaSpawn(metaSpawn, this.numParticle+1) *2);
        float vy = MyMath.randomFromMetaSpawn(metaSpawn, this.numParticle +2 ) * -12 - 12;


        fx.physicComponent = PhysicComponent.addToActor(fx);
        // The local speeds are rotated by the shooting angle, with the cross terms scaled by the
        // beam scale.
        fx.physicComponent.vx = vx * cos + vy * sin * this.scale;
        fx.physicComponent.vy = vy * cos + vx * sin * this.scale;


        // Gravity points along the rotated downward direction.
        fx.physicComponent.gravX = 0.75f * sin;
        fx.physicComponent.gravY = 0.75f * cos;


        fx.renderComponent.animView.setScale(0.5f + MyMath.randomFromMetaSpawn(metaSpawn, this.numParticle + 3) * 0.5f * this.scale);

        LogicDestroyOutsideOfCamBounds.addToActor(fx);

        // The counter moves on three per particle, which shifts the seeded draws of the next
        // particle.
        numParticle += 3;
    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);
    }

    public static SubStepBeam create()
    {
        SubStepBeam p = new SubStepBeam();
        return p;
    }
}
