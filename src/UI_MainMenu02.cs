/*
 * Drives the main menu screen. The constructor starts the menu music, whose beats pulse the
 * progress view and the background, binds the mode buttons and queues a flash at frame 39.
 * Navigation runs on the shared logicGoto timeline: a handler jumps to the start of a segment,
 * sets a target frame and lets a button view or a reach callback finish the move. This screen then
 * destroys itself and creates the next one. Input counts only when logicGoto and viewMainMenuBtn
 * both report being on their frame and no popup is open.
 */
using UnityEngine;
using Rewired;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_MainMenu02 : UI_MainMenuBase
{
    /// <summary>
    /// Frame where the menu rests when idle; the constructor, the party return, the intro exit and
    /// skipToIdleForceFrame all send logicGoto back here.
    /// </summary>
    const int IDLE_FRAME = 81;

    /// <summary>
    /// Replaced by switchMusicToGuitar, so beat callbacks and later fades act on whichever instance
    /// was created last.
    /// </summary>
    public LogicMap_Music logicMusic;
    public ViewMainMenuProgress viewMainMenuProgress;
    public ViewUnlockProgress viewUnlock;
    public ViewMainMenuButton viewMainMenuBtn;
    /// <summary>
    /// Set just before the frame-39 callback is registered and cleared by skipToIdle, so skipping
    /// the intro cancels the flash in boom.
    /// </summary>
    private bool shouldBoom = false;

    private UI_MainMenu02(ModelFlashAnimation modelAnim)
        : base(modelAnim)
    {
        // onBeat is bound from construction, which is why it checks destroyed before touching
        // views.
        logicMusic = LogicMap_Music.create(UI_MainMenu02.getMusicToPlay(), new Callback(onBeat));
        logicMusic.fadeIn();
        logicGoto.frame = IDLE_FRAME;

        // Built in this order because viewUnlock takes viewMainMenuProgress as a dependency.
        viewMainMenuBtn = new ViewMainMenuButton(this, buttonMc);
        viewMainMenuProgress = new ViewMainMenuProgress(this, progressContainerMc);
        viewUnlock = new ViewUnlockProgress(this, unlockMc, viewMainMenuProgress);

        // In the promo build only the challenge button gets a handler; the story, playlist, party,
        // start-party and exit buttons are not initialised.
        bool isPromoVersion = VersionInfo.isVersionType(VersionInfo.VersionType.PROMO);
        if (!isPromoVersion)
            initButton(storyModeBtn, OnStoryMode);
        initButton(challengeModeBtn, OnChallengeMode);
        if (!isPromoVersion)
            initButton(playlistBtn, OnPlaylistMode);
        if (!isPromoVersion)
            initButton(partyBtn, OnPartyMode);
        if (!isPromoVersion)
            initButton(startPartyBtn, OnPartyModeStart);
        if (!isPromoVersion && isShowingExitBtn())
            initButton(exitBtn, OnExitGame);

        // These four visuals follow isShowingExitBtn, which returns true, so the exit graphics are
        // visible.
        mcExitBtnBG.visible = isShowingExitBtn();
        mcBoutExit.visible = isShowingExitBtn();
        txtExit.visible = isShowingExitBtn();
        exitBtn.visible = isShowingExitBtn();


        UI_Background.show();

        shouldBoom = true;
        // boom runs when the visual reaches frame 39; shouldBoom is read at that moment, not now.
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(boom), 39, visual);

        // Fix metaGameProgress
        MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.NULL;
        var viewStartText = new ViewStartText(this, startMc);
        // Runs after the views exist so the story button label is filled in.
        refresh();
    }

    public bool isShowingExitBtn()
    {
        return true;
    }

    public override void refresh()
    {
        base.refresh();
        // Both story text fields get the same label.
        storyTxt.text = getTextOfSotryBtn();
        storyTxt2.text = getTextOfSotryBtn();
    }

    /// <summary>
    /// Picks the label in priority order: a completed story gives chapter select, otherwise a fresh
    /// save gives new game, otherwise continue. toStory follows the same branching.
    /// </summary>
    private string getTextOfSotryBtn()
    {
        if (canShowStorySelect())
            return TextFactory.CHAPTER_SELECT.getText();

        if (MetaGameProgress.instance.metaStoryProgress.isNewGame())
            return TextFactory.NEW_GAME.getText();

        return TextFactory.AUTO_CONTINUE_0.getText();
    }

    void onBeat()
    {
        // Music can still deliver beats after destroy, so views are left alone once destroyed.
        if (destroyed)
            return;
        viewMainMenuProgress.animBeat();
        UI_Background.dance();
    }

    protected override void onIdle()
    {
        // After base idle handling, replays the over state on the current selection and starts the
        // unlock animation.
        base.onIdle();
        if (buttonGroup.selectedButton != null)
            buttonGroup.selectedButton.gotoAndPlay("over");
        viewUnlock.startAnim();
    }

    protected override void initCursorWait()
    {
        // The cursor appears after a wait of 90, not on a timeline frame.
        CallbackWaitEffect.addWaitCallFctToActor(this, initCursor, 90);
    }

    /// <summary>
    /// First half of a two-step music change: input is locked, the current music fades out over 120
    /// and a constant shake is stored so that switchMusicToGuitar can remove it.
    /// </summary>
    internal void shakeForGuitar()
    {
        this.enableInput(false);
        logicMusic.fadeToDestroy(120);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_EARTHQUAKE_LOOP);
        effectShakeForGuitar = EffectShakeConstant.addToActorConstant(this, 10, 0);
    }

    EffectShakeConstant effectShakeForGuitar = null;
    /// <summary>
    /// Second half: removes the shake if one was stored, re-enables input and starts new music from
    /// getMusicToPlay with playIfStopped instead of fadeIn.
    /// </summary>
    internal void switchMusicToGuitar()
    {
        if (effectShakeForGuitar != null)
            effectShakeForGuitar.destroyAndRemoveFromActor();
        this.enableInput(true);
        logicMusic = LogicMap_Music.create(UI_MainMenu02.getMusicToPlay(), new Callback(onBeat));
        logicMusic.playIfStopped();
    }
    
    public override void update()
    {
        // Back and options are polled only with input on, no popup open and both timelines
        // settled, so presses made during transitions are ignored.
        base.update();

        if (isListeningToInput == false)
            return;

        if (UIBase.hasAPopupUI())
            return;
        if (logicGoto.isOnFrame() == false)
            return;
        if (viewMainMenuBtn.isOnFrame() == false)
            return;

        checkBackInput();
        checkOptions();
    }

    /// <summary>
    /// Selection is frozen while party is open. Otherwise a move that lands on startPartyBtn is
    /// applied a second time, so normal navigation skips that button and only onPartyModeSelected
    /// selects it. Example: moving from partyBtn onto startPartyBtn continues one more step.
    /// </summary>
    public override void selectButtonMod(int mod)
    {
        if (isPartySelected())
            return;

        base.selectButtonMod(mod);

        if (buttonGroup.selectedButton == startPartyBtn)
            base.selectButtonMod(mod);
    }

    /// <summary>
    /// Back has two meanings. In party mode it reselects partyBtn and returns the button view to
    /// idle. Otherwise it leaves for the intro. The sound and vibration play in both cases.
    /// </summary>
    private void checkBackInput()
    {
        if (InputManager.inputBack() == false)
            return;
        if (logicGoto.isOnFrame() == false)
            return;
        if (viewMainMenuBtn.isOnFrame() == false)
            return;

        if (isPartySelected())
        {
            
            buttonGroup.selectButton(partyBtn);
            viewMainMenuBtn.backToIdleFromParty(new Callback(onIdleFromParty));
        }else
            backToIntro();
        ModelSoundEnum.playUIBackSound();
        PlayerManager.instance.SetBackVibrationToAllPlayers();
    }

    private void onIdleFromParty()
    {
        // Snaps the timeline to idle once the button view has finished leaving party mode.
        this.logicGoto.frame = IDLE_FRAME;
        this.logicGoto.quickGoto();        
        if (buttonGroup.selectedButton == partyBtn)
            buttonGroup.selectedButton.gotoAndPlay("over");
    }

    void checkOptions()
    {
        if (InputManager.inputOptions() == false)
            return;
        if (logicGoto.isOnFrame() == false )
            return;
        if( viewMainMenuBtn.isOnFrame() == false )
            return;

        // Constructing UI_OptionsNew is enough to open options; no reference is kept.
        new UI_OptionsNew();
        PlayerManager.instance.SetSelectVibrationToAllPlayers();
    }

    private void backToIntro()
    {
        // Jumps to idle first so that playing toward frame 124 starts from a known point. On
        // reaching it, toTitleQuick swaps in the intro. Input stays off for the rest of this
        // screen's life.
        logicGoto.frame = IDLE_FRAME;
        logicGoto.quickGoto();
        logicGoto.frame = 124;
        logicGoto.callbackOnReach = new Callback(toTitleQuick);
        viewMainMenuBtn.backToIntro();

        enableInput(false);
        
    }

    /// <summary>
    /// True only when the button view is in party state and logicGoto is settled; during a
    /// transition it reports false.
    /// </summary>
    public bool isPartySelected()
    {
        if (viewMainMenuBtn.isPartySelected() == false)
            return false;
        if (logicGoto.isOnFrame() == false)
            return false;
        return true;
    }

    void OnStoryMode()
    {
        if (canInput() == false)
            return;

        if( isPartySelected() )
            return;

        animBtnShakeLeft( storyModeBtn );
        
        // STORY is recorded before the transition; toStory later sets it again on the branches
        // that leave for a level.
        MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.STORY;
        gotoStoryMode();
        shakeUI(this);
    }

    private void gotoStoryMode(){
        this.enableInput(false);
        // The transition calls toStory when it finishes; input stays disabled until this screen is
        // destroyed.
        new UI_MainMenu_Transition(this, new Callback(toStory), TextFactory.STORY_MODE.getText() );
    }

    /// <summary>
    /// Three exits. The promo build starts the first tutorial chapter. A completed story opens
    /// chapter select without scheduling the menu asset unload. Any other case continues the saved
    /// story.
    /// </summary>
    private void toStory(){
        this.destroy();
        UI_Background.hide();

        if (VersionInfo.isPromoVersionType())
        {
            UI_MainMenuBase.unloadMainMenuFlaAfterDelay();
            MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.STORY;
            NormalLevelScene.StartFromChapter( ModelChapterEnum.CHAPTER_TUTO_0);
        }
        else if(canShowStorySelect())
        {
            MainGame.instance.showStorySelect();
            EffectFlashColor.create(0x000000, 30);
        }
        else
        {
            UI_MainMenuBase.unloadMainMenuFlaAfterDelay();
            MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.STORY;
            NormalLevelScene.continueMainGame();
            EffectFlashColor.create(0x000000, 30);
        }
    }

    private bool canShowStorySelect()
    {
        if(MetaGameProgress.instance.metaStoryProgress.hasCompletedStoryMode)
            return true;

        return false;
    }

    
    void OnChallengeMode()
    {
        if (isPartySelected())
            return;
        if (canInput() == false)
            return;
        ModelSoundEnum.playUIOkSoundLoud();
        viewMainMenuBtn.toChallenge( new Callback( toChallengeMode ));

        // Jumps to 249 and plays toward 300 while the button view animates; toChallengeMode is
        // called by the button view, not by reaching a frame.
        logicGoto.frame = 249;
        logicGoto.quickGoto();
        logicGoto.frame = 300;        
    }

    private void toChallengeMode(){
        UI_MainMenu02_Challenge.create();
        destroy();
    }


    void OnPlaylistMode()
    {
        if (isPartySelected())
            return;
        if (canInput() == false)
            return;
        // Music fades to 0 over 120 here because UI_Practice replaces the menu; backFromPractice
        // fades it back to 1.
        this.enableInput(false);
        ModelSoundEnum.playUIOkSoundLoud();
        viewMainMenuBtn.toPlaylist(new Callback(gotoPractice));

        logicGoto.frame = 126;
        logicGoto.quickGoto();
        logicGoto.frame = 170;
        logicMusic.fadeTo(0, 120);
        
    }
   
    void OnPartyMode()
    {
        if (isPartySelected())
            return;
        if (canInput() == false)
            return;
        ModelSoundEnum.playUIOkSoundLoud();
        // Stays on this screen: the button view opens the party layout, then onPartyModeSelected
        // moves the selection to startPartyBtn.
        viewMainMenuBtn.toPartyMode(new Callback(onPartyModeSelected));
    }

    void OnPartyModeStart()
    {
        if (canInput() == false)
            return;
        animBtnShakeLeft(startPartyBtn);
        this.enableInput(false);
        new UI_MainMenu_Transition(this, new Callback( gotoParty ), TextFactory.AUTO_PARTY_0.getText());
    }

    private void OnExitGame()
    {
        if (canInput() == false)
            return;

        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }


    void showBigTextAnim()
    {
        // The lets-go screen gets gotoParty as its end callback and onPunch for its punch moment,
        // which removes this menu and stops the music.
        var ui = UI_SelectYourBeat.createLetsgo(new Callback( gotoParty ));
        ui.callbackOnPunch = new Callback(onPunch);
    }

    private void onPunch()
    {
        this.destroy();
        UI_Background.hide();
        logicMusic.stopMusic();
    }

    void onPartyModeSelected()
    {
        buttonGroup.selectButton(startPartyBtn);
        startPartyBtn.gotoAndPlay("over");
    }

    #region button mc
    /// <summary>
    /// Each accessor looks up the child by name on every call and casts it, so the names must match
    /// the instance names in the animation.
    /// </summary>
    public ButtonSelect storyModeBtn
    {
        get { return (ButtonSelect) buttonMc.getChildByName("storyModeBtn"); }
    }
    public MovieClip storyTxtMc
    {
        get { return (MovieClip)storyModeBtn.getChildByName("txtMc"); }
    }
    public MovieClip storyTxtMc2
    {
        get { return (MovieClip)storyModeBtn.getChildByName("txtMc2"); }
    }

    /// <summary>
    /// Two levels deep: storyModeBtn, then txtMc, then txt.
    /// </summary>
    public TextField storyTxt
    {
        get { return (TextField)storyTxtMc.getChildByName("txt"); }
    }
    public TextField storyTxt2
    {
        get { return (TextField)storyTxtMc2.getChildByName("txt"); }
    }
    public ButtonSelect challengeModeBtn
    {
        get { return (ButtonSelect)buttonMc.getChildByName("challengeModeBtn"); }
    }
    public ButtonSelect playlistBtn
    {
        get { return (ButtonSelect)buttonMc.getChildByName("playlistBtn"); }
    }
    public ButtonSelect partyBtn
    {
        get { return (ButtonSelect)buttonMc.getChildByName("partyBtn"); }
    }
    public ButtonSelect startPartyBtn
    {
        get { return (ButtonSelect)buttonMc.getChildByName("startPartyBtn"); }
    }
    public ButtonSelect exitBtn
    {
        get { return (ButtonSelect)buttonMc.getChildByName("exitBtn"); }
    }
    public DisplayObject mcExitBtnBG
    {
        get { return buttonMc.getChildByName("mcExitBtnBG"); }
    }
    public DisplayObject mcBoutExit
    {
        get { return buttonMc.getChildByName("mcBoutExit"); }
    }
    public MovieClip txtExit
    {
        get { return (MovieClip)buttonMc.getChildByName("txtExit"); }
    }
    #endregion

    /// <summary>
    /// Hidden by createSkipIntro.
    /// </summary>
    public MovieClip startTextMc
    {
        get { return (MovieClip)visual.getChildByName("startTextMc"); }
    }

    public MovieClip startMc
    {
        get { return (MovieClip)startTextMc.getChildByName("startMc"); }
    }
    public MovieClip progressContainerMc
    {
        get { return (MovieClip)visual.getChildByName("progressContainerMc"); }
    }
    public MovieClip unlockMc
    {
        get { return (MovieClip)visual.getChildByName("unlockMc"); }
    }

    public MovieClip buttonMc
    {
        get { return (MovieClip)visual.getChildByName("buttonMc"); }
    }

    /// <summary>
    /// Destroys last, after the party start and the flash are launched.
    /// </summary>
    void gotoParty(){
        unloadMainMenuFlaAfterDelay();
        MainGame.instance.StartParty();

        EffectFlashColor.create(0x000000, 30);


        destroy();
    }
    void toTitleQuick()
    {
        // Destroys first so the two menus never overlap; skipToEnd puts the new intro straight
        // into its final state.
        destroy();
        UI_MainMenu_Intro intro = UI_MainMenu_Intro.createIntroNoLoading();
        intro.skipToEnd();
    }
    void boom()
    {
        if( shouldBoom )
            EffectFlashColor.create2(0xffffff, 5, 0.25f);
    }

    public override void skipToIdle()
    {
        // Used when the intro is skipped: buttons animate in faster and the pending frame-39 flash
        // is cancelled.
        base.skipToIdle();
        viewMainMenuBtn.animStartQuicker();
        shouldBoom = false;
    }

    public void backFromPractice()
    {
        // Plays the return segment from 190 to 245, then forces idle. The music fades back to full
        // over 60 if a component exists, reversing the fade in OnPlaylistMode.
        logicGoto.frame = 190;
        logicGoto.quickGoto();
        logicGoto.frame = 245;
        logicGoto.callbackOnReach = new Callback(skipToIdleForceFrame);

        if(logicMusic.musicComponent != null)
            logicMusic.musicComponent.fadeTo(1, 60);
    }

    public void backFromChallenge()
    {
        // Same pattern with the segment from 350 to 370, plus the faster button intro; the
        // challenge screen calls this right after create.
        logicGoto.frame = 350;
        logicGoto.quickGoto();
        logicGoto.frame = 370;
        logicGoto.callbackOnReach = new Callback(skipToIdleForceFrame);
        viewMainMenuBtn.animStartQuicker();

        if (logicMusic.musicComponent != null)
            logicMusic.musicComponent.fadeTo(1, 60);
    }

    private void skipToIdleForceFrame()
    {
        // Retargets IDLE_FRAME with onIdle as the reach callback, runs the base skip, then
        // rebuilds the visual so the jump shows at once.
        logicGoto.frame = IDLE_FRAME;
        logicGoto.callbackOnReach = new Callback(onIdle);
        base.skipToIdle();
        visual.ConstructFrame();
    }

    void afterAlpha()
    {
    }

    private void gotoPractice()
    {
        this.destroy();
        new UI_Practice();
    }
    
    private bool canInput()
    {
        // All four checks must pass. Example: while the challenge segment plays from 249 to 300,
        // logicGoto is not on frame, so a second press is ignored.
        if (this.isListeningToInput == false)
            return false;
        if (logicGoto.isOnFrame() == false)
            return false;
        if (viewMainMenuBtn.isOnFrame() == false)
            return false;
        if (UIBase.hasAPopupUI())
            return false;

        return true;
    }

    public static UI_MainMenu02 createFromPractice()
    {
        UI_MainMenu02 ui = create();
        // Runs after the constructor's IDLE_FRAME setup and overrides it with the return segment.
        ui.backFromPractice();
        return ui;
    }
    public static UI_MainMenu02 create(){
        UI_MainMenu02 ui = new UI_MainMenu02(ModelFlashAnimationEnum.UI_MAINMENU_02);
        return ui;
    }

    private static void createSkipIntro()
    {
        UI_MainMenu02 ui = create();
        // Hides the start prompt; loadAndCreateSkipIntro uses this as the loading callback.
        ui.startTextMc.visible = false;
    }

    public static void loadAndCreateSkipIntro()
    {
        UI_LoadingWithTips.loadMainMenuAssets(new Callback(createSkipIntro));
    }
}
