/*
 * Boss warning banner for challenge levels. It holds on frame 1 for 1500 ms, then stops the
 * challenge music loop and plays the animation with a sound, a camera shake and a speed line
 * effect. After the animation's estimated length it destroys itself and calls the callback.
 * Reaching frame 40 shakes the banner and plays two sounds.
 */
using Assets.Plugins.Eldemex;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

class UI_ChallengeBossWarning : UIBase {

    private ActorChallengeLevelLogic actorChallengeLogic;
    private Callback callbackOnDestroy;

    public UI_ChallengeBossWarning(ActorChallengeLevelLogic pActorChallengeLogic, Callback pCallback) : base(ModelFlashAnimationEnum.UI_CHALLENGEBOSSWARNING) {
        actorChallengeLogic = pActorChallengeLogic;
        callbackOnDestroy = pCallback;

        renderComponent.animView.gotoAndStop(1);
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(shake), 40, visual);
        CallbackTimerEffect.addWaitCallFctToActor(this, startAnim, 1500);
    }

    public override void start() {
        base.start();
    }

    private void startAnim() {
        // Treats 60 frames as one second with integer division, which truncates before scaling:
        // 150 frames give 2, so 2000 ms rather than 2500.
        int animTime = visual.totalFrames / 60 * 1000;
        CallbackTimerEffect.addWaitCallFctToActor(this, onEnd, animTime);
        actorChallengeLogic.logicChallengeMusicLoop.stopInstant();
        renderComponent.animView.play();
        JukeBox.playSound(ModelSoundEnum.SFX_CHALLENGE_BOSS_GLITCH);

        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50);
        UIEffect fx = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0, 0);
        (fx.renderComponent.animView).fps = 30;
    }

    private void shake() {
        EffectShake.addToActor(this, 50, 50);
        
        JukeBox.playSound(ModelSoundEnum.SFX_UI_CHALLENGE_BOSS_BATTLE);
        JukeBox.playSound(ModelSoundEnum.SFX_CHALLENGE_BOSS_PUNCH);
    }

    private void onEnd() {
        // The banner is destroyed before the callback runs.
        destroy();
        if (callbackOnDestroy != null)
            callbackOnDestroy.call();
    }
}
