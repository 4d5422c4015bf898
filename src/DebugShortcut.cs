/*
 * Debug keyboard shortcuts, checked every frame from this actor component's update. F1 (or the
 * first player's debug-options action), F2, F3 and F4 form one chain that handles the first match
 * and returns, so nothing else runs that frame. The remaining keys are checked independently, so
 * several can fire together. Most level actions look up the first ActorNormalLevelLogic in the
 * scene and do nothing outside a level. The numpad keys change meaning depending on whether a
 * UI_Map is open. setEnable switches the whole component on or off through MainGame.debugShortcut.
 */
using UnityEngine;

public  class DebugShortcut : ActorComponent 
{
    static System.Action ao;


	public DebugShortcut() : base() {}
	public override void update() {
		base.update();
        // Every branch of this chain returns, so the shortcuts below are ignored on any frame
        // where one of these fires.
        if (KeyManager.IsKeyPressed(Keyboard.F1) || PlayerManager.instance.getFirstPlayer().isActionDone(ModelControlActionEnum.DEBUG_OPTIONS_PANEL))
        {
            // Returns instead of opening a second panel; this return still skips every other
            // shortcut for the frame.
            if (UIBase.manager.hasInstanceOf(typeof(UI_OptionsDebug)))
                return;

            var uiOptions = new UI_OptionsDebug();
            return;
        }  
        else if (KeyManager.IsKeyPressed(Keyboard.F2))
        { 
            // Forces a full .NET garbage collection on demand.
            System.GC.Collect();
            return;
        }
        else if (KeyManager.IsKeyPressed(Keyboard.F3))
        {
            // Adds 100 BP to both the player and the bank, then refreshes the UI manager so
            // displayed values update.
            MetaGameProgress.instance.addBPToPlayerAndBank(100);
            UIBase.manager.refresh();
            return;
        }
        else if (KeyManager.IsKeyPressed(Keyboard.F4))
        {
            UI_CheatDetected.killAllAndCreateCheatUI();
            return;
        }

		if (KeyManager.IsKeyPressed(Keyboard.F))
			toggleFullscreen();

		// Holding F5 plays the level music at double speed, and releasing it restores normal
		// speed.
		if (KeyManager.IsKeyPressed(Keyboard.F5))
			setMusicSpeed(2);
		else if (KeyManager.IsKeyReleased(Keyboard.F5))
			setMusicSpeed(1);

        if (KeyManager.IsKeyPressed(Keyboard.F8))
        {
            // Steps the display setting to its previous entry, applies it, and saves so the change
            // persists.
            MetaGameProgress.instance.metaOptions.metaOptionsSettings.metaScreenInfo.metaScreenDisplay.setPrevIndex();
            MetaGameProgress.instance.metaOptions.metaOptionsSettings.metaScreenInfo.applySettings();
            SaveGameManager.instance.Save();
        }

        if (KeyManager.IsKeyPressed(Keyboard.F9))
        {
            // Toggles between vsync on with no frame cap (-1) and vsync off capped at 60 frames
            // per second; Unity ignores targetFrameRate while vSyncCount is non-zero.
            if (QualitySettings.vSyncCount != 0)
            {
                Application.targetFrameRate = 60;
                QualitySettings.vSyncCount = 0;
            }
            else
            {
                Application.targetFrameRate = -1;
                QualitySettings.vSyncCount = 1;
            }
        }
        if (KeyManager.IsKeyPressed(Keyboard.DELETE))
        {
            // Schedules a hard restart that reloads the main menu without the intro, and stops
            // handling shortcuts for this frame.
            MainGame.hardKillGameOnNextStableMoment(new Callback(UI_MainMenu02.loadAndCreateSkipIntro));
            return;
        }

        // Wipes the save and writes it back while C, L, E, A and R are all held. These are
        // held-key checks, so the wipe repeats every frame while the keys stay down. C held with a
        // numpad key on the map also switches maps.
        if (KeyManager.IsKeyDown(Keyboard.C) && KeyManager.IsKeyDown(Keyboard.L) && KeyManager.IsKeyDown(Keyboard.E) && KeyManager.IsKeyDown(Keyboard.A) && KeyManager.IsKeyDown(Keyboard.R))
        {
            SaveGameManager.instance.Clear();
            SaveGameManager.instance.Save();
        }
        

        if (KeyManager.IsKeyReleased(Keyboard.NUMPAD_ADD))
        {
            // Numpad plus, on release: with the map open it completes a node, otherwise it seeks
            // the level music without skipping.
            UI_Map uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
            if (uiMap != null)
            {
                completeSpotOnMap(uiMap);
            }
            else
            {
				ActorNormalLevelLogic normalLevelLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
                if (normalLevelLogic != null)
                {
                    if (KeyManager.IsKeyDown(Keyboard.SHIFT))
                    {
                        // Shift is checked first, so Shift with Ctrl seeks to 40000, in the same
                        // units as sfxView.position.
                        normalLevelLogic.logicEnemyCreator.putMusicToWithoutSkipping(40000);
                    }
                    else
                    if (KeyManager.IsKeyDown(Keyboard.CONTROL))
                    {
                        // Expects at least one checkpoint and seeks to 6000 before the last one;
                        // for example, a checkpoint at 90000 gives 84000.
                        var checkpoints = normalLevelLogic.logicEnemyCreator.metaSong.getAllCheckPoint();
                        var lastCheckpoint = checkpoints[checkpoints.Count - 1];
                        float time = lastCheckpoint.getTimeline().timeAsNumber();
                        normalLevelLogic.logicEnemyCreator.putMusicToWithoutSkipping(time - 6000);
                    }
                    else
                    {
                        // A plain press jumps 1000 ahead, for example from 12000 to 13000.
                        normalLevelLogic.logicEnemyCreator.putMusicToWithoutSkipping(normalLevelLogic.logicEnemyCreator.sfxView.position + 1000);
                    }
                    
                }
            }
        }

        if (KeyManager.IsKeyReleased(Keyboard.NUMPAD_SUBTRACT))
        {
            ActorNormalLevelLogic normalLevelLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
            if (normalLevelLogic != null)
            {
                // Numpad minus drops lives to 1. Shift also sets one rewind and Ctrl sets three,
                // each showing a ticking lives display. With both held, both run and three rewinds
                // remain.
                normalLevelLogic.logicPlayers.setLives(1);
                if (KeyManager.IsKeyDown(Keyboard.SHIFT))
                {
                    normalLevelLogic.logicRewindMusic.rewindLeft = 1;
                    var uiLives = new UI_Lives(normalLevelLogic.logicRewindMusic.rewindLeft);
                    uiLives.playTickAnim();
                }
                if (KeyManager.IsKeyDown(Keyboard.CONTROL))
                {
                    normalLevelLogic.logicRewindMusic.rewindLeft = 3;
                    var uiLives = new UI_Lives(normalLevelLogic.logicRewindMusic.rewindLeft);
                    uiLives.playTickAnim();
                }
                
            }
        }

        if (KeyManager.IsKeyReleased(Keyboard.END))
        {
            // END leaves the level with exactly one life and one rewind.
            tryToGameOverSong();
        }

        if (KeyManager.IsKeyReleased(Keyboard.INSERT))
        {
        }

        // With the map open, holding a region letter (T, C, P, V or I) and pressing a numpad digit
        // switches to that map, passing 0 as the second argument. Without the map, numpad releases
        // play construction animations instead.
        UI_Map uiMap1 = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (uiMap1 != null)
        {
            if (KeyManager.IsKeyDown(Keyboard.T))
            {
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_0))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_TUTORIAL,0);
                }
            }
            if (KeyManager.IsKeyDown(Keyboard.C))
            {
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_0))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_CAVERN,0);
                }
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_1))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_CAVERN_ELEVATOR,0);
                }
            }
            if (KeyManager.IsKeyDown(Keyboard.P))
            {
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_0))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_PARADISE_ENTRY,0);
                }
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_1))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_PARADISE,0);
                }
            }
            if (KeyManager.IsKeyDown(Keyboard.V))
            {
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_0))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_VOLCAN_ENTRY,0);
                }
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_1))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_VOLCAN_PART1,0);
                }
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_2))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_VOLCAN_PART2,0);
                }
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_3))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_VOLCAN_ELEVATOR,0);
                }
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_4))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_VOLCAN_EXIT,0);
                }
            }
            if (KeyManager.IsKeyDown(Keyboard.I))
            {
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_0))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_INDUSTRY_ENTRY,0);
                }
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_1))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_INDUSTRY_PART1,0);
                }
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_2))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_INDUSTRY_PART2, 0);
                }
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_3))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_INDUSTRY_PART3,0);
                }
                if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_4))
                {
                    uiMap1.SwitchMap(ModelMapEnum.MAP_INDUSTRY_PART4,0);
                }
            }
        }
        else
        {
            // Numpad 1 to 4 play the forward construction animation for players 1 to 4; numpad 5
            // to 8 play the backward version for the same players.
            if (KeyManager.IsKeyReleased(Keyboard.NUMPAD_1))
            {
                createConstructionAnim(ModelPlayerEnum.PLAYER_1);
            }
            if (KeyManager.IsKeyReleased(Keyboard.NUMPAD_2))
            {
                createConstructionAnim(ModelPlayerEnum.PLAYER_2);
            }
            if (KeyManager.IsKeyReleased(Keyboard.NUMPAD_3))
            {
                createConstructionAnim(ModelPlayerEnum.PLAYER_3);
            }
            if (KeyManager.IsKeyReleased(Keyboard.NUMPAD_4))
            {
                createConstructionAnim(ModelPlayerEnum.PLAYER_4);
            }
            if (KeyManager.IsKeyReleased(Keyboard.NUMPAD_5))
            {
                createConstructionAnimBackwards(ModelPlayerEnum.PLAYER_1);
            }
            if (KeyManager.IsKeyReleased(Keyboard.NUMPAD_6))
            {
                createConstructionAnimBackwards(ModelPlayerEnum.PLAYER_2);
            }
            if (KeyManager.IsKeyReleased(Keyboard.NUMPAD_7))
            {
                createConstructionAnimBackwards(ModelPlayerEnum.PLAYER_3);
            }
            if (KeyManager.IsKeyReleased(Keyboard.NUMPAD_8))
            {
                createConstructionAnimBackwards(ModelPlayerEnum.PLAYER_4);
            }
        }
	}

    void checkForInstantWin()
    {
        // Asks the level's end logic to leave gameplay, and does nothing outside a normal level.
        ActorNormalLevelLogic normalLevelLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (normalLevelLogic == null)
            return;

        normalLevelLogic.logicEndLevel.getOutOfGamePlay();
    }

    void tryToGameOverSong()
    {
        ActorNormalLevelLogic normalLevelLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (normalLevelLogic == null)
            return;

        // Leaves exactly one life and one rewind in the current level.
        normalLevelLogic.logicPlayers.setLives(1);
        normalLevelLogic.logicRewindMusic.rewindLeft = 1;
    }

	public static void toggleFullscreen()
	{
	}

    public void completeSpotOnMap(UI_Map ui)
    {
        ui.DEBUG_completeNode();
    }

    void createConstructionAnimBackwards(ModelPlayer modelPlayer)
    {
        // Only acts in a MapScene; anywhere else it returns without effect.
        var mapScene = GameScene.instance as MapScene;
        if (mapScene == null)
            return;

        // Only metaLevelProgress, taken from the tutorial checkpoint, reaches
        // placeHeroAndCamOnNodeBasedOnProgress; the player is only recorded on the result object.
        var metaGameResult = new MetaGameResult();
        metaGameResult.playerWhoCollectedTriangle = modelPlayer;
        metaGameResult.metaLevelProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TUTORIAL);

        mapScene.actorGameLogic.fxMap.logicMap.placeHeroAndCamOnNodeBasedOnProgress(metaGameResult.metaLevelProgress);
    }

    void createConstructionAnim(ModelPlayer modelPlayer)
    {
        if (GameScene.instance == null)
            return;

        // Keeps the current background model for the wall color (BLACK when there is no
        // FxBackground), then turns the background white.
        var fxBackground = GameScene.instance.logicManager.getFirst(typeof(FxBackground)) as FxBackground;
        ModelBackGround model = ModelBackGroundEnum.BLACK;
        if (fxBackground != null)
        {
            model = fxBackground.modelBackGround;
            fxBackground.setBackground(ModelBackGroundEnum.WHITE); 
        }

        Hero hero = GameScene.instance.heroManager.getFirst(typeof(Hero)) as Hero;
        if (hero == null)
            return;

        // The wall is created at the hero's position, then moved to the top-left corner of the
        // camera view.
        var fxConstructionWallAnim = FxConstructionWallAnim.createWallFx(modelPlayer, hero.px, hero.py, model.stageColor);
        fxConstructionWallAnim.px = CameraFlash.mainCamera.boundsFOV.left;
        fxConstructionWallAnim.py = CameraFlash.mainCamera.boundsFOV.top;

        // Recolors the hero as the chosen player.
        hero.modelPlayer = modelPlayer;
        hero.refresh();
        // Schedules putFxBack on the dummy actor after a wait of 90.
        CallbackWaitEffect.addWaitCallFctToActor(MainGame.dummyActor, putFxBack, 90);
    }

    /// <summary>
    /// Sets the background to BLACK if an FxBackground exists.
    /// </summary>
    void putFxBack()
    {
        var fxBackground = GameScene.instance.logicManager.getFirst(typeof(FxBackground)) as FxBackground;
        ModelBackGround model = ModelBackGroundEnum.BLACK;
        if (fxBackground != null)
            fxBackground.setBackground(model);
    }

    void setMusicSpeed(float speed)
    {
        // Changes the playback speed of the level music's dynamic view, and returns quietly when
        // there is no level or no music.
        ActorNormalLevelLogic normalLevelLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
		if (normalLevelLogic == null)
			return;

        if(normalLevelLogic.music == null)
            return;

        normalLevelLogic.music.sfxViewDynamic.playbackSpeed = speed;
    }

    public static void setEnable(bool b)
    {
        // Static, so any code can toggle the shortcuts; does nothing until MainGame.debugShortcut
        // is set.
        if (MainGame.debugShortcut == null)
            return;

        MainGame.debugShortcut.enabled = b;
    }
}
