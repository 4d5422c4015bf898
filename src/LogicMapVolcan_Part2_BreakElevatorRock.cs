using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

/// <summary>
/// Blocks the link until the part 2 song is completed. When it is newly completed, it plays the
/// rock-break animation up to frame 154 with the camera on a scripted path.
/// </summary>
public class LogicMapVolcan_Part2_BreakElevatorRock : LogicCompleteNode
{
	private LogicMapVolcan_Part2 logicMap;

	private LogicGotoFrame anim_BreakElevatorRock;

	private MetaMapLink linkToActivate;

	private LogicCamFollowMovieClip logicCam;

	public MovieClip camFollowMc => (MovieClip)anim_BreakElevatorRock.visualMc.getChildByName("camFollowMc");

	public LogicMapVolcan_Part2_BreakElevatorRock(LogicMapVolcan_Part2 i_LogicMap, MovieClip animBreakElevatorRock, MetaMapLink i_LinkToActivate)
	{
		logicMap = i_LogicMap;
		anim_BreakElevatorRock = new LogicGotoFrame(1, animBreakElevatorRock);
		anim_BreakElevatorRock.invisibleOnFirstFrame = true;
		logicMap.actor.addComponent(anim_BreakElevatorRock);
		linkToActivate = i_LinkToActivate;
		// Disabled at build time; the path past the rock opens in BreakRock, or in refresh when the
		// song was completed on an earlier visit.
		linkToActivate.isEnabled = false;
		logicCam = logicMap.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
		logicCam.enabled = false;
	}

	/// <summary>
	/// On a visit after the part 2 song was completed, the rock is already broken, so the link
	/// opens at once.
	/// </summary>
	public override void refresh()
	{
		base.refresh();
		if (MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_1).isCompletedButNotNew())
		{
			linkToActivate.isEnabled = true;
		}
	}

	public override void checkNewlyComplete()
	{
		base.checkNewlyComplete();
		MetaSongProgress songProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_1);
		// This only fires on the check right after completion. Later visits open the link in
		// refresh.
		if (songProgress.isNewlyCompleted())
		{
			anim_BreakElevatorRock.invisibleOnFirstFrame = false;
			anim_BreakElevatorRock.frame = 154;
			anim_BreakElevatorRock.callbackOnReach = new Callback(BreakRock);
			// The break sound fires at frame 108, ahead of the break at frame 154.
			LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_ELEVATOR_BREAK), 108, anim_BreakElevatorRock.visualMc);
			logicCam.enabled = true;
			logicCam.visual = camFollowMc;
			logicMap.logicNavigateInMap.enabled = false;
			// All other camera drivers are turned off so logicCam alone moves the view. They come
			// back once the elevator fall that BreakRock starts has ended (ElevatorFall.AfterFall).
			logicMap.logicCamStatic.enabled = false;
			logicMap.actorMapLogic.cameraLogic.enabled = false;
			logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
			JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
		}
	}

	private void BreakRock()
	{
		// The flash color is uint.MaxValue, so every channel is at full.
		EffectFlashColor.create(uint.MaxValue, 15);
		logicMap.elevatorFall.Fall();
		linkToActivate.isEnabled = true;
		// Jumps the target to the last frame so the rest of the clip plays out after the break.
		anim_BreakElevatorRock.frame = anim_BreakElevatorRock.visualMc.totalFrames;
		logicCam.enabled = false;
	}
}
