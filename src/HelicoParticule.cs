/*
 * Emits rotor particles while the helicopter is flying, visible and moving. Each update spawns one
 * effect at the propeller's world position and launches it along the propeller clip's offset plus
 * random jitter. Attached effects then shrink it and fade and slow it. start must run first, since
 * it fetches the Helico actor.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class HelicoParticule : ActorComponent {
    Helico helico;
    Point pHelice = new Point();
    public HelicoParticule()
        : base()
    {

    }

    public override void start()
    {
        base.start();
        this.helico = this.actor as Helico;
    }

    public override void update() {
        base.update();
        // Checking isFlying first also guarantees that the body and helice lookups in
        // createParticule find a flying animation.
        if (!helico.helicoRender.isFlying()||!helico.renderComponent.animView.anim.visible)
        {
            return;
        }
        if (helico.helicoControl.isMoving())
        {
            this.createParticule(10, 30, 0.01f);
        }
        else {
        }
    }

    private GameEffect createParticuleWhenStatic() {
        var g = this.createParticule(5, 0, 0.02f);
        g.physicComponent.gravY = -0.2f;
        return g;
    }

    private GameEffect createParticule(float force,float wait,float alphaSpeed) {
        // The random spawn point within 10 of the actor is replaced below by the propeller's world
        // position.
        var g = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.HERO_PARTICULE_CIRCLE, actor.px + MathFlash.random() * 20 - 10, actor.py + MathFlash.random() * 20 - 10);
        g.physicComponent = PhysicComponent.addToActor(g);
        // Base velocity is a tenth of the propeller clip's local x and y position inside body.
        g.physicComponent.vx = helico.helicoRender.helice.x * 0.1f;
        g.physicComponent.vy = helico.helicoRender.helice.y * 0.1f;
        // Jitter spans force and is centred on zero: force 10 adds random() * 10 - 5 on each axis.
        g.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
        g.physicComponent.vy += MathFlash.random() * force - force * 0.5f;
        pHelice.x = 0;
        pHelice.y = 0;
        // Same local-to-global-to-world conversion as HelicoCollision.RefreshCheckInScreen, here
        // from the propeller's origin.
        pHelice = helico.helicoRender.helice.localToGlobal(pHelice);
        pHelice = CameraFlash.mainCamera.getCoordInWorld(pHelice.x, pHelice.y);
        g.px = pHelice.x;
        g.py = pHelice.y;
        // Scales the particle toward 0 with ease 0.05; destroyActorOnEnd removes the particle when
        // that scaling ends.
        EffectScaleBackTo1 eff = EffectScaleBackTo1.addToActor(g, 1, 1);
        eff.ease = 0.05f;
        eff.scaleGotoX = 0;
        eff.scaleGotoY = 0;
        eff.destroyActorOnEnd = true;
        LogicFadeInAlphaToDestroy fadeOut = LogicFadeInAlphaToDestroy.addToActor(g);
        // Fade delay and speed come from the caller, for example 30 and 0.01 for moving particles.
        fadeOut.wait = wait;
        fadeOut.alphaFadeSpeed = alphaSpeed;
        LogicSlowDownFadeOut.addToActor(g);
        return g;
    }

}
