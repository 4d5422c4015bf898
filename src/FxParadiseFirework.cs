/*
 * Spawns one firework that travels from a random spot near the top-left or top-right of the camera
 * view, blinks, swells and then bursts into three staggered waves of FxParadiseFireworkParticle
 * actors, with a glow, a screen flash, a camera shake and a sound. The constructor schedules every
 * timed step against one random travel duration, so the burst lands when the ease ends. The burst
 * then schedules the later particle waves and the firework's own destroy.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
public class FxParadiseFirework : Actor
{
    EffectGotoEaseOut effectGoto;
    EffectScaleBackTo1 effectScale;
    /// <summary>
    /// Random strength from 0.8 to 1.3, times pScaleStart. It multiplies every particle's force, so
    /// stronger fireworks throw their particles further and draw them smaller.
    /// </summary>
    public float forceScale = 1f;
    public FxParadiseFirework(bool pLeft, float pScaleStart, DisplayObjectContainer container): base()
    {
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        physicComponent = PhysicComponent.addToActor(this);
        renderComponent = RenderComponent.addToActor(this, container, ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_BLUE_ANIM);
        // Distance from the chosen edge, 300 to 450. When pLeft is false, the same distance is
        // measured in from the right edge.
        float offset = 300f + MathFlash.random() * 150f;
        px = CameraFlash.mainCamera.boundsFOV.left + offset;
        py = CameraFlash.mainCamera.boundsFOV.top;
        if (pLeft == false)
        {
            px = CameraFlash.mainCamera.boundsFOV.right - offset;

        }
        forceScale = 0.8f + MathFlash.random() * 0.5f;
        forceScale *= pScaleStart;
        // Starts at scale 0 with a target of 0.5 during travel. scaleUp later replaces it with one
        // that goes from 0.5 to 2.
        effectScale = EffectScaleBackTo1.addToActor(this, 0f, 0f);
        effectScale.scaleGotoX = 0.5f;
        effectScale.scaleGotoY = 0.5f;
        effectGoto= EffectGotoEaseOut.addToActor(this, px + MathFlash.random() * 200f - 100f, py + MathFlash.random() * 100f + 200f);
        effectGoto.duration = 60f + MathFlash.random() * 60f;
        // All three callbacks use the same duration of 60 to 120. With 90, blinking starts at 45,
        // the swell at 85 and the burst at 90, so the 45-long blink ends on the burst.
        CallbackWaitEffect.addWaitCallFctToActor(this, delegate () { blink(); }, effectGoto.duration - 45f);
        CallbackWaitEffect.addWaitCallFctToActor(this, delegate () { explode(); }, effectGoto.duration);
        CallbackWaitEffect.addWaitCallFctToActor(this, delegate () { scaleUp(); }, effectGoto.duration - 5f);
    }
    void scaleUp()
    {
        effectScale = EffectScaleBackTo1.addToActor(this, 0.5f, 0.5f);
        effectScale.scaleGotoX = 2f;
        effectScale.scaleGotoY = 2f;
    }
    void explode()
    {
        // Waves go weakest first: 15 particles at 0.6 now, 20 at 0.75 after 3 and 25 at 1 after 6.
        // The firework is destroyed after 7, once all 60 exist.
        explodePart3();
        CallbackWaitEffect.addWaitCallFctToActor(this, delegate () { explodePart2(); }, 3 );
        CallbackWaitEffect.addWaitCallFctToActor(this, delegate () { explodePart1(); }, 6);
        CallbackWaitEffect.addWaitCallFctToActor(this, delegate () { this.destroy(); }, 7);
        // The glow and dash effects sit at the burst point on this firework's visual, both half
        // transparent.
        GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(renderComponent.animView.visual, ModelFlashAnimationEnum.FX_FIREWORK_GLOW, this.px, this.py);
        fx.renderComponent.animView.setScale(0.3f);
        fx.renderComponent.animView.anim.alpha = 0.5f;
        GameEffectPlayOnce fx2 = GameEffectPlayOnce.createStaticFx(renderComponent.animView.visual, ModelFlashAnimationEnum.HERO_DASH_ANIM, this.px, this.py);
        fx2.renderComponent.animView.setScale(1f);
        fx2.renderComponent.animView.anim.alpha = 0.5f;
        EffectFlashColor.create2(16777215, 5, 0.2f);
        EffectShake.addToActor(MainGame.instance.gameSceneManager.gameScene.camera, 15f, 15f);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_FIREWORKS);
    }
    void explodePart1()
    {
        for (int i = 0; i < 25; i++)
        {
            createFireworkParticle(1f);
        }
    }
    void explodePart2()
    {
        for (int i = 0; i < 20; i++)
        {
            createFireworkParticle(0.75f);
        }
    }
    void explodePart3()
    {
        for (int i = 0; i < 15; i++)
        {
            createFireworkParticle(0.6f);
        }
    }
    void createFireworkParticle(float pForceScale)
    {
        // Particle force is the wave factor times forceScale. With forceScale 1, the last wave
        // gives force 1, which means a flight of about 150 and a scale of 0.5.
        FxParadiseFireworkParticle particle = new FxParadiseFireworkParticle(pForceScale * forceScale);
        particle.px = px;
        particle.py = py;
        // Particles are moved onto this firework's visual after their constructor has put them in
        // the back effects layer.
        particle.renderComponent.animView.addChildOnNewParent(this.renderComponent.animView.visual);
    }
    void createFireworkParticle()
    {
        float rand = 0.5f + MathFlash.random() * 0.5f;
        createFireworkParticle(rand);
    }
    void blink()
    {
        EffectBlinking.addToActor(this, 45);
    }
}
