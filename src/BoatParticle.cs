/*
 * Spawns short-lived water particle effects around the boat. A trail is emitted each update while
 * the boat moves through the water, and splash bursts are triggered from outside. Each particle is
 * a one-shot effect with its own physics, a random launch velocity, gravity and a scale-down
 * effect that destroys it at the end. setBlue switches both animations and the mode. Untinted
 * boats use a sparser trail of smaller particles that start behind the boat.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class BoatParticle : ActorComponent
{
    private Boat boat;
    /// <summary>
    /// Used by the trail and by small splashes. setBlue replaces it.
    /// </summary>
    public ModelFlashAnimation modelAnimParticle = ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_DARK_ANIM;
    public ModelFlashAnimation modelAnimParticleBig = ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_ANIM;
    /// <summary>
    /// When true, normal particles are recoloured. When false, the industry trail is used instead.
    /// </summary>
    private bool isTinted = true;

    public BoatParticle(Boat pBoat)
    {
        boat = pBoat;
    }

    public override void update()
    {
        base.update();
        checkToTrail();
    }

    private void checkToTrail()
    {
        // A trail is produced only while the boat is not jumping, sits at or below the water line,
        // is moving, and has |vx| of at least 1.
        if (boat.boatPhysics.isJumping)
        {
            return;
        }
        if (!boat.boatPhysics.isLowerThanWater())
        {
            return;
        }
        if (!boat.physicComponent.isMoving())
        {
            return;
        }

        if (MathFlash.abs(boat.physicComponent.vx) < 1f)
        {
            return;
        }

        if (isForIndustry())
        {
            // About three quarters of updates emit an industry particle. Its force is weaker (0.1
            // × vx) than the normal trail (0.3 × vx).
            if (MathFlash.random() < 0.75f)
            {
                // The force is the negated velocity, so particles are thrown back against the
                // boat's direction of travel.
                createParticuleIndustry(-boat.physicComponent.vx * 0.1f);
            }
        }
        else
        {
            createParticule(-boat.physicComponent.vx * 0.3f);
        }
    }

    private bool isForIndustry()
    {
        return !isTinted;
    }

    private GameEffect createParticule(float force)
    {
        float lifeTime = 30;
        float alphaFadePerFrame = 0.01f;
        GameEffect fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, modelAnimParticle,
                actor.px + MathFlash.random() * 20 - 10, actor.py + MathFlash.random() * 20 - 10);
        fx.physicComponent = PhysicComponent.addToActor(fx);
        fx.renderComponent.animView.gotoAndStop(1);

        fx.px += MathFlash.random() * 80 - 40;
        if (isTinted)
        {
            Utils.setColorUnity(fx.renderComponent.animView.anim, 0xFF2071u);
        }
        fx.physicComponent.vx = force * 0.5f;
        // vy is always upward and grows with |force|. With force 3 the base vy lies between -6 and
        // -3, before a random ±1.5 is added to each axis.
        fx.physicComponent.vy = (MathFlash.random() * -2 - 2) * MathFlash.abs(force) * 0.5f;
        fx.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
        fx.physicComponent.vy += MathFlash.random() * force - force * 0.5f;
        fx.physicComponent.gravY = 0.25f;

        float scale = (MathFlash.random() * 0.25f + 1f);
        // The effect starts at a scale of 1 to 1.25 and eases toward 0, destroying the particle
        // when done. The fade logic can remove it earlier, after its 30 wait.
        EffectScaleBackTo1 effect = EffectScaleBackTo1.addToActor(fx, scale, scale);
        effect.ease = 0.05f;
        effect.scaleGotoX = 0;
        effect.scaleGotoY = 0;
        effect.destroyActorOnEnd = true;

        LogicFadeInAlphaToDestroy logic = LogicFadeInAlphaToDestroy.addToActor(fx);
        logic.wait = lifeTime;
        logic.alphaFadeSpeed = alphaFadePerFrame;
        return fx;
    }
    private GameEffect createParticuleIndustry(float force)
    {
        float lifeTime = 30;
        float alphaFadePerFrame = 0.01f;
        // The particle is placed 10 to 40 units on the side opposite to the boat's motion, so it
        // appears in its wake.
        bool isRight = boat.physicComponent.vx > 0;
        GameEffect fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, modelAnimParticle,
                actor.px, actor.py + MathFlash.random() * 10 - 10);
        fx.physicComponent = PhysicComponent.addToActor(fx);
        fx.renderComponent.animView.gotoAndStop(1);
        // Sent to the back of its container, so the trail draws behind other visuals in the same
        // layer.
        fx.renderComponent.animView.sendToBack();
        fx.px += (MathFlash.random() * 30 + 10) * (isRight ? -1 : 1);

        fx.physicComponent.vx = force * 0.5f;
        fx.physicComponent.vy = (MathFlash.random() * -2 - 2) * MathFlash.abs(force) * 0.5f;
        fx.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
        fx.physicComponent.vy += MathFlash.random() * force - force * 0.5f;
        fx.physicComponent.gravY = 0.25f;

        float scale = (MathFlash.random() * 0.25f + 0.5f);
        EffectScaleBackTo1 effect = EffectScaleBackTo1.addToActor(fx, scale, scale);
        effect.ease = 0.05f;
        effect.scaleGotoX = 0;
        effect.scaleGotoY = 0;
        effect.destroyActorOnEnd = true;

        LogicFadeInAlphaToDestroy logic = LogicFadeInAlphaToDestroy.addToActor(fx);
        logic.wait = lifeTime;
        logic.alphaFadeSpeed = alphaFadePerFrame;
        return fx;
    }

    /// <summary>
    /// Unlike the other builders, it adds no fade logic. The particle disappears only when the
    /// scale effect ends. It also has a stronger upward kick (a base factor of -8 to -4).
    /// </summary>
    private GameEffect createParticuleBig(float force)
    {
        GameEffect fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, modelAnimParticleBig, 
                actor.px + MathFlash.random() * 20 - 10, actor.py + MathFlash.random() * 20 - 10);
        fx.physicComponent = PhysicComponent.addToActor(fx);
        fx.renderComponent.animView.gotoAndStop(1);
        fx.px += MathFlash.random() * 80 - 40;

        fx.physicComponent.vx = force * 0.5f;
        fx.physicComponent.vy =  (MathFlash.random() * -4 - 4) * MathFlash.abs(force) * 0.5f;
        fx.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
        fx.physicComponent.vy += MathFlash.random() * force - force * 0.5f;
        fx.physicComponent.gravY = 0.25f;

        float scale = (MathFlash.random() * 0.25f + 0.75f);
        EffectScaleBackTo1 effect = EffectScaleBackTo1.addToActor(fx, scale, scale);
        effect.ease = 0.05f;
        effect.scaleGotoX = 0;
        effect.scaleGotoY = 0;
        effect.destroyActorOnEnd = true;

        return fx;
    }

    /// <summary>
    /// Also turns off tinting, which sends checkToTrail down the industry branch.
    /// </summary>
    public void setBlue() {
        modelAnimParticle = ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_BLUE_INDUSTRY;
        modelAnimParticleBig = ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_BLUE_INDUSTRY;
        isTinted = false;
    }

    /// <summary>
    /// A normal particle with double gravity, moved 30 units lower, so that it falls back quickly.
    /// </summary>
    private GameEffect createParticuleSplash(float force)
    {
        GameEffect fx = createParticule(force);
        fx.physicComponent.gravY = 0.5f;
        fx.py += 30;
        return fx;
    }
    private GameEffect createParticuleSplashBig(float force)
    {
        GameEffect fx = createParticuleBig(force);
        return fx;
    }

    public void splash() {
        float velocity = 0;
        // 20 pairs of particles thrown in both horizontal directions, 40 in total, with force 6 to
        // 9. splashSmall makes 20 particles with force 4 to 7. splashBig makes 20 large ones with
        // force 5 to 8.
        for (int i = 0; i < 20; i++) {
            velocity = MathFlash.random() * 3f + 6;
            createParticuleSplash(velocity);
            createParticuleSplash(-velocity);
        }
    }

    public void splashSmall()
    {
        float velocity = 0;
        for (int i = 0; i < 10; i++) {
            velocity = MathFlash.random() * 3f + 4f;
            createParticuleSplash(velocity);
            createParticuleSplash(-velocity);
        }
    }
    public void splashBig()
    {
        float velocity = 0;
        for (int i = 0; i < 10; i++)
        {
            velocity = MathFlash.random() * 3f + 5f;
            createParticuleSplashBig(velocity);
            createParticuleSplashBig(-velocity);
        }
    }
}
