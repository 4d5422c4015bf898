/*
 * Spawns a one-shot appear animation at the owning actor's position every time an internal timer
 * completes. Each spawned effect gets a constant shake, its own physics component and a size taken
 * from the public scale field. The timer only advances when update runs, so the spawn rate follows
 * the actor's update rate.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicCreateParticleTrail : ActorComponent
{
    private SimpleTimer simpleTimer;

    public float scale = 1f;

    public LogicCreateParticleTrail()
    {
        simpleTimer = new SimpleTimer();
        // SimpleTimer is not shown here, so the unit of this period is whatever SimpleTimer uses.
        simpleTimer.waitMax = 2f;
    }

    public override void update()
    {
        base.update();
        checkForParticle();
    }

    private void checkForParticle()
    {
        simpleTimer.update();
        if (simpleTimer.isCompleted())
        {
            // Resetting before spawning restarts the period, so the next effect comes one full
            // period later.
            simpleTimer.reset();
            GameEffect effect = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.ENEMY_APPEAR_ANIM, actor.px, actor.py);
            EffectShakeConstant.addToActorConstant(effect, 2, 2);
            effect.physicComponent = PhysicComponent.addToActor(effect);
            // With the default scale of 1 the effect is drawn at 0.5, and a scale of 2 gives 1.
            effect.renderComponent.animView.setScale(0.5f * scale);
        }
    }
}
