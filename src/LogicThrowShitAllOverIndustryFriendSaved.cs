/*
 * Two actor components. The first spawns a rotating effect at a random x along the top of the
 * camera view each time its timer completes. The second follows a display object each update and
 * works out its world-space displacement since the previous update. That displacement drives
 * periodic waves on a water strip, the volume of a looped boat sound, and splash particles
 * whenever horizontal movement exceeds 3 per update.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

class LogicThrowShitAllOverIndustryFriendSaved : ActorComponent {

    public float x = 0;
    public float y = 0;
    public SimpleTimer timer = new SimpleTimer();
    public float spd = 1;
    public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.FX_TRIANGLE_UNLOCK;

    public LogicThrowShitAllOverIndustryFriendSaved() {
        timer = new SimpleTimer();
        // The constructor replaces the field's timer with a fresh one that waits 3.
        // checkToCreateNew resets it after every spawn.
        timer.waitMax = 3;
    }

    public override void update() {
        base.update();
        
        timer.update();
        checkToCreateNew();
    }

    void checkToCreateNew() {
        if (!timer.isCompleted()) return;

        timer.reset();
        createOne();
    }

    void createOne() {
        GameEffect fx;
        fx = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, modelAnim, CameraFlash.mainCamera.boundsFOV.left,CameraFlash.mainCamera.boundsFOV.top);
        fx.physicComponent = PhysicComponent.addToActor(fx);
        // Speed is drawn from 1 to 5 and drives both rotation and gravity (speed × 0.01). The
        // displayed scale is (2.5 − speed) × 0.5. Speed 1 gives 0.75, speed 2.5 gives 0, and speed
        // 4 gives −0.75.
        float speed = 1 + MathFlash.random() * 4;

        float scale = 0.5f + (2 - speed);
        fx.physicComponent.gravY = speed * 0.01f;
        fx.renderComponent.animView.setScale(scale * 0.5f);
        fx.renderComponent.animView.anim.alpha = 0.25f + MathFlash.random() * 0.25f;

        // The effect starts at the view's top-left corner, then moves to a random x across the
        // view width and 50 above the top.
        fx.px += MathFlash.random() * CameraFlash.mainCamera.boundsFOV.width;
        fx.py += -50;

        if (MathFlash.random() < 0.5f) {
        }

        LogicRotate.addToActor(fx).rotateSpeed = speed;
        // Each effect is removed once it leaves the camera bounds.
        LogicDestroyOutsideOfCamBounds.addToActor(fx);
    }
}

class BoatPushedWaterWithMovieClip : ActorComponent {

    FxWaterMap fxWater;
    JukeboxSfxComponent sfxLoop;
    SimpleTimer timer;
    DisplayObject visual;
    /// <summary>
    /// v holds the world-space displacement between the last two updates. It feeds the wave, sound
    /// and particle checks.
    /// </summary>
    Point v = new Point();
    Point lastPos = new Point();
    Point crntPos = new Point();
    public bool autoPlaySound = true;
    public bool autoParticle = true;

    /// <summary>
    /// The timer waiting 3 spaces out the waves made in checkForWave.
    /// </summary>
    public BoatPushedWaterWithMovieClip(DisplayObject pVisual, FxWaterMap pFxWater) {
        visual = pVisual;
        timer = new SimpleTimer();
        timer.waitMax = 3;
        fxWater = pFxWater;
    }

    public override void start() {
        base.start();
        sfxLoop = JukeboxSfxComponent.addToActor(actor, ModelSoundEnum.SFX_HEX_GENERIC_BOAT_SWIM_LOOP, true);
        // The loop starts faded to 0. checkForSound then sets its volume on every update.
        sfxLoop.fadeTo(0, 1);
    }

    public override void update() {
        base.update();
        updatePos();
        checkForWave();
        checkForSound();
        checkForParticle();
    }

    /// <summary>
    /// lastPos starts at (0,0), so on the first update v equals the full world position. That can
    /// count as fast movement on the very first frame.
    /// </summary>
    void updatePos() {
        lastPos.x = crntPos.x;
        lastPos.y = crntPos.y;
        // The visual's local origin is converted to a global point, then to world coordinates.
        crntPos = visual.localToGlobal(new Point());
        Point worldPos = CameraFlash.mainCamera.getCoordInWorld(crntPos.x, crntPos.y);
        crntPos.x = worldPos.x;
        crntPos.y = worldPos.y;
        v.x = crntPos.x - lastPos.x;
        v.y = crntPos.y - lastPos.y;
    }

    /// <summary>
    /// The timer advances on every update but is reset only when a wave is made, so after the wait
    /// the first fast-moving update makes a wave. The wave is placed behind the motion: with v.x =
    /// 6 it lands at crntPos.x − 30.
    /// </summary>
    void checkForWave() {
        timer.update();
        if (!timer.isCompleted()) return;
        if (fxWater == null) return;
        if (!isMovingFastEnough()) return;

        timer.reset();
        fxWater.fakeWaveBoatIndustry(crntPos.x + v.x * -5);
    }

    void checkForSound() {
        // Volume is |v.x| / 4, halved when applied, so v.x = 4 gives 0.5. Turning autoPlaySound
        // off forces it to 0 while the loop keeps running.
        float volume = Mathf.Abs(v.x / 4);
        if (!autoPlaySound) volume = 0;
        sfxLoop.gotoVolumeMod = 0;
        sfxLoop.sfxView.volume = volume * 0.5f;
        sfxLoop.sfxView.refresh();
    }

    void checkForParticle() {
        if (!autoParticle) return;
        // Returning when the random value exceeds 0.75 lets about three of every four fast-moving
        // updates spawn a particle.
        if (MathFlash.random() > 0.75f) return;
        if (!isMovingFastEnough()) return;

        // The force points against the motion and is scaled by 0.1, so v.x = 5 gives a force of
        // −0.5.
        createParticuleIndustry(-v.x * 0.1f);
    }

    /// <summary>
    /// Spawns a splash at the tracked position, up to 10 above it and 10 to 40 behind the direction
    /// of motion. With force −0.5, the base vx is −0.25 plus jitter in [−0.25, 0.25). The upward vy
    /// is (−8 to −16) × 0.5 × 0.5, so −2 to −4, plus jitter. Gravity is 0.25. The particle shrinks
    /// from 0.5–0.75 toward 0 and destroys itself at the end, and a fade starts after a wait of 30.
    /// </summary>
    GameEffect createParticuleIndustry(float force) {
        float waitBeforeFade = 30;
        float fadeSpeed = 0.01f;
        bool goingRight = v.x > 0;

        GameEffect fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_BLUE_INDUSTRY, crntPos.x, crntPos.y + MathFlash.random() * 10 - 10);
        fx.physicComponent = PhysicComponent.addToActor(fx);
        fx.renderComponent.animView.gotoAndStop(1);
        fx.renderComponent.animView.sendToBack();
        fx.px += (MathFlash.random() * 30 + 10) * (goingRight ? -1 : 1);

        fx.physicComponent.vx = force * 0.5f;
        fx.physicComponent.vy = (MathFlash.random() * -8 - 8) * MathFlash.abs(force) * 0.5f;
        fx.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
        fx.physicComponent.vy += MathFlash.random() * force - force * 0.5f;
        fx.physicComponent.gravY = 0.25f;

        float scale = MathFlash.random() * 0.25f + 0.5f;
        EffectScaleBackTo1 scaleEffect = EffectScaleBackTo1.addToActor(fx, scale, scale);
        scaleEffect.ease = 0.05f;
        scaleEffect.scaleGotoX = 0;
        scaleEffect.scaleGotoY = 0;
        scaleEffect.destroyActorOnEnd = true;

        LogicFadeInAlphaToDestroy fade = LogicFadeInAlphaToDestroy.addToActor(fx);
        fade.wait = waitBeforeFade;
        fade.alphaFadeSpeed = fadeSpeed;
        return fx;
    }

    bool isMovingFastEnough() {
        // Only horizontal speed counts, and the bound is strict, so v.x of exactly ±3 is not fast
        // enough.
        if (v.x < -3) return true;
        if (v.x > 3) return true;
        return false;
    }
}
