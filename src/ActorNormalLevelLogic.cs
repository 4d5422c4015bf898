/*
 * Sets up and runs one story level. The constructor registers the actor with the scene's logic
 * manager and fixes the assist-mode flag. start() builds the UI, the background and the camera
 * bounds, attaches the level logic components through overridable add hooks, and begins loading
 * the song's assets in the background. When loading finishes, OnLevelAssetsLoaded copies metaSong
 * from the checkpoint model, fires onEndLoading and calls StartLevel. StartLevel creates the
 * result record and the spawn creator, then plays the intro. The shared fields such as
 * logicPlayers, metaSong and logicRewindMusic are read by later steps, so those steps depend on
 * start() having run first.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class ActorNormalLevelLogic : Actor {
    public UI_InGame ui;
    public FxBackground fxBackground;
    public MetaGameResult metaGameResult;
    public ModelStoryCheckpoint modelSong;
    public MetaSong metaSong;
    public MetaSongProgress metaLevelProgress;
    public LogicSpawnCreator logicEnemyCreator;
    public LogicCheckPointCheck logicCheckPoint;
    public LogicCheckForNewPlayer logicCheckForNewPlayers;
    public LogicPlayersNormalLevel logicPlayers;
    public LogicUIPause logicUIPause;
    public LogicRewindMusic logicRewindMusic;
    public LogicEndLevel logicEndLevel;
    public LogicCloneObjectsOnRewind logicCloneOnRewind;
    public LogicStartLevel logicStartLevel;
    public JukeboxDynamicMusicComponent music;
    public Callback onEndLoading;
    /// <summary>
    /// Set once in the constructor from isAssistModeOn(). That method also reads this flag, which
    /// is still false at that moment, so the starting value comes only from the checkpoint and the
    /// options setting.
    /// </summary>
    public bool hasAcceptedAssistMode;

    public ActorNormalLevelLogic(ModelStoryCheckpoint pModelSong) {
        // Registering here is what lets getNormalLevelLogic() find this actor later.
        MainGame.instance.gameSceneManager.gameScene.logicManager.add(this);
        modelSong = pModelSong;
        hasAcceptedAssistMode = isAssistModeOn();
    }

    public override void destroy() {
        base.destroy();
        if (ui != null) {
            ui.destroy();
            ui = null;
        }

        // Pools are cleared after the UI is destroyed, so nothing pooled outlives the level.
        SpawnPoolManager.ClearPools();
    }

    void OnLevelAssetsLoaded() {
        // metaSong is assigned only here, so StartLevel and getCurrentModelSong see null until the
        // asset load has completed.
        metaSong = modelSong.metaSong;
		if (onEndLoading != null) {
			onEndLoading.call();
		}
        StartLevel();
    }

    /// <summary>
    /// The add* hooks are virtual so a subclass can swap in its own component; the tutorial
    /// replaces the players logic this way.
    /// </summary>
    protected virtual void addLogicPlayers() {
        logicPlayers = addComponent(new LogicPlayersNormalLevel(this)) as LogicPlayersNormalLevel;
    }

    protected virtual void addLogicStartLevel() {
        logicStartLevel = addComponent(new LogicStartLevel(this)) as LogicStartLevel;
    }

    protected virtual void addLogicEndLevel() {
        logicEndLevel = addComponent(new LogicEndLevel(this)) as LogicEndLevel;
    }

    protected virtual void addLogicCheckpoint() {
        logicCheckPoint = addComponent(new LogicCheckPointCheck(this)) as LogicCheckPointCheck;
    }

    protected virtual void addLogicRewind() {
        logicRewindMusic = addComponent(new LogicRewindMusic(this)) as LogicRewindMusic;
    }

    protected virtual void addCheckForNewPlayer() {
        logicCheckForNewPlayers = addComponent(new LogicCheckForNewPlayer(this)) as LogicCheckForNewPlayer;
    }

    public override void start() {
        base.start();

        ui = new UI_InGame(this);

        DangerZone.refreshDangerZone();
        MyMath.generateNewSeed();

        fxBackground = new FxBackground();
        // Places the background half a screen height above the origin, the same y used for the
        // camera's upper bound below.
        fxBackground.py = -ResolutionManager.getGameHeight() * 0.5f;

        CameraFlash.mainCamera.boundsMax.x = 0;
        CameraFlash.mainCamera.boundsMax.y = -ResolutionManager.getGameHeight() * 0.5f;
        CameraFlash.mainCamera.updateBounds();
        // The camera gets its own physics component; ResetCameraAndHeroes later zeroes its
        // velocity.
        CameraFlash.mainCamera.physicComponent = PhysicComponent.addToActor(CameraFlash.mainCamera);

        // Components are attached in this order: checkpoint, new-player check, end level, players,
        // pause, rewind, start level, then auto collision.
        addLogicCheckpoint();
        if (VersionInfo.isVersionType(VersionInfo.VersionType.DEMO)) {
            LogicGoToDemoWhenInactive.addToActor(this);
        }

        addCheckForNewPlayer();

        addLogicEndLevel();
        addLogicPlayers();
        logicUIPause = addComponent(new LogicUIPause(this)) as LogicUIPause;
        if (VersionInfo.isVersionType(VersionInfo.VersionType.DEMO)) {
            logicUIPause.enabled = false;
        }

        addLogicRewind();
        addLogicStartLevel();
        addComponent(new LogicAutoCollision());

        // This must follow addLogicRewind(), because logicRewindMusic is only assigned there.
        logicRewindMusic.GameOverCallback = new Callback(AfterGameOver);

        // If have no song, wait
        if (modelSong != null && !modelSong.isNull) {
            // If the song is null or isNull, no load starts, so OnLevelAssetsLoaded and StartLevel
            // never run for this actor.
            LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(modelSong, new Callback(OnLevelAssetsLoaded));
        }

        logicCloneOnRewind = LogicCloneObjectsOnRewind.addToActor(this);
        System.GC.Collect();
    }

    /// <summary>
    /// Returns the NULL sentinel when metaSong is missing or its modelSong has been cleared, for
    /// example after AfterGameOver.
    /// </summary>
    public ModelSoundTrack getCurrentModelSong() {
        if (metaSong == null) {
            return ModelSoundTrackEnum.NULL;
        } if (metaSong.modelSong == null) {
            return ModelSoundTrackEnum.NULL;
        } else {
            return metaSong.modelSong.modelSoundTrack;
        }
    }

    /// <summary>
    /// Unloads the song's assets, then clears modelSong so getCurrentModelSong reports NULL, then
    /// opens the map.
    /// </summary>
    protected virtual void AfterGameOver() {
        LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(metaSong.modelSong);
        metaSong.modelSong = null;
        UI_Map.createFromGameOver();
    }

    /// <summary>
    /// Moves the camera back to its starting point and shifts every hero by the same amount, so
    /// heroes keep their place on screen. Example: camera at (500, -300) with start (0, -300) gives
    /// an offset of (-500, 0) for the heroes.
    /// </summary>
    public void ResetCameraAndHeroes() {
        Point camStart = CameraFlash.mainCamera.startingPos;
        float camPdx = camStart.x - CameraFlash.mainCamera.px;
        float camPdy = camStart.y - CameraFlash.mainCamera.py;
        logicPlayers.ApplyPositionOffsetToHeroes(camPdx, camPdy);
        CameraFlash.mainCamera.px = camStart.x;
        CameraFlash.mainCamera.py = camStart.y;
        CameraFlash.mainCamera.physicComponent.vx = 0;
        CameraFlash.mainCamera.physicComponent.vy = 0;
    }

    /// <summary>
    /// The tutorial and TOWER_BOSS_3 return false whatever the settings say. Otherwise the result
    /// is true when the options enable assist mode or the player has already accepted it.
    /// </summary>
    internal virtual bool isAssistModeOn() {
        if (modelSong.isEquals(ModelStoryCheckpointEnum.TUTORIAL)) {
            return false;
        } else if (modelSong.isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_3)) {
            return false;
        } else if (MetaGameProgress.instance.metaOptions.metaOptionsSettings.assistModeEnabled) {
            return true;
        } else if (hasAcceptedAssistMode) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Does nothing while metaSong is null. The result is created first so metaLevelProgress exists
    /// before it becomes the current level.
    /// </summary>
    protected virtual void StartLevel() {
        if (metaSong != null) {
            CreateGameResult();
            MetaGameProgress.instance.metaStoryProgress.metaCurrentLevel = metaLevelProgress;
            CreateSpawnCreator();
            logicStartLevel.initLevel(metaSong.modelSong);
            logicStartLevel.playLevelIntro();
        }
    }

    public virtual void CreateGameResult() {
        CreateGameResult(metaSong.modelSong);
    }

    /// <summary>
    /// Looks up the stored progress entry for the checkpoint and links a new, empty result to it.
    /// </summary>
    public virtual void CreateGameResult(ModelStoryCheckpoint pModelSong) {
        metaLevelProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(pModelSong);
        metaGameResult = new MetaGameResult();
        metaGameResult.metaLevelProgress = metaLevelProgress;
    }

    /// <summary>
    /// Any earlier spawn creator is removed first, so at most one exists. The new one starts
    /// disabled, and other code must enable it.
    /// </summary>
    public void CreateSpawnCreator() {
        destroyPassEnemyCreator();
        logicEnemyCreator = addComponent(new LogicSpawnCreator(metaSong)) as LogicSpawnCreator;
        logicEnemyCreator.enabled = false;
    }

    void destroyPassEnemyCreator() {
        LogicSpawnCreator logicEnemyCreator = getComponent<LogicSpawnCreator>();
        if (logicEnemyCreator != null) {
            logicEnemyCreator.destroyAndRemoveFromActor();
        }
    }

    public virtual void pause(bool b) {
        MainGame.instance.gameSceneManager.gameScene.pause(b);
    }

    public static ActorNormalLevelLogic getNormalLevelLogic() {
        // Returns the first registered instance, or null if none is registered or the first match
        // does not cast.
        ActorNormalLevelLogic logic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        return logic;
    }

    public virtual void LeaveToMainMenu() {
        MainGame.instance.gameSceneManager.destroyScene();
        // The dummy actor is flagged only while the UI is cleared, so it survives that pass; the
        // flag is then reset.
        MainGame.dummyActor.doNotDestroyFlag = true;
        UIBase.manager.destroyExceptFlagged();
        MainGame.dummyActor.doNotDestroyFlag = false;
        JukeBox.fadeAllMusicToDestroy(1);
        UI_MainMenu02.create();

        EffectFlashColor eff = EffectFlashColor.create(0, 60);
        eff.start();
    }

    /// <summary>
    /// Unlike LeaveToMainMenu, this does not clear the remaining UI or protect the dummy actor
    /// before loading the intro.
    /// </summary>
    public void LeaveToTitleScreen () {
        MainGame.instance.gameSceneManager.destroyScene();
        JukeBox.fadeAllMusicToDestroy(1);
        UI_MainMenu_Intro.loadAndCreateIntro();

        EffectFlashColor eff = EffectFlashColor.create(0, 60);
        eff.start();
    }

    public virtual ModelArcadeGamePlayType getTypeOfGameplay() {
        return ModelArcadeGamePlayTypeEnum.STORY_MODE;
    }

    public virtual void ManageResult() { }

    /// <summary>
    /// The three delay properties are virtual, so subclasses can change the level-start timings by
    /// overriding them.
    /// </summary>
    public virtual float levelStartShortDelay {
        get { return 240; }
    }

    public virtual float levelStartShortDelayShowCredits {
        get { return 120; }
    }

    public virtual float levelStartLongDelay {
        get { return 825; }
    }
}
