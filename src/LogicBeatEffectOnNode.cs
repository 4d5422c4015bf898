/*
 * Beat feedback for an FxNodeOpening at three strengths. Each strength schedules effects on the
 * node clip's children circle1 to circle5, staggered by 2 × i and with a force that falls with i.
 * It then shakes the node and applies UI effects to the map's hero cursor. All effects are
 * attached to the node actor, except the rotate shake, which goes on the cursor.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBeatEffectOnNode {
    FxNodeOpening fxNodeOpening;
    LogicMap logicMap;
    /// <summary>
    /// The number of circle children looked up by name.
    /// </summary>
    static int MAX_CIRCLE = 5;

    public LogicBeatEffectOnNode(FxNodeOpening fxNodeOpening) {
        this.fxNodeOpening = fxNodeOpening;
        // FxNodeOpening sets its logicMap before constructing this object, so the reference read
        // here is already assigned.
        this.logicMap = fxNodeOpening.logicMap;
    }

    internal void onBeatSmall() {
        for (int i = 1; i <= MAX_CIRCLE; i++) {
            // Force runs from 0.8 for circle1 down to 0 for circle5, and the delays run from 2 to
            // 10.
            float prct = (float)(MAX_CIRCLE - i) / MAX_CIRCLE;
            var circleMc = getCircle(i);
            // A circle that is missing is skipped, while the others still animate.
            if (circleMc == null) continue;
            CallbackWaitEffect.addWaitCallbackToActor(fxNodeOpening, new Callback<DisplayObject, float>(animBeatOnCircleSmall, circleMc, prct), i * 2);
        }
        // The small beat shakes the node harder (15) than the medium beat (5).
        EffectShake.addToActor(fxNodeOpening, 15, 15);
        EffectShakeRotateUI.addToActor(logicMap.actorMapLogic.heroCursor, logicMap.actorMapLogic.heroCursor.renderComponent.animView.anim, 45);
    }

    public void onBeatMedium() {
        for (int i = 1; i <= MAX_CIRCLE; i++) {
            float prct = (float)(MAX_CIRCLE - i) / MAX_CIRCLE;
            var circleMc = getCircle(i);
            if (circleMc == null) continue;
            CallbackWaitEffect.addWaitCallbackToActor(fxNodeOpening, new Callback<DisplayObject, float>(animBeatOnCircleMedium, circleMc, prct), i * 2);
        }
        EffectShake.addToActor(fxNodeOpening, 5, 5);
        var shakeRotateUI = EffectShakeRotateUI.addToActor(logicMap.actorMapLogic.heroCursor, logicMap.actorMapLogic.heroCursor.renderComponent.animView.anim, 45);
        shakeRotateUI.speedFadeRot = 0.5f;
        // The cursor is scaled to 1.25 and eases back, with a white fade at half strength.
        var scaleBack = EffectScaleBackTo1.addToActorWithSpecificMc(fxNodeOpening, logicMap.actorMapLogic.heroCursor.renderComponent.animView.anim, 1.25f, 1.25f);
        scaleBack.ease = 0.5f;
        var fadeOut = EffectFadeOut.addToActorWithSpecificMc(fxNodeOpening, logicMap.actorMapLogic.heroCursor.renderComponent.animView.anim, 60, 0xffffff);
        fadeOut.prct = 0.5f;
    }

    public void onBeatBig() {
        for (int i = 1; i <= MAX_CIRCLE; i++) {
            float prct = (float)(MAX_CIRCLE - i) / MAX_CIRCLE;
            var circleMc = getCircle(i);
            if (circleMc == null) continue;
            CallbackWaitEffect.addWaitCallbackToActor(fxNodeOpening, new Callback<DisplayObject, float>(animBeatOnCircleBig, circleMc, prct), i * 2);
        }
        EffectShake.addToActor(fxNodeOpening, 10, 10);

        var shakeRotateUI = EffectShakeRotateUI.addToActor(logicMap.actorMapLogic.heroCursor, logicMap.actorMapLogic.heroCursor.renderComponent.animView.anim, 45);
        shakeRotateUI.speedFadeRot = 0.5f;
        // Kicks the cursor 20 upward on y, with different ease rates on x and y.
        var kickBackUI = EffectKickBackUI.addToActor(logicMap.actorMapLogic.heroCursor, logicMap.actorMapLogic.heroCursor.renderComponent.animView.anim, 0, -20);
        kickBackUI.kickbackEase.x = 0.5f;
        kickBackUI.kickbackEase.y = 0.92f;

        var scaleBack = EffectScaleBackTo1.addToActorWithSpecificMc(fxNodeOpening, logicMap.actorMapLogic.heroCursor.renderComponent.animView.anim, 1.5f, 1.5f);
        scaleBack.ease = 0.2f;
        var fadeOut = EffectFadeOut.addToActorWithSpecificMc(fxNodeOpening, logicMap.actorMapLogic.heroCursor.renderComponent.animView.anim, 60, 0xffffff);
        fadeOut.prct = 1f;

        // The big beat also spawns a ripple at the node's position, sent behind and scaled to
        // 0.75.
        var fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_RIPPLE_SINGLE_ANIM, fxNodeOpening.px, fxNodeOpening.py);
        fx.renderComponent.animView.sendToBack();
        fx.renderComponent.animView.setScale(0.75f);
    }

    private void animBeatOnCircleBig(DisplayObject circleMc, float force) {
        // circle1 is scaled to 2.3 and circle5 to 1.5; the shake for circle1 is (int)(15 + 2.4) =
        // 17.
        var scaleBack = EffectScaleBackTo1.addToActorWithSpecificMc(fxNodeOpening, circleMc, 1.5f + force, 1.5f + force);
        scaleBack.ease = 0.1f;
        EffectShakeUI.addToActor(fxNodeOpening, circleMc, 0, (int)(15 + force * 3f));
    }

    private void animBeatOnCircleMedium(DisplayObject circleMc, float force) {
        var scaleBack = EffectScaleBackTo1.addToActorWithSpecificMc(fxNodeOpening, circleMc, 1.1f + force, 1.1f + force);
        scaleBack.ease = 0.2f;
        EffectShakeUI.addToActor(fxNodeOpening, circleMc, 0, (int)(10 + force * 3f));
    }

    private void animBeatOnCircleSmall(DisplayObject circleMc, float force) {
        EffectShakeUI.addToActor(fxNodeOpening, circleMc, 0, (int)(5 + force * 2f));
    }

    /// <summary>
    /// Indices below 1 or above 5 are clamped by recursion. Returns the first child of the named
    /// clip, or null when the child is missing or is not a MovieClip.
    /// </summary>
    public DisplayObject getCircle(int i) {
        if (i < 1) return getCircle(1);
        if (i > MAX_CIRCLE) return getCircle(MAX_CIRCLE);
        MovieClip mc = fxNodeOpening.renderComponent.animView.anim.getChildByName("circle" + i) as MovieClip;
        if (mc == null) return null;
        return mc.getChildAt(0);
    }
}
