/*
 * Plays the helicopter rewind effect as a three-phase state machine driven by update. The speed
 * lines fade in, a short hold ends with callbackOnLineAppeared, and a second hold ends in
 * finishAnim. Meanwhile every supplied speed modifier loops backward and its play speed is lowered
 * each frame; when the effect ends they go back to forward looping at speed 1. Create it through
 * addToActor, which sets the callbacks and the modifier list before start uses them.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;

public class LogicRewind_Helico : ActorComponent {

    public int phase;
    public Callback callbackOnLineAppeared;
    public Callback callbackOnEnd;
    public UIEffect speedLine;
    public EffectShakeConstant shake;
    public EffectShakeConstant shakeLine;
    private System.Collections.Generic.List<LogicMovieClipSpeedModifier> allSpeedModifier;

    private float delay;
    // Use this for initialization
    public override void start() {
        base.start();
        rewind();
    }

    private void finishAnim() {
        // The guard stops cleanup from running again once the component is destroyed; after
        // teardown an end flash plays at 30 fps and the camera is shaken.
        if (destroyed) {
            return;
        }
        shake.destroyAndRemoveFromActor();
        shakeLine.destroyAndRemoveFromActor();
        speedLine.destroy();

        UIEffect uiImpact = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0, 0);
        uiImpact.renderComponent.animView.fps = 30;
        EffectShake.addToActor(CameraFlash.mainCamera, 50, 50);

        // callbackOnEnd runs before the modifiers are switched back to forward play at speed 1.
        if (callbackOnEnd != null) {
            callbackOnEnd.DoCallback();
        }
        for (int i = 0; i < allSpeedModifier.Count; i++) {
            allSpeedModifier[i].SetLoop();
            allSpeedModifier[i].currentPlaySpeed = 1;
        }
        destroyAndRemoveFromActor();
    }

    void rewind() {
        // Both shakes start with zero strength, and the speed line starts transparent so phase 0
        // can fade it in.
        phase = 0;
        speedLine = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_ANIM, 0, 0);
        speedLine.renderComponent.animView.anim.alpha = 0;
        shake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera, 0, 0);
        shakeLine = EffectShakeConstant.addToActorConstant(speedLine, 0, 0);
        delay = .5f;
        for (int i = 0; i < allSpeedModifier.Count; i++) {
            allSpeedModifier[i].SetLoopBack();
        }
    }

    // Update is called once per frame
    public override void update() {
        base.update();
        if (phase == 0) {
            if (!speedLine.destroyed) {
                // Alpha climbs by 0.1 per frame, so from 0 it takes about ten frames; it is then
                // clamped to 1 and phase 1 begins.
                if(speedLine.renderComponent.animView.anim.alpha < 1) {
                    speedLine.renderComponent.animView.anim.alpha += .1f;
                } else {
                    speedLine.renderComponent.animView.anim.alpha = 1;
                    phase = 1;
                }
            }
        } else if (phase == 1) {
            // Phase 1 waits 0.5 s of Time.deltaTime, fires callbackOnLineAppeared and sets a 1 s
            // wait for phase 2.
            delay -= UnityEngine.Time.deltaTime;
            if(delay <= 0) {
                phase = 2;
                if (callbackOnLineAppeared != null) {
                    callbackOnLineAppeared.DoCallback();
                }
                delay = 1;
            }
        } else if (phase == 2) {
            delay -= UnityEngine.Time.deltaTime;
            if (delay <= 0) {
                finishAnim();
            }
        }
        // This runs in every phase: play speed falls by 3 per second, so the 0.5 s hold alone
        // takes 1.5 off. Values keep dropping below zero until finishAnim resets them to 1.
        for (int i = 0; i < allSpeedModifier.Count; i++) {
            allSpeedModifier[i].currentPlaySpeed -= UnityEngine.Time.deltaTime*3;
        }
        
    }

    public static LogicRewind_Helico addToActor(Actor actor, Callback i_callbackOnLineAppeared, Callback i_callbackOnEnd, System.Collections.Generic.List<LogicMovieClipSpeedModifier> i_AllSpeedModifier) {
        // Callbacks and the list are filled before addComponent because start calls rewind, which
        // loops over allSpeedModifier, so the list must not be null.
        LogicRewind_Helico logicSpeedLine = new LogicRewind_Helico();
        logicSpeedLine.callbackOnLineAppeared = i_callbackOnLineAppeared;
        logicSpeedLine.callbackOnEnd = i_callbackOnEnd;
        logicSpeedLine.allSpeedModifier = i_AllSpeedModifier;
        actor.addComponent(logicSpeedLine);
        return logicSpeedLine;
    }

}
