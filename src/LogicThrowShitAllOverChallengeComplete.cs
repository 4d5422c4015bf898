/*
 * Every update spawns two particle effects around (x, y) inside a container clip. Each particle
 * gets a random direction and push, a scale tied to that push, a position offset of up to 50 in
 * each axis, an optional fade and a fade-in of alpha. It is destroyed once it leaves a 2560 by
 * 1440 rectangle centered on the origin.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;

class LogicThrowShitAllOverChallengeComplete : ActorComponent {

    public float x;
    public float y;

    MovieClip particleContainerMc;
    public float spd = 1;

    public LogicThrowShitAllOverChallengeComplete(MovieClip particleContainerMc) {
        this.particleContainerMc = particleContainerMc;
    }

    public override void update() {
        base.update();
        createOne();
        createOne();

    }

    private void createOne() {
        UIEffect f = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_BLUE_INDUSTRY, x, y);

        f.renderComponent.animView.addChildOnNewParent(particleContainerMc);
        // Auto-destroy is turned off, so the particle is removed by the bounds check or the fade
        // rather than when its animation ends.
        f.autoDestroyOnEnd = false;
        f.physicComponent = PhysicComponent.addToActor(f);

        float angle = MathFlash.random() * 360;
        float pf = 1 + MathFlash.random() * 4;
        // pf runs from 1 to 5, so pfs equals 5 − pf and falls from 4 toward 1, which means a
        // stronger push gives a smaller particle. For example, pf 3 gives pfs 2 and a scale of
        // 0.5.
        float pfs = 3 + (2 - pf);
        f.physicComponent.gravX = MyMath.myCos(angle) * (pf * 0.1f);
        f.physicComponent.gravY = MyMath.mySin(angle) * (pf * 0.1f);
        f.renderComponent.animView.setScale(pfs * 0.25f);
        f.px += MathFlash.random() * 100 - 50;
        f.py += MathFlash.random() * 100 - 50;
        if (MathFlash.random() < 0.5f) {
            // About half the particles fade, with a duration of floor(15 + 15 × pf), which is 30
            // to 89.
            EffectFadeOut.addToActor(f, MathFlash.floorInt(15 + pf * 15), 0xffffff);
        }

        LogicAlphaOnOff fx = f.addComponent(new LogicAlphaOnOff(f.renderComponent.animView.anim)) as LogicAlphaOnOff;
        fx.isOn = true;
        fx.easeSpeed = 0.1f;
        // Alpha starts at 0 so that LogicAlphaOnOff brings the particle in from invisible.
        fx.visual.alpha = 0;

        LogicDestroyOutsideOfBounds lgd = LogicDestroyOutsideOfBounds.addToActor(f, new Rectangle(-1280, -720, 2560, 1440));
    }
}
