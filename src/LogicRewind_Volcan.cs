/*
 * Plays a rewind effect that slides a set of platform rows up, then removes itself. addToActor
 * fills the fields, adds the component and clears hero following on the rows. start creates the
 * speed-line effect and two shake effects, and update fades the speed line in over about ten
 * frames before moving to phase 1. In phase 1, rows are lifted by an accelerating step until
 * rewindDistance is covered and at least two seconds have passed. finishAnim then removes the
 * effects, plays the end effect and a camera shake, runs the callback and removes the component.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicRewind_Volcan : ActorComponent {

	public int phase;
	public Callback callbackOnEnd;

	public UIEffect speedLine;
	public EffectShakeConstant shake;
	public EffectShakeConstant shakeLine;

	private float totalMove;
	private float speed;
	public List<PlatformPath_Row> rowsToMove;
	public float rewindDistance;
	private float maxDelay;
	private LogicMapVolcan_Part2_old logicMap;

    public LogicRewind_Volcan (LogicMapVolcan_Part2_old i_LogicMap) {
		this.maxDelay = 2f;
		this.logicMap = i_LogicMap;
	}

    public override void start() {
		base.start();
		rewind();
	}

	private void finishAnim() {
		if (destroyed) 
			return ;
		this.shake.destroyAndRemoveFromActor();
		this.shakeLine.destroyAndRemoveFromActor();
		this.speedLine.destroy();
		UIEffect effectEnd = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0, 0);
		effectEnd.renderComponent.animView.fps = 30;
		EffectShake.addToActor(CameraFlash.mainCamera, 50, 50);
		if (callbackOnEnd != null) {
			callbackOnEnd.DoCallback();
		}
		destroyAndRemoveFromActor();
	}

	private void rewind () {
		this.speed = 1;
		this.phase = 0;
		this.speedLine = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_ANIM, 0, 0);
		speedLine.renderComponent.animView.anim.alpha = 0f;
		shake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera, 0, 0);
		shakeLine = EffectShakeConstant.addToActorConstant(speedLine, 0, 0);
    }

    public override void update() {
        base.update();
        if (phase == 0)
        {
            if (!this.speedLine.destroyed)
            {
                if (this.speedLine.renderComponent.animView.anim.alpha < 1)
                {
                    this.speedLine.renderComponent.animView.anim.alpha += 0.1f;
                }
                else
                {
                    this.speedLine.renderComponent.animView.anim.alpha = 1;
                    phase = 1;
                    logicMap.actorMapLogic.cameraLogic.enabled = true;
                    logicMap.logicCamStatic.enabled = true;
                }
            }
        }
        else if (phase == 1)
        {
            if (this.totalMove < this.rewindDistance)
            {
                // Speed grows by 10% every frame, whatever the frame time, starting from 1; after
                // 50 frames it is about 117, about 2 units a step at 60 frames per second, and the
                // last step is clamped so totalMove lands exactly on rewindDistance.
                this.speed *= 1.1f;
                float move = this.speed * Time.deltaTime;
                if (this.totalMove + move >= this.rewindDistance)
                {
                    move = this.rewindDistance - this.totalMove;
                }
                for (int i = 0; this.rowsToMove != null && i < this.rowsToMove.Count; ++i)
                {
                    this.rowsToMove[i].rowVisual.y -= move;
                }
                this.totalMove += move;
            }
            // The two-second delay counts down only in phase 1, so a rewindDistance of zero or
            // less still waits the full delay before finishing.
            this.maxDelay -= Time.deltaTime;
            if (this.totalMove >= this.rewindDistance && maxDelay <= 0)
            {
                finishAnim();
            }
        }
    }

    public static LogicRewind_Volcan addToActor(Actor actor, LogicMapVolcan_Part2_old i_LogicMap, Callback c, List<PlatformPath_Row> rows, float i_RewindDistance) {
		LogicRewind_Volcan component = new LogicRewind_Volcan(i_LogicMap);
		component.callbackOnEnd = c;
		component.rowsToMove = rows;
		component.rewindDistance = i_RewindDistance;
		actor.addComponent(component);
		if (rows != null) {
			// Cleared at once; otherwise RefreshPosition would keep snapping the hero onto a
			// followed node while the rows move.
			for (int i = 0; i < component.rowsToMove.Count; ++i) {
				component.rowsToMove[i].HeroStopFollowNode();
			}
		}
		return component;
	}

}
