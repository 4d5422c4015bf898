/*
 * Shows the intro animation that opens the cavern's first link. refresh puts the animation on
 * frame 59 and enables linkToActivate once CAVERN_1 is completed or was the last song entered;
 * otherwise it uses frame 1 and disables the link. In the first case CheckInitialAnimation starts
 * camera breathing and the ambience and turns fade-out off. Otherwise it plays the animation to
 * its second-last frame with the camera following camFollowMc, and LinkActivated then enables the
 * link and restores the normal camera.
 */
using System;
using UnityEngine;

public class LogicMapCavernIntroBossNode : ActorComponent
{
	private LogicGotoFrame logicFrame;
	private LogicMapCavern logicMapCavern;
	private MetaMapLink linkToActivate;
	private LogicCamFollowMovieClip logicCam;
	public LogicMapCavernIntroBossNode(MovieClip i_Anim, LogicMapCavern i_LogicMapCavern, MetaMapLink i_Link) : base()
	{
		this.logicMapCavern = i_LogicMapCavern;
		this.logicFrame = new LogicGotoFrame(1, i_Anim);
		this.logicMapCavern.actor.addComponent(this.logicFrame);
		this.linkToActivate = i_Link;
		this.refresh();
	}
	public override void refresh()
	{
		base.refresh();
		MetaMapNode nodeOfSong = this.logicMapCavern.metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.CAVERN_1);
		if (nodeOfSong.metaSongProgress.isCompleted() || nodeOfSong.metaSongProgress.isLastEntered())
		{
			this.logicFrame.frame = 59;
			this.linkToActivate.isEnabled = true;
		}
		else
		{
			this.logicFrame.frame = 1;
			this.linkToActivate.isEnabled = false;
		}
		// Applies whichever frame was just chosen to the clip straight away.
		this.logicFrame.quickGoto();
	}
	public void CheckInitialAnimation()
	{
		if (this.hasToStartIntroAnim())
		{
			// The follow component is kept so LinkActivated can disable it again, and the static
			// camera is switched off while it runs.
			this.logicCam = (this.logicMapCavern.actor.addComponent(new LogicCamFollowMovieClip(this.camFollowMc)) as LogicCamFollowMovieClip);
			// Stops one frame before the end: a 120-frame clip plays up to frame 119.
			this.logicFrame.frame = this.logicFrame.visualMc.totalFrames - 1;
			this.logicFrame.callbackOnReach = new Callback(this.LinkActivated);
			this.logicMapCavern.logicCamStatic.enabled = false;
		}
		else
		{
			this.logicMapCavern.logicCamBreath.startBreath();
			this.logicMapCavern.logicMusic.logicMusicAmbience.fadeIn();
			this.logicMapCavern.logicFadeOut.enabled = false;
		}
	}
	private bool hasToStartIntroAnim()
	{
		MetaMapNode nodeOfSong = this.logicMapCavern.metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.CAVERN_1);
		return !nodeOfSong.metaSongProgress.isCompleted() && !nodeOfSong.metaSongProgress.isLastEntered();
	}
	private void LinkActivated()
	{
		this.linkToActivate.isEnabled = true;
		this.logicCam.enabled = false;
		this.logicMapCavern.logicCamStatic.enabled = true;
		this.logicMapCavern.logicCamBreath.startBreath();
		this.logicMapCavern.logicFadeOut.enabled = true;
        // Fixed settings applied once the intro ends: hero speed 4 and a camera follow limit of
        // 3000 on y.
        this.logicMapCavern.actorMapLogic.controlFromMap.speedNormal = 4f;
		this.logicMapCavern.actorMapLogic.cameraLogic.follow.maxY = 3000f;
	}
	public MovieClip camFollowMc
	{
		get
		{
			return (MovieClip)this.logicFrame.visualMc.getChildByName("camFollowMc");
		}
	}
}
