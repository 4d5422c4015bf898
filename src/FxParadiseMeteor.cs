/*
 * A meteor that flies in a straight line at a fixed angle and speed from the top edge of the
 * camera view, shedding trail particles, until its py goes past the water height of the given
 * FxWaterMap at its px. Its scale decides the landing. Foreground meteors (scale 1 or more, as
 * createInForeground leaves them) make a wave, two spray bursts, a big splash animation and
 * delayed explosions. Background meteors (scale 0.5 from createInBackground) leave only a small
 * splash. The spray helpers are static, so splash and splashBig need no meteor instance.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;

class  FxParadiseMeteor : GameEffect
{

	FxWaterMap fxWater;
	public float angle;
    PhysicComponentTimed physicComponentTimed;
    public float speed = 30f;
    public float scale = 1f;
    /// <summary>
    /// Paces the trail: one particle is spawned each time the timer completes, with waitMax 3.
    /// </summary>
    SimpleTimer simpleTimer = new SimpleTimer();
    public FxParadiseMeteor(FxWaterMap pFxWater, float pAngle, float pSpeed) : base()
    {
        fxWater = pFxWater;
        angle = pAngle;
        speed = pSpeed;
        renderComponent = RenderComponent.addToActor(this,CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_PARADISE_METEOR);
        physicComponentTimed = PhysicComponentTimed.addToActor(this);
        // Velocity is set once here and this class never changes it; refresh derives the rotation
        // from it.
        physicComponentTimed.vx = MyMath.myCos(angle) * speed;
        physicComponentTimed.vy = MyMath.mySin(angle) * speed;
        LogicRotate logic = LogicRotate.addToActor(this);
        logic.rotateSpeed = 5f;

        simpleTimer.waitMax = 3f;
        // Spawn point: a random x inside the camera bounds shifted 400 left, on the top edge of
        // the view.
        placeRandomPos();

        refresh();
    }

    public void setScale(float pScale)
    {
        scale = pScale;
        renderComponent.animView.setScale(pScale);
    }
    void placeRandomPos()
    {
        placeUp();
    }
    public override void update()
    {
        base.update();
        // Landing runs first and may destroy the meteor. checkToCreatParticle checks destroyed, so
        // no trail comes from a destroyed meteor.
        checkToLandOnWater();
        checkToCreatParticle();
    }
    void checkToCreatParticle()
    {
        if (destroyed)
        {
            return;
        }
        simpleTimer.update();
        if (simpleTimer.isCompleted() == false)
        {
            return;
        }
        simpleTimer.reset();
        float newAngle = angle + MathFlash.random() * 10f - 5f + 180f;
        // Trail particles move in the meteor's own direction at 20 to 40 percent of its speed, so
        // they lag behind it. At speed 35 that is 7 to 14.
        float newSpeed = speed * (0.2f + MathFlash.random() * 0.2f);

        // Spawn points scatter by up to 35 either way, times scale, so background meteors get a
        // tighter trail.
        GameEffect g =   GameEffect.createFx(this.renderComponent.animView.visual, ModelFlashAnimationEnum.FX_PARADISE_METEOR_PARTICLE, this.px + (MathFlash.random() * 70f - 35f) * scale, this.py + (MathFlash.random() * 70f - 35f) * scale);
        g.physicComponent = PhysicComponent.addToActor(g);
        g.physicComponent.vx = MyMath.myCos(angle) * newSpeed;
        g.physicComponent.vy = MyMath.mySin(angle) * newSpeed;
        // Copying the meteor's colour channels keeps the trail tinted like the meteor.
        g.renderComponent.animView.anim.transform.colorTransform.color.r = renderComponent.animView.anim.transform.colorTransform.color.r;
        g.renderComponent.animView.anim.transform.colorTransform.color.g = renderComponent.animView.anim.transform.colorTransform.color.g;
        g.renderComponent.animView.anim.transform.colorTransform.color.b = renderComponent.animView.anim.transform.colorTransform.color.b;
        LogicRotate logic = LogicRotate.addToActor(g);

        LogicFadeInAlphaToDestroy logicFade = LogicFadeInAlphaToDestroy.addToActor(g);
        // Particles wait 10 before their alpha fade begins.
        logicFade.wait = 10;
    }
    void checkToLandOnWater()
    {
        // Compares against getHeightAt, the plain sine height, which leaves out bumps and
        // per-slice offsets.
        if (fxWater.getHeightAt(px) < py)
        {
            creaeSplashAndDestroy();
        }
    }
    bool isInForeground()
    {
        return scale >= 1f;
    }

    void creaeSplashAndDestroy()
    {
        if (isInForeground())
        {
            // The sprays start 30 above the impact point. py is then restored, so the big splash
            // and the explosions use the true point.
            fxWater.fakeWaveMedium(px, 2f);
            py += -30f;
            splash(px, py);
            splashBig(px, py);
            py += 30f;
            GameEffectPlayOnce effectPlayOnce = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.fake3dVisual, ModelFlashAnimationEnum.FX_VOLCANO_BIG_SPLASH_BOAT_LAND_ANIM, px, py + 100f);
            // Put behind the other visuals in the fake 3D layer.
            effectPlayOnce.renderComponent.animView.sendToBack();
            lotsOfExplosion();
        }
        else
        {
            // The background splash sits exactly on the water height at px.
            GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_PARADISE_METEOR_SPLASH, px, fxWater.getHeightAt(px));
        }
        destroy();
    }
    void lotsOfExplosion()
    {
        for (int i = 0; i < 3; i++)
        {
            // The timers hang off MainGame.dummyActor, not this meteor, which is destroyed right
            // after. Two timers per step at delays 0, 150 and 300 give six explosions around the
            // landing point.
            CallbackTimerEffect.addWaitCallFctToActor(MainGame.dummyActor, delegate () { explosion(); }, i * 150, true);
            CallbackTimerEffect.addWaitCallFctToActor(MainGame.dummyActor, delegate () { explosion(); }, i * 150, true); 
        }
    }

    void explosion()
    {
        GameEffect g2 = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.fake3dVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM, this.px, this.py);
        // Each explosion is offset by -75 to 25 in x and -30 to 45 in y.
        g2.px += MathFlash.random() * 100f - 75f;
        g2.py += MathFlash.random() * 75f - 30f;
        g2.renderComponent.animView.fps = 30f;
        g2.renderComponent.animView.anim.alpha = 0.5f;
        Utils.setColorUnity( g2.renderComponent.animView.anim, (uint)0xff2071);
    }

    void placeLeft()
    {
        px =  CameraFlash.mainCamera.boundsFOV.left;
        py = CameraFlash.mainCamera.getRandomYInBounds(MathFlash.random()) - 100f;
    }
    void placeUp()
    {
        px = CameraFlash.mainCamera.getRandomXInBounds(MathFlash.random()) - 400f;
        py = CameraFlash.mainCamera.boundsFOV.top;
    }
    public override void refresh()
    {
        base.refresh();
        renderComponent.animView.rotation = MyMath.GetRotationFromVelocity(physicComponentTimed.vx, physicComponentTimed.vy) + 90f;
    }

    /// <summary>
    /// Force is signed and picks the side. vx is force/2 plus up to force/2 either way, so force 4
    /// gives vx 0 to 4 and force -4 gives -4 to 0. vy starts at -2 to -4 times |force|/2, which is
    /// -4 to -8 for 4, plus the same jitter, and gravY 0.25 pulls it back.
    /// </summary>
    static GameEffect createParticule(float force, float x, float y)
    {
        float wait = 30;
        float alphaFadeSpeed = 0.01f;
        GameEffect g = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_DARK_ANIM, x + MathFlash.random() * 20f - 10f, y + MathFlash.random() * 20f - 10f);
        g.physicComponent = PhysicComponent.addToActor(g);
        g.renderComponent.animView.gotoAndStop(1);
        g.px += (MathFlash.random() * 80f - 40f);
        Utils.setColorUnity(g.renderComponent.animView.anim, (uint)0xff2071);
        g.physicComponent.vx = force * 0.5f;
        g.physicComponent.vy = (MathFlash.random() * -2f - 2f) * MathFlash.abs(force) * 0.5f;// Force * 0.5
        g.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
        g.physicComponent.vy += MathFlash.random() * force - force * 0.5f;
        g.physicComponent.gravY = 0.25f;
        float scaleRand = MathFlash.random() * 0.25f + 0.75f;
        // The scale shrinks from 0.75–1 toward 0, and destroyActorOnEnd removes the actor when the
        // shrink ends. Separately, an alpha fade starts after a wait of 30.
        EffectScaleBackTo1 effectScale = EffectScaleBackTo1.addToActor(g, scaleRand, scaleRand);
        effectScale.ease = 0.05f;
        effectScale.scaleGotoX = 0f;
        effectScale.scaleGotoY = 0f;
        effectScale.destroyActorOnEnd = true;
        LogicFadeInAlphaToDestroy logicFade  = LogicFadeInAlphaToDestroy.addToActor(g);
        logicFade.wait = wait;
        logicFade.alphaFadeSpeed = alphaFadeSpeed;
        return g;
    }
    /// <summary>
    /// Same throw as createParticule, but with a doubled vertical factor of -4 to -8 times
    /// |force|/2, a different sprite, no recolour and no fade, so only the shrink ends it.
    /// </summary>
    static GameEffect createParticuleBig(float force, float x, float y)
    {
        GameEffect g = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_ANIM, x + MathFlash.random() * 20f - 10f, y + MathFlash.random() * 20f - 10f);
        g.physicComponent = PhysicComponent.addToActor(g);
        g.renderComponent.animView.gotoAndStop(1);
        g.px += (MathFlash.random() * 80f - 40f);
        g.physicComponent.vx = force * 0.5f;
        g.physicComponent.vy = (MathFlash.random() * -4f - 4f) * MathFlash.abs(force) * 0.5f;// Force * 0.5
        g.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
        g.physicComponent.vy += MathFlash.random() * force - force * 0.5f;
        g.physicComponent.gravY = 0.25f;
        float scaleRand = MathFlash.random() * 0.25f + 0.75f;
        EffectScaleBackTo1 effectScale = EffectScaleBackTo1.addToActor(g, scaleRand, scaleRand);
        effectScale.ease = 0.05f;
        effectScale.scaleGotoX = 0f;
        effectScale.scaleGotoY = 0f;
        effectScale.destroyActorOnEnd = true;
        return g;
    }
    static GameEffect createParticuleSplash(float force, float x, float y)
    {
        // The splash version falls twice as fast and starts 30 lower.
        GameEffect g = createParticule(force, x,  y);
        g.physicComponent.gravY = 0.5f;
        g.py += 30f;

        return g;
    }
    static GameEffect createParticuleSplashBig(float force, float x, float y)
    {
        GameEffect g = createParticuleBig(force, x, y);
        return g;
    }
    public static void splash(float x, float y)
    {
        float rand = 0;
        // Ten pairs with equal and opposite force of 3 to 6 make a symmetric spray of 20
        // particles.
        for (int i = 0; i < 10; i++)
        {
            rand = MathFlash.random() * 3f + 3f;
            createParticuleSplash(rand, x, y);
            createParticuleSplash(-rand, x, y);
        }
    }

    public static void splashBig(float x, float y)
    {
        float rand = 0;
        for (int i = 0; i < 10; i++)
        {
            rand = MathFlash.random() * 3f + 3f;
            // Same ten mirrored pairs as splash, using the big particle, for another 20.
            createParticuleSplashBig(rand, x, y);
            createParticuleSplashBig(-rand, x, y);
        }
    }

    public static FxParadiseMeteor createInBackground(FxWaterMap pWater, float pAngle)
    {
        // Background meteor: slow speed 10 and half scale, so isInForeground is false. It is moved
        // to the map back layer, darkened and made half transparent.
        FxParadiseMeteor m  = new FxParadiseMeteor(pWater, pAngle, 10);
        m.setScale(0.5f);
        m.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.mapBackVisual);
        Utils.setColorUnity(m.renderComponent.animView.anim, 0, 0, 0, 0.75f);
        m.renderComponent.animView.anim.alpha = 0.5f;
        return m;
    }
    public static FxParadiseMeteor createInForeground(FxWaterMap pWater, float pAngle)
    {
        // The foreground meteor keeps scale 1 and flies at 35.
        FxParadiseMeteor m = new FxParadiseMeteor(pWater, pAngle, 35);
        return m;
    }

}
