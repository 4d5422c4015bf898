/*
 * Plays a set of frame animations quickly back to one frame, with speed-line and shake effects.
 * start freezes each LogicGotoFrame on its current frame, adds a transparent speed-line overlay
 * and two zero-strength constant shakes. In phase 0 the overlay fades in and the music slows. Then
 * the animations are aimed at frameToGo and the camera logic is enabled. In phase 1 the animation
 * speed rises over time until an enabled animation reaches the target, and finishAnim then snaps
 * all of them, removes the effects, plays an end effect and calls callbackOnEnd. Use addToActor,
 * so the list and target are set before start runs.
 */
using System.Collections.Generic;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicRewindMap : ActorComponent
{
    public int phase;       // 0 Flash to speeeed / 1 Played / 2 Flash to normal speed
    public Callback callbackOnEnd;
    public UIEffect speedLine;
    public EffectShakeConstant shake;
    public EffectShakeConstant shakeLine;
    private List<LogicGotoFrame> logicGotoFrame;
    /// <summary>
    /// The frame that every animation in logicGotoFrame is rewound to.
    /// </summary>
    private int frameToGo;
	/// <summary>
	/// Grows by 4 per second of delta time in phase 1 and is floored into spd; after 0.5 s it is 3,
	/// so spd is 3.
	/// </summary>
	private float speed ;
    private LogicMap logicMap;
    public JukeboxDynamicMusicComponent music;

	public LogicRewindMap(LogicMap i_LogicMap , JukeboxDynamicMusicComponent pMusic)
	{
		logicMap = i_LogicMap;
        music = pMusic;
    }

    public override void start()
    {
        base.start();
        // Reads logicGotoFrame at once, so the list must already be assigned, which addToActor
        // does before adding the component.
        rewind();
    }

    private void finishAnim()
    {
        // Skips the teardown when the component is already destroyed, so effects are not removed
        // twice.
        if (destroyed) return;
        shake.destroyAndRemoveFromActor();
        shakeLine.destroyAndRemoveFromActor();
        music.sfxViewDynamic.playbackSpeed = 1;
        speedLine.destroy();


        // Jumps every animation straight to the target and restores normal speed, including
        // animations that had not yet arrived.
        for (int a = 0; a < logicGotoFrame.Count; a++)
        {
            logicGotoFrame[a].frame = frameToGo;
            logicGotoFrame[a].quickGoto();
            logicGotoFrame[a].spd = 1;
        }

        UIEffect fx = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0, 0);
        fx.renderComponent.animView.fps = 30;

        EffectShake.addToActor(CameraFlash.mainCamera, 50, 50);
        if (callbackOnEnd != null) callbackOnEnd.DoCallback();
        destroyAndRemoveFromActor();
    }

    private void rewind()
    {
        for (int i = 0; i < logicGotoFrame.Count; i++)
        {
            // Targeting the current frame with speed 0 holds each animation still while the
            // overlay fades in.
            logicGotoFrame[i].frame = logicGotoFrame[i].visualMc.currentFrame;
            logicGotoFrame[i].spd = 0;
        }
        speed = 1;
        phase = 0;

        speedLine = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_ANIM, 0, 0);
        // Starts transparent so phase 0 can fade it in; both shakes are created with zero
        // strength.
        speedLine.renderComponent.animView.anim.alpha = 0;
        shake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera, 0, 0);
        shakeLine = EffectShakeConstant.addToActorConstant(speedLine, 0, 0);
    }

    public override void update()
    {
        base.update();
        if (phase == 0)
        {
            if (!speedLine.destroyed)
            {

                if (speedLine.renderComponent.animView.anim.alpha < 1)
                {

                    // Adds 0.1 per tick, so starting from 0 the overlay is opaque after about ten
                    // ticks.
                    speedLine.renderComponent.animView.anim.alpha += 0.1f;
                }
                else
                {
                    speedLine.renderComponent.animView.anim.alpha = 1;
                    phase = 1;
                    for (int a = 0; a < logicGotoFrame.Count; a++)
                    {
                        // The target is set only after the fade, and spd stays 0 until phase 1
                        // assigns it, so the motion starts in phase 1.
                        logicGotoFrame[a].frame = frameToGo;
                    }
                    logicMap.actorMapLogic.cameraLogic.enabled = true;
                    logicMap.logicCamStatic.enabled = true;
                }
            }

            if (music.sfxViewDynamic.playbackSpeed > 0)
            {
                // Slows the music by 0.01 per tick during the fade, never below 0.
                music.sfxViewDynamic.playbackSpeed -= 0.01f;
            }
        }
        else if (phase == 1)
        {
            if (music.sfxViewDynamic.playbackSpeed > -10)
            {
                // Keeps lowering the playback speed by 0.03 per tick until it passes -10.
                music.sfxViewDynamic.playbackSpeed -= 0.03f;
            }

            bool finish = true;
            for (int a = 0; a < logicGotoFrame.Count; a++)
            {
                if(logicGotoFrame[a].enabled)
                {
                    logicGotoFrame[a].spd = Mathf.FloorToInt(speed);
                    // The first enabled animation at or past the target ends the whole rewind;
                    // finishAnim removes this component, so the loop stops here.
                    if (logicGotoFrame[a].visualMc.currentFrame <= frameToGo)
                    {
                        finishAnim();
                        break;
                    }
                }
                else
                {
                    // A disabled animation leaves finish false, which holds the speed where it is
                    // on that tick.
                    finish = false;
                }
            }
            if(finish)
            {
                speed += Time.deltaTime*4;
            }
           
        }
        else if (phase == 2)
        {
            if (music.sfxViewDynamic.playbackSpeed < 1)
            {
                music.sfxViewDynamic.playbackSpeed += 0.5f;
            }
        }
    }

    public static LogicRewindMap addToActor(LogicMap i_LogicMap, Actor actor, Callback c, List<LogicGotoFrame> l, int i_GotoFrame, JukeboxDynamicMusicComponent pMusic)
    {
        // The fields are set before addComponent, so they are in place when start calls rewind.
        LogicRewindMap logicRewindMap = new LogicRewindMap(i_LogicMap,pMusic);
        logicRewindMap.callbackOnEnd = c;
        logicRewindMap.logicGotoFrame = l;
        logicRewindMap.frameToGo = i_GotoFrame;

        actor.addComponent(logicRewindMap);
        return logicRewindMap;
    }

}
