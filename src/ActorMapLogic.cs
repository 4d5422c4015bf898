/*
 * Sets up the world map scene and plays the transition into it. The constructor builds a hero
 * cursor, the map effect actor, the camera and map control, and hides the game visuals. start then
 * polls until the map logic reports that all assets are loaded, closes any loading screen and
 * picks one of three transitions. Arriving from another map flashes a color; arriving from a
 * finished level plays a backward wall effect or a game-over animation at that level's node;
 * otherwise the hero goes to the last entered song's node. Each path shows the visuals and ends in
 * the map logic's onEndTransition.
 */
using System;
using UnityEngine;

public class ActorMapLogic : Actor
{
    public Hero heroCursor;
    public CameraLogicOnMap cameraLogic;
    public HeroControlFromMap controlFromMap;
    public LogicFriendsOnMap friendsManager;
    public VectorFlash<Hero> heroFriends;
    public FxMap fxMap;
    /// <summary>
    /// True only when the wall effect was used; onEndTransition then shakes the camera.
    /// </summary>
    bool transitionWithFX;
    public uint transitionColor = 0;
    public bool transitionFromOtherMap = false;
    ModelStoryCheckpoint modelSongFromInGame;
    private UI_LoadingWithTips uiLoading = null;
    /// <summary>
    /// Duration passed to the color flash when arriving from another map: 30 * 6 = 180, cut to 5
    /// when fast debug transitions are allowed.
    /// </summary>
    public int transitionWait = 30 * 6;
    public VectorFlash<CollisionCircleComponent> allCollisionHero = new VectorFlash<CollisionCircleComponent>();

    public ActorMapLogic()
        : base()
    {
        MainGame.instance.gameSceneManager.gameScene.logicManager.add(this);
        heroCursor = new Hero(ModelPlayerEnum.PLAYER_1, null);
        // The cursor's own control stays off so that HeroControlFromMap moves it; the free-move
        // debug flag in start swaps the two.
        heroCursor.controlComponent.enabled = false;
        fxMap = new FxMap(this);
        controlFromMap = HeroControlFromMap.addToActor(heroCursor);
        cameraLogic = (CameraLogicOnMap) addComponent(new CameraLogicOnMap(this));
        friendsManager = addComponent(new LogicFriendsOnMap(this)) as LogicFriendsOnMap;
        friendsManager.enabled = false;
        // Only the web store build returns to the demo after inactivity; destroyOnCall removes the
        // checker after its first call, so it fires once.
        if (VersionInfo.isVersionType(VersionInfo.VersionType.STORE_WEB))
        {
            LogicInactivity inactivity=(LogicInactivity) addComponent(new LogicInactivity(new Callback(OnInactivity)));
            inactivity.destroyOnCall = true;
        }
        // Game visuals stay hidden until startedTransitionToMap shows them as a transition begins.
        CameraFlash.mainCamera.gameVisualContainer.container.visible = false;
        transitionWithFX = false;
        transitionColor = 0x0;
        transitionFromOtherMap = false;
        PATCH_PutWhiteUntilTransition();

    }

    internal void startLoading(ModelMap modelMap, Callback callback)
    {
        uiLoading = new UI_LoadingWithTips(modelMap, callback);
    }

    public override void destroy()
    {
        // Closing with a null callback dismisses the loading screen without starting a transition.
        base.destroy();
        if (uiLoading != null)
        {
            uiLoading.close(null);
            uiLoading = null;
        }
    }

    void PATCH_PutWhiteUntilTransition()
    {
        // When the stage color is white, a white-to-white GUI fade with duration 2 keeps the
        // screen white until the transition runs.
        if (MainGame.stage.color == 0xffffff)
        {
            FadeGUI.getInstance().FadeFromTo(2, Color.white, Color.white, null);
        }
    }

    void OnInactivity()
    {
        EffectFlashColorFadeIn.create(0x0, NUM_FRAME_TO_BLACK, new Callback(goToDemo));
    }

    private void goToDemo()
    {
        PlayerManager.instance.disconnectAll();
        DemoLevelScene.startRandomDemoLevel();
        EffectFlashColor effect = EffectFlashColor.create(0x0, NUM_FRAME_TO_BLACK);
        effect.start();
    }

    public override void start()
    {
        base.start();
        // The first asset check waits 5; each retry waits 2.
        CallbackWaitEffect.addWaitCallbackToActor(this, checkIfAllLoaded, 5);  
        if (VersionInfo.DEBUG_freeMoveInMap)
        {
            controlFromMap.enabled = false;
            heroCursor.controlComponent.enabled = true;
            heroCursor.controlComponent.speedNormal = 10;
            heroCursor.addComponent(new LogicMapTriggerNodeOnFreeRoam(this));
        }
    }

    private void checkIfAllLoaded()
    {
        // logicMap is only assigned in FxMap.start, so this check relies on the map actor having
        // started.
        if (!fxMap.logicMap.isAllAssetsLoaded())
        {
            CallbackWaitEffect.addWaitCallbackToActor(this, checkIfAllLoaded, 2);
            return;
        }
        closeLoadingToTransition();
    }

    private void closeLoadingToTransition()
    {
        if (uiLoading == null)
        {
            startTransition();
            return;
        }
        // startTransition runs from the close callback; clearing uiLoading keeps destroy from
        // closing it a second time.
        uiLoading.close(new Callback(startTransition));
        uiLoading = null;
    }

    void startTransition()
    {
        // An explicit arrival from another map wins over a stored last-game result, which wins
        // over last-completed progress.
        if (transitionFromOtherMap)
        {
            startTransitionFromNormal();
        }
        else if (isFromIngame())
        {
           startTransitionFromIngame();
        }
        else
        {
            startTransitionFromLastCompleted();
        }
        // Cleared so that a later transition falls back to the result and progress checks.
        transitionFromOtherMap = false;
        GC.Collect();
    }

    bool isFromIngame()
    {
        // A missing result and one whose isNull() is true both count as not coming from a level.
        if (MetaGameProgress.instance.metaStoryProgress.metaResultLastGame == null) return false;
        if (MetaGameProgress.instance.metaStoryProgress.metaResultLastGame.isNull()) return false;
        return true;
    }

    void startTransitionFromNormal()
    {
        fxMap.logicMap.logicNavigateInMap.enabled = false;
        fxMap.logicMap.placeHeroOnStartingPoint();
        if (VersionInfo.DEBUG_canFastTransition())
        {
            transitionWait = 5;
        }
        EffectFlashColor effect = EffectFlashColor.create(transitionColor, transitionWait);
        effect.start();
        effect.callback = new Callback(onEndTransition);
        transitionWithFX = false;
        startedTransitionToMap();
    }

    private void startTransitionFromLastCompleted()
    {

        // With a last entered song, hero and camera go to that song's node; otherwise to the
        // starting point.
        if (!MetaGameProgress.instance.metaStoryProgress.lastEnteredSong.isEquals(ModelStoryCheckpointEnum.NULL))
        {
            fxMap.logicMap.placeHeroAndCamOnNodeBasedOnProgress(
                MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(
                    MetaGameProgress.instance.metaStoryProgress.lastEnteredSong));
        }
        else
        {
            fxMap.logicMap.placeHeroOnStartingPoint();
        }
        fxMap.logicMap.logicNavigateInMap.enabled = false;
        // The wall effect spawns at the cursor's screen position, so the hero has to be placed
        // first.
        float spawnX = heroCursor.renderComponent.getXRelativeToScreen();
        float spawnY = heroCursor.renderComponent.getYRelativeToScreen();
        Actor fxWallExplodeBack = FxConstructionWallAnim.createWallFxBackward(ModelPlayerEnum.PLAYER_1, spawnX, spawnY,
            0xFFFFFF);
        fxWallExplodeBack.start();
        LogicConstructionExplodeBackwards logic =
            fxWallExplodeBack.getComponent(typeof (LogicConstructionExplodeBackwards)) as
                LogicConstructionExplodeBackwards;
        logic.onEnd.addCallback(new Callback(onEndTransition));
        transitionWithFX = true;
        // After the tutorial, the wall effect and the sound use their post-tutorial variants.
        if (MetaGameProgress.instance.metaStoryProgress.lastCompletedSong.isEquals(ModelStoryCheckpointEnum.TUTORIAL))
        {
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_MAP_TRANSITION_IN_POST_TUTO);
            logic.setForAfterTutorial();
        }
        else
        {
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_LEVEL_TRANSITION_OUT_FAST);
            logic.setForNormal();
        }

        startedTransitionToMap();
    }

    void startTransitionFromIngame()
    {
        MetaGameResult metaResult = MetaGameProgress.instance.metaStoryProgress.metaResultLastGame;

        fxMap.logicMap.placeHeroAndCamOnNodeBasedOnProgress(metaResult.metaLevelProgress);
        fxMap.logicMap.logicNavigateInMap.enabled = false;


        float spawnX = heroCursor.renderComponent.getXRelativeToScreen();
        float spawnY = heroCursor.renderComponent.getYRelativeToScreen();
        modelSongFromInGame = metaResult.metaLevelProgress.modelSong;
        // A game-over result replaces the wall effect with the fade and node animation and leaves
        // transitionWithFX unchanged.
        if (wasGameOver())
        {
            startTransitionGameOvered();
        }
        else
        {
            Actor fxWallExplodeBack;
            // The web store build always uses PLAYER_1 for the effect; other builds use the player
            // who collected the triangle.
            if (VersionInfo.isVersionType(VersionInfo.VersionType.STORE_WEB))
            {
                fxWallExplodeBack = FxConstructionWallAnim.createWallFxBackward(
                    ModelPlayerEnum.PLAYER_1, spawnX, spawnY, 0xFFFFFF);
            }
            else
            {
                fxWallExplodeBack = FxConstructionWallAnim.createWallFxBackward(
                    metaResult.playerWhoCollectedTriangle, spawnX, spawnY, 0xFFFFFF);
            }

            fxWallExplodeBack.start();
            LogicConstructionExplodeBackwards logic =
                fxWallExplodeBack.getComponent(typeof (LogicConstructionExplodeBackwards)) as
                    LogicConstructionExplodeBackwards;
            logic.setBasedOnGameResult(metaResult);
            logic.onEnd.addCallback(new Callback(onEndTransition));
            transitionWithFX = true;
            if(metaResult.isTutorial()){
			    JukeBox.playSound(ModelSoundEnum.SFX_HEX_MAP_TRANSITION_IN_POST_TUTO);
            }else{
                JukeBox.playSound(ModelSoundEnum.SFX_HEX_LEVEL_TRANSITION_OUT_FAST);
            }
        
        }
        startedTransitionToMap();
    }

    void startTransitionGameOvered()
    {
        // Fades from black over 30 with the hero and its shadow hidden; afterwards the level's
        // game-over node animation plays at the hero's position.
        EffectFlashColor effect = EffectFlashColor.create(0x0, 30);
        effect.start();
        effect.callback = new Callback(afterFadeOfGameOver);
        heroCursor.renderComponent.animView.anim.alpha = 0;
        heroCursor.heroRenderer.animShadowView.anim.alpha = 0;
    }

    private void afterFadeOfGameOver()
    {
        GameEffectPlayOnce o = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual,
            fxMap.logicMap.GetGameOverNodeAnim(modelSongFromInGame), (int) heroCursor.px, (int) heroCursor.py);
        o.renderComponent.animView.addEndCallback(new Callback(endTransitionGameOver));
    }

    /// <summary>
    /// Restores hero and shadow, then ends the map transition directly, so no camera shake follows
    /// a game over.
    /// </summary>
    void endTransitionGameOver()
    {
        heroCursor.renderComponent.animView.anim.alpha = 1;
        heroCursor.heroRenderer.animShadowView.anim.alpha = 1;
        fxMap.logicMap.onEndTransition();
    }

    public void onEndTransition()
    {
        fxMap.logicMap.onEndTransition();
        // The 50, 50 shake is only added after a wall-effect transition.
        if (transitionWithFX)
        {
            EffectShake.addToActor(CameraFlash.mainCamera, 50, 50);
        }
    }

    public void startedTransitionToMap()
    {
        CameraFlash.mainCamera.gameVisualContainer.container.visible = true;
    }

    /// <summary>
    /// Replays the in-game arrival, which reads the stored last-game result, so that result must
    /// not be null.
    /// </summary>
    public void DEBUG_StartTransition()
    {
        startTransitionFromIngame();
    }

    public bool wasGameOver()
    {
        // Without a usable last-game result this returns false before reading hasGameOver.
        if (!isFromIngame()) return false;
        return MetaGameProgress.instance.metaStoryProgress.metaResultLastGame.hasGameOver;
    }
}
