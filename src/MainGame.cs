// The game's root: the display object the start puts on the stage, the scene manager, the always-present dummy actor, and the starts of each mode.
using Assets.Plugins.Eldemex;
using System.Collections.Generic;

public class MainGame : DefaultMainGame
{
	public static MainGame instance;
	/// <summary>
	/// Holds the components that live across scenes and screens (unit tests, lobby joins, waits).
	/// </summary>
	public static Actor dummyActor;
	public static flash.display.Stage stage;
	public static DebugShortcut debugShortcut;
	public static bool m_singlePlayerMode = false;

	public EldemexFlashManager bzkMgr;
	public GameSceneManager gameSceneManager;
	/// <summary>
	/// The rich-presence line last set; no presence service is reached from here.
	/// </summary>
	public string presence = string.Empty;

	public MainGame(EldemexFlashManager pBzkMgr) : base()
	{
		instance = this;
		bzkMgr = pBzkMgr;
		stage = pBzkMgr.eldemexStage.stage;
		gameSceneManager = new GameSceneManager();
		dummyActor = new Actor();
		dummyActor.name = "dummyActor";
		dummyActor.doNotDestroyFlag = true;
	}

	/// <summary>
	/// One frame: the screens and music (base), the scene, the dummy actor's components, then the
	/// input's end of frame (prompt switch, key state), once everything has read the keys. The debug
	/// shortcuts join the dummy actor once the build is a debug one (a promo build can turn debug on
	/// while running).
	/// </summary>
	public override void update()
	{
		if (VersionInfo.isDebug && debugShortcut == null) {
			debugShortcut = new DebugShortcut();
			dummyActor.addComponent(debugShortcut);
		}
		base.update();
		gameSceneManager.update();
		if (!dummyActor.started)
			dummyActor.start();
		dummyActor.update();
		InputManager.update();
	}

	/// <summary>
	/// The button prompts start as the ones of the machine the game runs on.
	/// </summary>
	public void SetControllerTypeByPlatform()
	{
#if UNITY_PS4
		VersionInfo.controllerType = VersionInfo.ControllerType.SONY;
#elif UNITY_SWITCH
		VersionInfo.controllerType = VersionInfo.ControllerType.SWITCH;
#else
		VersionInfo.controllerType = VersionInfo.ControllerType.XBOX;
#endif
	}

	public void SetPresence(TextInstance text)
	{
		presence = text.getText();
	}

	#region STARTS
	/// <summary>
	/// Shipping start: seizure warning, the studio video, then startFromIntro.
	/// </summary>
	public void startRelease()
	{
		UI_SeizureWarning.createToIntro();
	}

	public void StartIntroVideo(Callback onEnd)
	{
		FullScreenVideo.createEldemexVideo(onEnd);
	}

	/// <summary>
	/// After the intro video: the engine splash, then the save notice (when saving) and the title.
	/// </summary>
	public void startFromIntro()
	{
		new UI_UnitySplash();
	}

	/// <summary>
	/// Seizure warning and video, over and over: the video's end comes back here.
	/// </summary>
	public void UnitTestIntro()
	{
		UI_SeizureWarning.UnitTestIntro();
	}

	/// <summary>
	/// Story mode goes on where the progress is: the tutorial level until it is complete, then the
	/// map of the last entered checkpoint (the next one once the paradise boss, the volcano's boss or the first tower
	/// boss is beaten).
	/// </summary>
	public void StartStoryMode()
	{
		MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.STORY;
		MetaStoryProgress story = MetaGameProgress.instance.metaStoryProgress;
		if (!story.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TUTORIAL).isCompleted()) {
			TutorialLevelScene.startStoryMode();
			return;
		}
		new UI_Map(getStoryMap());
	}

	private ModelMap getStoryMap()
	{
		ModelStoryCheckpoint last = MetaGameProgress.instance.metaStoryProgress.lastEnteredSong;
		if (last == null || last.isNull)
			last = ModelStoryCheckpointEnum.TUTORIAL;
		// As at the end of its level (LogicEndLevel.getOutOfGamePlay): nothing on its own map leads on
		// from the paradise boss, the volcano's boss or the first tower boss, the story goes on in the next map.
		if (MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(last).isCompleted()) {
			if (last.isEquals(ModelStoryCheckpointEnum.PARADISE_BOSS)) return ModelMapEnum.MAP_VOLCAN_ENTRY;
			if (last.isEquals(ModelStoryCheckpointEnum.VOLCAN_PART2_2)) return ModelMapEnum.MAP_VOLCAN_EXIT;
			if (last.isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_1)) return ModelMapEnum.MAP_INDUSTRY_PART5;
		}
		return last.map;
	}

	public void showStorySelect()
	{
		new UI_MainMenu_StorySelect();
	}

	public void StartParty()
	{
		ArcadeLevelScene.StartParty();
	}

	public void StartParty(List<ModelStoryCheckpoint> songs)
	{
		ArcadeLevelScene.StartParty(songs);
	}

	public void StartPractice(List<ModelStoryCheckpoint> songs)
	{
		ArcadeLevelScene.StartPractice(songs);
	}

	public void StartChallenge()
	{
		ChallengeLevelScene.startChallenge();
	}
	#endregion

	#region KILL
	/// <summary>
	/// Ends whatever runs: the scene, every screen and the music. The dummy actor keeps its
	/// components.
	/// </summary>
	public void hardKillGame()
	{
		gameSceneManager.destroyScene();
		UIBase.manager.destroyAll();
		JukeBox.destroyAllMusic();
		GameSpeed.speed = 1f;
	}

	public static void hardKillGameOnNextStableMoment(Callback onAfterKill)
	{
		LogicWaitForStableMoment logicWait = new LogicWaitForStableMoment();
		logicWait.onAfterKill = onAfterKill;
		dummyActor.addComponent(logicWait);
	}
	#endregion

	#region DEBUG
	/// <summary>
	/// The unit-test bots sit on the dummy actor and drive the main menu from there.
	/// </summary>
	public void DEBUG_startUnitTestPlaylist()
	{
		dummyActor.addComponent(new LogicUnitTestPlaylist());
		UI_MainMenu02.loadAndCreateSkipIntro();
	}

	public void DEBUG_startUnitTestPartyMode()
	{
		dummyActor.addComponent(new LogicUnitTestPartyMode());
		UI_MainMenu02.loadAndCreateSkipIntro();
	}

	public void DEBUG_startUnitTestChallengeOnline()
	{
		dummyActor.addComponent(new LogicUnitTestChallengeOnline());
		UI_MainMenu02.loadAndCreateSkipIntro();
	}

	/// <summary>
	/// The map loading sequence sits on the dummy actor: a chapter now, then another every 20 s, without menus.
	/// </summary>
	public void DEBUG_StartMapLoadingSequence()
	{
		MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.STORY;
		dummyActor.addComponent(new DebugMapLoader());
	}

	/// <summary>
	/// Everything before the checkpoint is completed, the checkpoint itself as just won (newly)
	/// or as done before, then its map opens.
	/// </summary>
	public void DEBUG_startFromMapAfterCompleted(ModelStoryCheckpoint checkpoint, bool newlyCompleted)
	{
		MetaStoryProgress story = MetaGameProgress.instance.metaStoryProgress;
		MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.STORY;
		story.completeUpToSong(checkpoint, false);
		if (newlyCompleted) {
			story.DEBUG_NewlyComplete(checkpoint);
		} else {
			story.metaSongGroup.DEBUG_CompleteNoNew(checkpoint);
			story.lastEnteredSong = checkpoint;
		}
		new UI_Map(checkpoint.map);
	}

	public void DEBUG_clearSteamAchievements()
	{
		if (!SteamManager.Initialized)
			return;
		for (int i = 0; i < ModelAchievementEnum.ALL.length; i++) {
			AchievementManager.ClearAchievement(ModelAchievementEnum.ALL[i]);
		}
	}
	#endregion
}
