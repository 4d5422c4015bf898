/*
 * Plays the elevator ride up the volcano when the map opens after the elevator sequence. The
 * constructor starts it only when the part 2 song is completed and one of the two elevator
 * checkpoints was last entered. ElevatorGoUp runs the clip to its last frame, hides the hero,
 * hands the camera to a child clip, and schedules shakes, a lava burst and sounds at fixed frames.
 * While goingUp is set, update keeps navigation off and pins the lava surface to a child clip.
 * endAnim restores the camera drivers, and ShowHero puts the hero on the first nodePart2 node.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapVolcan_Part2_ElevatorTopVolcan : ActorComponent
{
	/// <summary>
	/// When set, ElevatorGoUp jumps playback to frame 700, skipping the earlier part of the ride.
	/// </summary>
	public static bool DEBUG_FAST_INTRO;

	private LogicMapVolcan_Part2 logicMap;

	private LogicGotoFrame anim_ElevatorTopVolcan;

	/// <summary>
	/// True from ElevatorGoUp until endAnim; update reads it each frame.
	/// </summary>
	private bool goingUp;

	private LogicCamFollowMovieClip logicCam;

	public MovieClip lavaFollow => (MovieClip)anim_ElevatorTopVolcan.visualMc.getChildByName("lavaFollow");

	public MovieClip camFollowMc => (MovieClip)anim_ElevatorTopVolcan.visualMc.getChildByName("camFollowMc");

	public LogicMapVolcan_Part2_ElevatorTopVolcan(LogicMapVolcan_Part2 i_LogicMap, MovieClip animElevatorTopVolcan)
	{
		logicMap = i_LogicMap;
		anim_ElevatorTopVolcan = new LogicGotoFrame(1, animElevatorTopVolcan);
		anim_ElevatorTopVolcan.invisibleOnFirstFrame = true;
		anim_ElevatorTopVolcan.invisibleOnLastFrame = true;
		logicMap.actor.addComponent(anim_ElevatorTopVolcan);
		goingUp = false;
		logicCam = logicMap.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
		logicCam.enabled = false;
		MetaSongProgress part2SongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_1);
		MetaSongProgress elevatorOutSongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_ELEVATOR_OUT);
		MetaSongProgress elevatorSongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_ELEVATOR);
		// Either elevator checkpoint counts as arriving from the elevator.
		bool comesFromElevator = elevatorOutSongProgress.isLastEntered() || elevatorSongProgress.isLastEntered();
		bool part2Completed = part2SongProgress.isCompleted();
		if (part2Completed && comesFromElevator)
		{
			ElevatorGoUp();
		}
	}

	public void ElevatorGoUp()
	{
		goingUp = true;
		// Plays through to the last frame, where invisibleOnLastFrame hides the clip; reaching it
		// runs endAnim.
		anim_ElevatorTopVolcan.frame = anim_ElevatorTopVolcan.visualMc.totalFrames;
		// Shakes come at frames 714, 925, 930 and 940, the lava burst at 917, and the sounds at
		// 625, 822, 883 and 899.
		LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(Shakecam), 714, anim_ElevatorTopVolcan.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(Shakecam), 925, anim_ElevatorTopVolcan.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(Shakecam), 930, anim_ElevatorTopVolcan.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(Shakecam), 940, anim_ElevatorTopVolcan.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(bumpWater), 917, anim_ElevatorTopVolcan.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_ELEVATOR_HIT_CEILING), 625, anim_ElevatorTopVolcan.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_2), 822, anim_ElevatorTopVolcan.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_LAND_ON_ELEVATOR), 883, anim_ElevatorTopVolcan.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_ELEVATOR_FALL_LAVA), 899, anim_ElevatorTopVolcan.visualMc);
		anim_ElevatorTopVolcan.callbackOnReach = new Callback(endAnim);
		logicMap.actorMapLogic.heroCursor.heroRenderer.Show(visible: false);
		logicMap.logicNavigateInMap.enabled = false;
		logicCam.enabled = true;
		logicMap.logicCamStatic.enabled = false;
		logicMap.actorMapLogic.cameraLogic.enabled = false;
		logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
		logicCam.visual = camFollowMc;
		if (DEBUG_FAST_INTRO)
		{
			anim_ElevatorTopVolcan.visualMc.gotoAndPlay(700);
		}
		// The trail clip is hidden for the ride and shown again in ShowHero.
		logicMap.anim_PlantEatTrail.visible = false;
	}

	/// <summary>
	/// The map's camera drivers come back first; ShowHero then gives back navigation and places the
	/// hero.
	/// </summary>
	private void endAnim()
	{
		goingUp = false;
		logicMap.logicCamStatic.enabled = true;
		logicMap.actorMapLogic.cameraLogic.enabled = true;
		logicMap.actorMapLogic.cameraLogic.follow.enabled = true;
		logicCam.enabled = false;
		ShowHero();
	}

	private void ShowHero()
	{
		logicMap.logicNavigateInMap.enabled = true;
		logicMap.actorMapLogic.heroCursor.heroRenderer.Show(visible: true);
		logicMap.placeHeroAndCamOnNode(logicMap.nodePart2.getFirst());
		// Keeps the clip at its last frame, so it stays in its hidden end state.
		anim_ElevatorTopVolcan.frame = anim_ElevatorTopVolcan.visualMc.totalFrames;
		logicMap.anim_PlantEatTrail.visible = true;
	}

	private void Shakecam()
	{
		EffectShake.addToActor(CameraFlash.mainCamera, 50f, 50f);
	}

	public void bumpWater()
	{
		// The burst point is the child's offset plus the clip position, 100 lower. With the clip
		// at (1000, 500) and the child at (50, 20), the wave is at x 1050 and the first burst at
		// (1050, 620). Side bursts follow at (900, 670) after a wait of 10 and at (1200, 670)
		// after 12.
		float lavaX = anim_ElevatorTopVolcan.visualMc.x + lavaFollow.x;
		float lavaY = anim_ElevatorTopVolcan.visualMc.y + lavaFollow.y + 100f;
		logicMap.fxWater.fakeWaveMedium(lavaX, 2f);
		createLavaBump(lavaX, lavaY);
		CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback<float, float>(createLavaBump, lavaX - 150f, lavaY + 50f), 10f);
		CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback<float, float>(createLavaBump, lavaX + 150f, lavaY + 50f), 12f);
	}

	private void createLavaBump(float x, float y)
	{
		LogicMapVolcan_Part2_PlantFallInLava.splashBig(1f, x, y);
		// Bursts go into the background layer at 1.5 scale, playing at 60 fps.
		GameEffectPlayOnce gameEffectPlayOnce = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.FX_VOLCANO_BIG_SPLASH_BOAT_LAND_ANIM, x, y);
		gameEffectPlayOnce.renderComponent.animView.setScale(1.5f);
		gameEffectPlayOnce.renderComponent.animView.fps = 60f;
	}

	public override void update()
	{
		base.update();
		if (goingUp)
		{
			// Navigation is switched off again every update, so it stays off for the whole ride.
			logicMap.logicNavigateInMap.enabled = false;
			Point point = new Point(lavaFollow.x, lavaFollow.y);
			// The child's position goes through GetDepthPos with depth 1, and the result's y
			// becomes the lava surface.
			point = lavaFollow.GetDepthPos(point, 1);
			logicMap.fxWater.py = point.y;
		}
	}
}
