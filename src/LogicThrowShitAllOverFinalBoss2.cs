/*
 * A component that, each time its 5-step timer completes, makes two rounds of effects. Each round
 * spawns a dash animation at a random on-screen spot and one pink particle that drifts out from
 * the actor's centre. Each round also adds brief white fades to the actor and the camera.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Rewired;
using UnityEngine;
class LogicThrowShitAllOverFinalBoss2 : ActorComponent {

    public float x;
    public float y;
    public SimpleTimer timer = new SimpleTimer();
    public SimpleTimer timer2 = new SimpleTimer();
    public float spd = 1;


    public LogicThrowShitAllOverFinalBoss2() {
        // The field initializer's timer is replaced here by a new one with waitMax 5.
        timer = new SimpleTimer();
        timer.waitMax = 5;
    }

    public override void update() {
        base.update();
        timer.update();
        if (timer2.enabled) {
            timer2.update();
        }

        checkToCreateNew();





    }

    /// <summary>
    /// After resetting the timer, it spawns two effects per tick through createOne, which means two
    /// particles as well.
    /// </summary>
    private void checkToCreateNew() {
        if (!timer.isCompleted()) {
            return;
        }
        timer.reset();

        GameEffect p = createOne();
        GameEffect p2 = createOne();


    }

    private GameEffect createOne() {
        var anim = ModelFlashAnimationEnum.HERO_DASH_ANIM;
        EffectFadeOut.addToActorWithPrct(actor, 5, 0xffffff, 0.25f);

        GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.fore2FxVisual, anim, actor.px, actor.py);
        fx.px = CameraFlash.mainCamera.getRandomXInBounds(MathFlash.random());
        fx.py = CameraFlash.mainCamera.getRandomXInBounds(MathFlash.random());
        fx.renderComponent.animView.fps = 30;
        // For a random value r, the scale is 1 + 2r, between 1 and 3 times normal.
        fx.renderComponent.animView.setScale(1f + MathFlash.random() * 2f);

        fx.renderComponent.animView.anim.alpha = 0.5f;

        // The camera gets a white fade of 15 at 0.75 strength on every spawn.
        EffectFadeOut.addToActorWithPrct(CameraFlash.mainCamera.actorForTransform, 15, 0xffffff, 0.75f);
        createOneParticleFromCenter();
        return fx;
    }

    private void createOneParticleFromCenter() {

        var anim = ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_ANIM;
        GameEffect fx = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, anim, actor.px, actor.py);



        fx.physicComponent = PhysicComponent.addToActor(fx);
        float angle = MathFlash.random() * 360;
        float speed = 3 + MathFlash.random() * 4;
        // Slower particles are larger: speed 3 gives scale 5.5, rendered at 1.375, while speed 7
        // gives 1.5, rendered at 0.375.
        float scale = 1.5f + (7 - speed);

        // Motion comes from gravity along the angle, not from an initial velocity; speed 5 gives
        // an acceleration of 0.2 per step.
        fx.physicComponent.gravX = MyMath.myCos(angle) * (speed * 0.04f);
        fx.physicComponent.gravY = MyMath.mySin(angle) * (speed * 0.04f);
        fx.renderComponent.animView.setScale(scale * 0.25f);

        // The start point is jittered up to 5 either way around the actor's centre.
        fx.px += MathFlash.random() * 10 - 5;
        fx.py += MathFlash.random() * 10 - 5;

        // Half of the particles also fade out, over 15 + speed * 15; at speed 5 that is 90.
        if (MathFlash.random() < 0.5f) {
            EffectFadeOut.addToActor(fx, (int)(15 + speed * 15), 0xffffff);
        }
        // Alpha starts at 0 and eases in at 0.1 per step.
        LogicAlphaOnOff logicAlphaOnOff = fx.addComponent(new LogicAlphaOnOff(fx.renderComponent.animView.anim)) as LogicAlphaOnOff;
        logicAlphaOnOff.isOn = true;
        logicAlphaOnOff.easeSpeed = 0.1f;
        logicAlphaOnOff.visual.alpha = 0;

        // The particle is removed once it leaves the camera bounds.
        LogicDestroyOutsideOfCamBounds.addToActor(fx);


    }
}
