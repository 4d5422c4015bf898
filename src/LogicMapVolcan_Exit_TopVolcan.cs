/*
 * Plays the volcano-top ending once this completion node is newly completed: it switches to happy
 * music, waits, then runs the volcano-top animation synced to that music while the camera follows
 * a marker clip inside it. At frame 1685 it hands over to the player fall and the volcano burst.
 * Until then the animation sits disabled on frame 1 and the follow camera is off.
 */
using UnityEngine;
using System;

public class LogicMapVolcan_Exit_TopVolcan : LogicCompleteNode
{
	private LogicMapVolcan_Exit logicMapVolcan_Exit;

	public LogicGotoFrameSyncWithMusic logicFrame_VolcanTop;

	private LogicCamFollowMovieClip logicCam;

	public LogicMapVolcan_Exit_TopVolcan(LogicMapVolcan_Exit i_LogicMapVolcan_Exit, MovieClip i_VolcanTop)
	{
		this.logicMapVolcan_Exit = i_LogicMapVolcan_Exit;
		this.logicFrame_VolcanTop = new LogicGotoFrameSyncWithMusic(i_VolcanTop, null);
		this.logicFrame_VolcanTop.enabled = false;
		((DisplayObject)this.logicFrame_VolcanTop.visual).gotoAndStop(1);
		this.logicMapVolcan_Exit.actor.addComponent(this.logicFrame_VolcanTop);
		// camFollowMc reads logicFrame_VolcanTop, so that field must already be assigned at this
		// point.
		this.logicCam = (this.logicMapVolcan_Exit.actor.addComponent(new LogicCamFollowMovieClip(this.camFollowMc)) as LogicCamFollowMovieClip);
		this.logicCam.enabled = false;
	}

	public override void checkNewlyComplete()
	{
		base.checkNewlyComplete();
		this.logicMapVolcan_Exit.logicMusic.setHappyMusic(new Callback(this.waitToStartAnim));
	}

	private void waitToStartAnim()
	{
		CallbackWaitEffect.addWaitCallFctToActor(this.logicMapVolcan_Exit.actor, this.startAnim, 15f);
	}

	/// <summary>
	/// Targets the last frame and plays from frame 2 in time with the happy music, while the static
	/// and map cameras are turned off and the hero is hidden so the marker drives the view.
	/// </summary>
	private void startAnim()
	{
		this.logicFrame_VolcanTop.music = this.logicMapVolcan_Exit.logicMusic.logicMusicHappy.musicComponent.sfxViewDynamic;
		this.logicFrame_VolcanTop.frame = this.logicFrame_VolcanTop.visual.totalFrames;
		this.logicFrame_VolcanTop.startAnim();
		this.logicFrame_VolcanTop.enabled = true;
		((DisplayObject)this.logicFrame_VolcanTop.visual).gotoAndPlay(2);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMapVolcan_Exit.actor, new Callback(this.playerJump), 1685, this.logicFrame_VolcanTop.visual);
		this.logicCam.enabled = true;
		this.logicMapVolcan_Exit.logicCamStatic.enabled = false;
		this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.enabled = false;
		this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.follow.enabled = false;
		this.logicMapVolcan_Exit.actorMapLogic.heroCursor.heroRenderer.Show(false);
		if (LogicMapVolcan_Exit.DEBUG_FAST)
		{
			this.logicMapVolcan_Exit.logicMusic.logicMusicHappy.pushMusicByFrame(1600);
		}
	}

	private void playerJump()
	{
		this.logicCam.enabled = false;
		this.logicMapVolcan_Exit.playerFall.PlayerFall();
		this.logicMapVolcan_Exit.onVolcanoBurst();
	}

	public MovieClip camFollowMc
	{
		get
		{
			return (MovieClip)this.logicFrame_VolcanTop.visual.getChildByName("camFollowMc");
		}
	}
}
