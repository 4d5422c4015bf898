/*
 * Story chapter-select screen. Its constructor loads the story-select map scene, sets up the
 * button hints and the multiplayer join view, and blocks input until a timer ends. Each update
 * waits for the map's LogicMapStorySelect, wires its OK callback, and then turns previous, next
 * and back input into chapter-group moves or a return to the main menu. Confirming jumps the map
 * to its center, plays effects, and after a wait unloads the screen and starts the selected
 * chapter. Every exit goes through destroyAndUnload, which removes the scene and the FLA together.
 */
using Assets.Plugins.Eldemex;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

//REFACTORED
internal class UI_MainMenu_StorySelect : UIBase {

	/// <summary>
	/// This drives the header animation frame; refresh sets it from getFrame.
	/// </summary>
	public LogicGotoFrame logicGoto;
	public ViewButtonTutoMainMenu optionsButtonTuto;
	public ViewMultiplayerJoin viewMultiplayerJoin;

	private MapScene mapScene;
	/// <summary>
	/// This stays null until the map scene's logic exists; update fills it lazily.
	/// </summary>
	private LogicMapStorySelect logicMap;
	public ModelChapter modelChapter;
	
	public UI_MainMenu_StorySelect() : base(ModelFlashAnimationEnum.UI_MAINMENU_STORYSELECT_ANIM) {

        optionsButtonTuto = new ViewButtonTutoMainMenu(this, optionsMc);
        viewMultiplayerJoin = new ViewMultiplayerJoin(this, multiplayersMc);

        // The switch hint is always hidden on this screen.
        multiplayersSwitchMc.visible = false;
        viewMultiplayerJoin.callbackOnNewPlayer = new Callback(onNewPlayer);

        // Story progress is prepared for chapter select before the map scene is built, so the map
        // can read it.
        MetaGameProgress.instance.metaStoryProgress.setForStoryChapterSelect();
		mapScene = new MapScene (ModelMapEnum.MAP_STORY_SELECT);
		MainGame.instance.gameSceneManager.loadScene (mapScene);
        new ViewButtonTuto(this, lTriggerMc);
        new ViewButtonTuto(this, rTriggerMc);
        // This starts at frame 1, matching the gotoAndStop(1) below. autoSetVisible is off so that
        // visibility stays under this screen's control.
        logicGoto = new LogicGotoFrame (1, visual);
		logicGoto.autoSetVisible = false;
		addComponent (logicGoto);
        renderComponent.animView.gotoAndStop(1);
        // Input stays off at first and is re-enabled by the timer callback, so early presses are
        // ignored while the screen appears.
        enableInput (false);
        CallbackTimerEffect.addWaitCallbackToActor (this, new Callback<bool>(enableInput, true), 1000f, true);
    }

	public override void start () {
		base.start ();
	}

    private void onNewPlayer() {
        viewMultiplayerJoin.refresh();
    }

	public override void update () {
		base.update ();
		// If something else destroys the map scene, the screen tears itself down on the next
		// update.
		if (mapScene.destroyed) {
			destroy ();
			return;
		}
		if (!isListeningToInput) {
			return;
		}
		if (UI_MainMenu_StorySelect.hasAPopupUI()) {
			return;
		}
		// The map logic may not exist on the first frames. Each update retries, and on the frame
		// it is found it only wires onOk and returns, so no input is handled on that frame.
		if (logicMap == null) {
			logicMap = mapScene.actorGameLogic.fxMap.logicMap as LogicMapStorySelect;
			if (logicMap != null) {
				logicMap.callbackOnOk = new Callback(onOk); 
			}
			return;
		}
		// At most one of previous, next and back is handled per update, with previous taking
		// priority.
		if (InputManager.inputPrevious()) {
			prevChapter ();
		} else if (InputManager.inputNext()) {
			nextChapter ();
		} else if (InputManager.inputBack()) {
			backToMainMenu ();
		}
	}

	/// <summary>
	/// Input and map navigation are turned off before the 30-step fade, so no further action can
	/// start during it.
	/// </summary>
	private void backToMainMenu() {
        enableInput (false);
        logicMap.logicNavigateInMap.enabled = false;
        EffectFlashColorFadeIn.create (0x000000, 30, new Callback (toMainMenu));

	}

	/// <summary>
	/// The main menu is recreated already idle, with the story mode button selected.
	/// </summary>
	private void toMainMenu() {
		destroyAndUnload ();
		EffectFlashColor.create (0x000000, 30);
		UI_MainMenu02 mainMenu = UI_MainMenu02.create ();	
		mainMenu.skipToIdle ();
		mainMenu.buttonGroup.selectButton (mainMenu.storyModeBtn);
	}

	/// <summary>
	/// Input is locked so that OK cannot fire twice. onReach runs once the map reaches its center.
	/// </summary>
	private void onOk() {
        enableInput (false);
        logicMap.jumpToCenter (new Callback (onReach));

		logicMap.animSelect ();
		JukeBox.playSound (ModelSoundEnum.SFX_HEX_CHALLENGE_RIBBON_TO_COIN);
		
	}

	/// <summary>
	/// After hiding the UI and map, a 60-unit wait passes before the chapter starts.
	/// </summary>
	private void onReach() {
        FxConstructionWallAnim.createWallFx (ModelPlayerEnum.PLAYER_1, 640f, 360f, 0xFFFFFF);
		JukeBox.playSound (ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_GET_IN_SOCKET);
		JukeBox.playSound (ModelSoundEnum.SFX_HEX_LEVEL_TRANSITION_OUT);

		visual.visible = false; 
		logicMap.hide ();
        CallbackWaitEffect.addWaitCallbackToActor(this, new Callback(StartFromSelectedChapter), 60f);
    }

	/// <summary>
	/// Returns ModelChapterEnum.NULL instead of failing when the map logic is missing or destroyed.
	/// </summary>
	public ModelChapter getModelChapterSelected() {
		if (logicMap == null) {
			return ModelChapterEnum.NULL;
		}
		if (logicMap.destroyed) {
			return ModelChapterEnum.NULL;
		}

		return this.logicMap.modelChapter;
	}

	/// <summary>
	/// Two ending chapters and CHAPTER_TOWER_3 open special scenes; any other chapter starts as a
	/// normal level.
	/// </summary>
	private void StartFromSelectedChapter () {
        destroyAndUnload();
        ModelChapter chapter = logicMap.modelChapter;
        if (chapter.isEquals(ModelChapterEnum.CHAPTER_ENDING_0)) {
            FullScreenVideo.createEndingVideo();
        } else if (chapter.isEquals(ModelChapterEnum.CHAPTER_ENDING_1)) {
            CreditsPartyScene.createParty();
        } else if (chapter.isEquals(ModelChapterEnum.CHAPTER_TOWER_3)) {
            new UI_GameOver_FakeTillItsOver();
        } else {
            NormalLevelScene.StartFromChapter(chapter);
        }
    }

	/// <summary>
	/// Unloads the chapter-select FLA, destroys the current scene and destroys this UI.
	/// </summary>
	private void destroyAndUnload() {
        UI_LoadingWithTips.unloadModelFla(ModelFlaEnum.JSB_INTERFACES_MAINMENUSTORYSELECTCHAPTER);
        MainGame.instance.gameSceneManager.destroyScene();
        destroy ();
	}

	private void nextChapter() {
		logicMap.nextChapterGroup ();
		refresh ();
	}

	private void prevChapter() {
		logicMap.prevChapterGroup ();
		refresh ();
	}

	/// <summary>
	/// Updates the header frame after any chapter-group change.
	/// </summary>
	override public void refresh() {
		base.refresh ();
		logicGoto.frame = getFrame ();
	}

	/// <summary>
	/// The first group shows frame 1, the last shows the final frame and every middle group shows
	/// frame 9. With only one group, isFirst wins and the result is 1.
	/// </summary>
	private int getFrame() {
		if (logicMap == null) {
			return 1;
		}
		if (logicMap.modelChapter.modelGroup.isFirst()) {
			return 1;
		}
		if (logicMap.modelChapter.modelGroup.isLast()) {
			return visual.totalFrames;
		}
		return 9;
	}

    /// <summary>
    /// Each accessor looks its child up by name on every call, with no caching.
    /// </summary>
    public MovieClip optionsMc { get { return (MovieClip) visual.getChildByName("optionsMc"); } }
    public MovieClip multiplayersMc { get { return (MovieClip) visual.getChildByName("multiplayersMc"); } }
    public MovieClip multiplayersSwitchMc { get { return (MovieClip)visual.getChildByName("multiplayersSwitchMc"); } }
    public MovieClip lTriggerMc { get { return (MovieClip)visual.getChildByName("lTriggerMc"); } }
    public MovieClip rTriggerMc { get { return (MovieClip)visual.getChildByName("rTriggerMc"); } }
}
