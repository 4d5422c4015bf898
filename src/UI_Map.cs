/*
 * Runs the world-map screen: it builds a MapScene from a ModelMap, loads it through the game scene
 * manager, and watches it every frame. Each update stops early while the screen is closing, not
 * listening, or under a popup, and destroys itself once the scene is destroyed. Otherwise it
 * checks a debug shortcut that completes the selected node, then the options input that pauses the
 * map. Pausing turns off map navigation and input, opens UI_OptionsMap, and freezes music, the
 * scene and the camera animation. backFromOptions undoes each of those steps. toIngame, SwitchMap
 * and the title path replace or tear down the mapScene field that every method reads.
 */
using flash.display;
public class UI_Map : UIBase
{
    public MovieClip buttonTutoMc { get { return (visual.getChildByName("buttonTutoMc") as MovieClip); } }
    public MovieClip controllersMc { get { return (visual.getChildByName("controllersMc") as MovieClip); } }
    /// <summary>
    /// Set to false by the constructor and SwitchMap; update does nothing while it is true.
    /// </summary>
    bool _isClosing;
    
    
    
    
    
    /// <summary>
    /// Current scene; changeMapFromSpot and SwitchMap replace it, and most methods dereference its
    /// actorGameLogic chain without their own null checks.
    /// </summary>
    public MapScene mapScene;
    
    /// <summary>
    /// Creates the controllers view before the scene, then loads the scene and resets the global
    /// GameSpeed.speed to 1 so the map runs at normal speed.
    /// </summary>
    public UI_Map(ModelMap modelMap) : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.UI_MAP_ANIM)
    {
        new ViewUIMapControllers(this, controllersMc);
        mapScene = new MapScene(modelMap);
        MainGame.instance.gameSceneManager.loadScene(this.mapScene);
        this._isClosing = false;
        
        GameSpeed.speed = 1f;
        this.refresh();
    }
    
    
    void onNewPlayer()
    {
    }

    /// <summary>
    /// Loads a new scene without calling destroyScene first, unlike SwitchMap, and leaves the
    /// transition flags, GameSpeed and _isClosing as they are.
    /// </summary>
    public void changeMapFromSpot(ModelMap m, string fromSpot)
    {
        this.mapScene = new MapScene(m);
        MainGame.instance.gameSceneManager.loadScene(this.mapScene);
    }

    #region REFRESH
    public override void refresh()
    {
        base.refresh();
        // The "as" cast yields null when the animation has no child of that name, so the tutorial
        // button is hidden only if it exists.
        if ((buttonTutoMc != null))
        {
            buttonTutoMc.visible = false;
        }
    }
    #endregion

    public override void update()
    {
        base.update();
        if (_isClosing) return;
        if (!isListeningToInput) return;
        if (UIBase.hasAPopupUI()) return;
        // The UI destroys itself when its scene is gone, so it does not keep updating against a
        // dead scene.
        if ((this.mapScene.destroyed))
        {
            this.destroy();
            return;
        }

        // The node-completion cheat is active when the debug flag is set, or on Steam builds
        // outside promo-event mode.
        if (VersionInfo.DEBUG_skipStoryLevelsCheat || (VersionInfo.isVersionType(VersionInfo.VersionType.STEAM) && !MetaGameProgress.instance.modelTypeOfGame.isPromoEvent()))
        {
            if (InputManager.inputSecretOptionsPromoeventJustPressed())
            {
                DEBUG_completeNode();
            }
        }
        checkToPauseNormal();
    }
    
    /// <summary>
    /// Each guard must pass in order: the UI is enabled, the full logic-map chain exists, the map
    /// allows pausing, and options was pressed. Clearing enabled below stops a second options menu
    /// from opening while the first is shown.
    /// </summary>
    void checkToPauseNormal()
    {
        if (!enabled) return;
        if (!HasLogicMap()) return;
        if (!mapScene.actorGameLogic.fxMap.logicMap.CanPause()) return;   // cannot pause
        if (!InputManager.inputOptions()) return;
        // Map navigation is turned off so the cursor does not move under the options menu;
        // backFromOptions turns it back on.
        mapScene.actorGameLogic.fxMap.logicMap.logicNavigateInMap.enabled = false;
        UI_OptionsMap opt = new UI_OptionsMap(mapScene.actorGameLogic.fxMap.logicMap);
        opt.callbackOnClose = new Callback(backFromOptions);
        opt.AddCallbackOnBackToTitle(new Callback(BackToTitleCallback));
        enableInput(false);
        enabled = false;
        pauseEverything();
    }
    
    /// <summary>
    /// pauseEverything and unpauseEverything are exact mirrors: they pause or resume all jukebox
    /// sounds, the scene, and the camera animation with the same flag.
    /// </summary>
    void pauseEverything()
    {
        JukeBox.pauseAll(true);
        mapScene.pause(true);
        mapScene.camera.actorForTransform.renderComponent.animView.anim.SetSkipEnterFrameRecur(true);
    }
    
    void unpauseEverything()
    {        
        JukeBox.pauseAll(false);
        mapScene.pause(false);
        mapScene.camera.actorForTransform.renderComponent.animView.anim.SetSkipEnterFrameRecur(false);
    }
    
    /// <summary>
    /// Walks scene, actorGameLogic, fxMap and logicMap and returns false at the first null link.
    /// </summary>
    bool HasLogicMap()
    {
        if (mapScene == null) return false;
        if (mapScene.actorGameLogic == null) return false;
        if (mapScene.actorGameLogic.fxMap == null) return false;
        if (mapScene.actorGameLogic.fxMap.logicMap == null) return false;
        return true;
    }
    
    /// <summary>
    /// Registered as the options menu's back-to-title callback; it locks input and starts a fade
    /// whose completion calls toTitle.
    /// </summary>
    void BackToTitleCallback()
    {
        enableInput(false);
        enabled = false;
        EffectFlashColorFadeIn.create(0, 10, new Callback(toTitle));
    }
    
    void backFromOptions()
    {
        mapScene.actorGameLogic.fxMap.logicMap.logicNavigateInMap.enabled = true;
        enableInput(true);
        enabled = true;
        unpauseEverything();
    }
    
    /// <summary>
    /// Fades out all sounds and map music, then destroys this UI, which also destroys the scene,
    /// before the main menu is created.
    /// </summary>
    void toTitle()
    {
        EffectFlashColor.create(0, 60);
        JukeBox.fadeAllSoundToDestroy(1);
        LogicMap_Music.fadeAllInstanceToDestroy();
        destroy();
        UI_MainMenu02.loadAndCreateSkipIntro();
    }
    #region DESTROY
    /// <summary>
    /// Also destroys the scene held by the scene manager, so every caller of destroy removes the
    /// map scene as well.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        MainGame.instance.gameSceneManager.destroyScene();
    }
    #endregion
    /// <summary>
    /// destroy runs first because it calls destroyScene, and the level scene is started afterwards.
    /// The story progress then records this song as last entered, clears newly-completed flags and
    /// saves.
    /// </summary>
    public void toIngame(MetaSongProgress metaLevel)
    {
        destroy();
        this.continueGameBasedOnMode(metaLevel);
        UI_Background.hide();
        EffectFlashColor eff = EffectFlashColor.create(0, 60);
        eff.start();
        MetaGameProgress.instance.metaStoryProgress.metaSongGroup.ClearNewlyCompletedFlags();
        MetaGameProgress.instance.metaStoryProgress.lastEnteredSong = metaLevel.modelSong;
        SaveGameManager.instance.Save();
    }
    
    /// <summary>
    /// Fades sounds, destroys the current scene and loads the new one. The transition colour and
    /// flag are set only after loading, once actorGameLogic exists. It also resets speed and the
    /// closing flag like the constructor, and returns the new scene.
    /// </summary>
    public MapScene SwitchMap(ModelMap modelMap, uint color = 0)
    {
        JukeBox.fadeAllSoundToDestroy(1);
        MainGame.instance.gameSceneManager.destroyScene(); UI_Background.hide();
        this.mapScene = new MapScene(modelMap);
        MainGame.instance.gameSceneManager.loadScene(this.mapScene);
        this.mapScene.actorGameLogic.transitionColor = color;
        this.mapScene.actorGameLogic.transitionFromOtherMap = true;
        this._isClosing = false;
        
        GameSpeed.speed = 1f;
        this.refresh();
        return this.mapScene;
    }
    
    void EndTransitionAfterFadeOut()
    {
        this.mapScene.actorGameLogic.onEndTransition();
    }
    
    /// <summary>
    /// Promo-event mode is checked first, so it wins even for TOWER_BOSS_3; outside it,
    /// TOWER_BOSS_3 uses the last-boss scene and every other song uses the normal one.
    /// </summary>
    void continueGameBasedOnMode(MetaSongProgress metaLevel)
    {
        if (MetaGameProgress.instance.modelTypeOfGame.isPromoEvent())
        {
            PromoEventLevelScene.startFromModelSongProgress(metaLevel);            
        }
        else if (metaLevel.modelSong.isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_3))
        {
            LastBossLevelScene.startFromModelSongProgress(metaLevel);
        }
        else
        {
            NormalLevelScene.startFromModelSongProgress(metaLevel);           
        }
    }

    /// <summary>
    /// Returns with no change if there is no selected node, graph node or song progress. Otherwise
    /// it marks the song newly complete and hides the details panel. Listed checkpoints jump to a
    /// fixed next map, and any other song triggers the scene's debug transition and a full refresh.
    /// </summary>
    public void DEBUG_completeNode()
    {
        ViewMapNode nodeSelected = mapScene.actorGameLogic.fxMap.logicMap.logicNavigateInMap.getViewSelected();
        if ((nodeSelected == null)) return;
        if (nodeSelected.graphNode == null) return;
        if (nodeSelected.graphNode.metaSongProgress.isNull()) return;
        
        MetaGameProgress.instance.metaStoryProgress.DEBUG_NewlyComplete(nodeSelected.graphNode.metaSongProgress.modelSong);
        this.mapScene.actorGameLogic.fxMap.logicMap.logicMapLevelDetails.hide();
        if (nodeSelected.graphNode.metaSongProgress.modelSong.isEquals(ModelStoryCheckpointEnum.PARADISE_ENTRY_BOSS))
        {
            SwitchMap(ModelMapEnum.MAP_PARADISE, 0);
            return;
        }        
        if (nodeSelected.graphNode.metaSongProgress.modelSong.isEquals(ModelStoryCheckpointEnum.VOLCAN_PART2_2))
        {
            SwitchMap(ModelMapEnum.MAP_VOLCAN_EXIT, 0);
            return;
        }
        if (nodeSelected.graphNode.metaSongProgress.modelSong.isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_1))
        {
            SwitchMap(ModelMapEnum.MAP_INDUSTRY_PART5, 0);
            return;
        }
        if (nodeSelected.graphNode.metaSongProgress.modelSong.isEquals(ModelStoryCheckpointEnum.PARADISE_BOSS))
        {
            SwitchMap(ModelMapEnum.MAP_VOLCAN_ENTRY, 0);
            return;
        }
        // This checkpoint leaves the map entirely: the map is destroyed and the fake game-over
        // screen is shown.
        if (nodeSelected.graphNode.metaSongProgress.modelSong.isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_2))
        {
            destroy();
            new UI_GameOver_FakeTillItsOver();
            return;
        }
        // The jump from TUTO_BOSS to the paradise map applies only to Steam builds in story mode.
        if (VersionInfo.isVersionType(VersionInfo.VersionType.STEAM) && MetaGameProgress.instance.modelTypeOfGame.isStoryMode() && nodeSelected.graphNode.metaSongProgress.modelSong.isEquals(ModelStoryCheckpointEnum.TUTO_BOSS))
        {
            SwitchMap(ModelMapEnum.MAP_PARADISE, 0);
            return;
        }
        this.mapScene.actorGameLogic.DEBUG_StartTransition();
        this.mapScene.refreshAll();
    }


    /// <summary>
    /// Does not build a UI_Map itself; it hands off to MainGame.StartStoryMode.
    /// </summary>
    public static void createFromGameOver()
    {
        MainGame.instance.StartStoryMode();
    }

}
