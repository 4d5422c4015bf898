/// <summary>
/// Spawns an animated lava platform that stays synced to the timeline while the warning is active.
/// When the warning ends, it starts its animation, its spike particles and a water wave. On frame
/// 180 it bursts into a ring of red bullets with a flash, and it destroys itself when the animation
/// ends.
/// </summary>
public class LavaPlatformAnimated : Spawn {

    public float wait = 60f;
    private LavaPlatformParticle logicParticle;
    private LogicSyncRenderWithTimeline logicRenderBasedOnWarning;
    private FxSubstepWater fxWater;
    public LavaPlatformAnimated() : base() {

        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_BOSS_VOLCAN_LAVA_PLATFORM_ANIMATED_ANIM);
        renderComponent.animView.sendToBack();
        renderComponent.animView.addCallbackOnFrame(new Callback(explode), 180);
        renderComponent.animView.addEndCallback(new Callback(destroy));
        // The render sync stays active until the warning completes and is disabled there, so the
        // animation can then play freely.
        logicRenderBasedOnWarning = LogicSyncRenderWithTimeline.addToActor(this, 120, 155, 156);
        logicParticle = new LavaPlatformParticle(this);
        // The particle component is created here but added to the actor only when the warning
        // completes, so no spikes are thrown during the warning.
        logicParticle.lavaPlatformMc.visible = true;
    }

    public override void start() {
        base.start();
        // The water effect is looked up at start and can be missing, which is why animWave checks
        // it for null.
        fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxSubstepWater)) as FxSubstepWater;
    }

    public override void setRandomPos() {

    }

    /// <summary>
    /// The burst hides the platform clip, adds a white flash at half strength, and shoots 15
    /// RedAmmo evenly around the platform at speed 15. A 1.5-scale effect then plays at its
    /// position.
    /// </summary>
    private void explode() {
        logicParticle.lavaPlatformMc.visible = false;
        EffectFlashColor effectFlashColor = EffectFlashColor.create(0xFFFFFF, 10);
        effectFlashColor.prct = 0.5f;
        WeaponCircleComponent wc = WeaponCircleComponent.addWeaponCircleToActor(this);

        wc.ammoNum = 15;
        wc.rotOffset = 0;
        wc.circleVelocity = 15;
        wc.ammoClass = typeof(RedAmmo);

        wc.shoot(0, 0);
        GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM, px, py);
        fx.renderComponent.animView.setScale(1.5f);

    }

    public override void onWarningTimeComplete() {
        base.onWarningTimeComplete();
        addComponent(logicParticle);

        // The wave is delayed by 5 ticks after the warning ends.
        CallbackWaitEffect.addWaitCallFctToActor(this, animWave, 5);
        logicRenderBasedOnWarning.enabled = false;
        renderComponent.animView.play();
    }

    private void animWave() {
        if (fxWater == null) return;
        fxWater.fakeWaveMedium(px, 1);
    }

 

    public new static LavaPlatformAnimated create() {
        LavaPlatformAnimated bh = new LavaPlatformAnimated();
        return bh;
    }
}
