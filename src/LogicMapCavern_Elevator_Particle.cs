/*
 * Spawns spike particles that fly off the elevator walls. While enabled, each completed timer
 * cycle emits one particle from each side, offset by the boss's side particle clips.
 * createWallBurst emits a burst of 50 faster left-side particles. Every particle starts at the
 * boss position with random scale, velocity and gravity, is removed once outside the camera bounds
 * and, half of the time, fades out.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;



public class LogicMapCavern_Elevator_Particle : ActorComponent
{
    private LogicMapCavern_Elevator logicMap;

    public SimpleTimer timer = new SimpleTimer();

    public float spd = 1f;

    private Actor boss;

    public ModelFlashAnimation modelAnim = Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_ANIM;
    public LogicMapCavern_Elevator_Particle(LogicMapCavern_Elevator  pLogicMap)
    {
        this.logicMap = pLogicMap;
        timer = new SimpleTimer();
        // A wait maximum of 1 means the timer completes on almost every update, giving one left
        // and one right particle per cycle.
        timer.waitMax = 1;
        // Reads the boss's effect at construction time, so the map's elevatorBoss must already
        // exist.
        boss = logicMap.elevatorBoss.bossEffect;
    }
    public override void update()
    {
        base.update();
        timer.update();
        checkToCreateNew();


    }

    private void checkToCreateNew()
    {
        if (!this.timer.isCompleted())
        {
            return;
        }
        this.timer.reset();

        createWallBurstClimbing(false);
        createWallBurstClimbing(true);
    }

    private void createWallBurstClimbing(bool isLeft)
    {
        MovieClip particleMc = this.getParticleBasedOnSide(isLeft);
        // Skips the side if its particle clip is not present in the boss animation.
        if (particleMc == null)
        {
            return;
        }
        GameEffect fx = this.createWallParticle(isLeft);
        fx.py += particleMc.y;
    }
    public void createWallBurst()
    {
        for (int i = 0; i < 50; i++)
        {
            createWallBurstOne();
        }
    }

    private void createWallBurstOne()
    {
        bool isLeft = true;
        GameEffect fx = createWallParticle(isLeft);
        // Both velocities are multiplied by a factor between 1 and 2, so the burst flies faster
        // than the climbing particles.
        fx.physicComponent.vx *= ((MathFlash.random() * 1f) + 1);
        fx.physicComponent.vy *= ((MathFlash.random() * 1f) + 1);
    }

    private GameEffect createWallParticle(bool isLeft)
    {
        GameEffect fx = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, modelAnim, boss.px, boss.py);

        // size lies in [1, 2] and invSize in [0.5, 1.5], so the scale (invSize × 0.5) lies in
        // [0.25, 0.75]. A size of 1.6 gives invSize 0.9 and scale 0.45.
        float size = 1f + MathFlash.random() * 1f;
        float invSize = 0.5f + (2 - size);

        fx.renderComponent.animView.gotoAndStop(1);
        fx.renderComponent.animView.setScale(invSize * 0.5f);
        ((DisplayObject)fx.renderComponent.animView.anim).alpha = 0.75f;
        fx.physicComponent = PhysicComponent.addToActor(fx);
        fx.physicComponent.vx = MathFlash.random() * 8 + 3;
        fx.physicComponent.vy = MathFlash.random() * -10 - 3;
        fx.physicComponent.gravY = MathFlash.random() * 0.5f + 0.5f;
        fx.px += MathFlash.random() * 50 - 25;
        fx.py += MathFlash.random() * 100 - 50;

        // Left particles start 400 to the left and keep their positive vx. Right ones start 400 to
        // the right and have vx negated, so both travel inward.
        if (isLeft)
        {
            fx.px += -200 - 200;
        }
        else
        {
            fx.px += 200 + 200;
            fx.physicComponent.vx *= -1;
        }
        if (MathFlash.random() < 0.5f)
        {
            // The fade length is 15 + size × 15, floored, so between 30 and 45 steps.
            EffectFadeOut.addToActor(fx, MathFlash.floorInt(15 + (size * 15)), 0xffffff);
        }

        LogicDestroyOutsideOfCamBounds.addToActor(fx);
        return fx;

    }

    private MovieClip getParticleBasedOnSide(bool isLeft)
    {
        if (isLeft)
        {
            return logicMap.elevatorBoss.leftParticleMc;
        }else
        {
            return logicMap.elevatorBoss.rightParticleMc;
        }
    }
    
}
