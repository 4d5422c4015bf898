/*
 * Runs the challenge submenu. It plays its own beat music, shows the player's beat point bank and
 * offers local, online, friends and community entries through a button selector view. Friends and
 * community open a room panel in place of the selector, and closing a panel reopens it. Local and
 * online leave through a transition. Back plays the closing timeline and recreates UI_MainMenu02
 * in its return-from-challenge state. Network entries switch to single-player first and, if Steam
 * is not initialised, replace all UI with the pirated-game screen.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_MainMenu02_Challenge : UI_MainMenuBase
{

    private const bool COMMUNITY_BUTTON_DISABLED =  false;
    
    public ViewContentRoom viewContentRoom;
    public ViewCommunityRoom viewCommunityRoom;

    public ViewChallengeBtnSelector viewBtnSelector;
    public LogicMap_Music logicMusic;

    public ViewChallengeBankInUI viewChallengeBank;
    public ViewBeatPointsBank viewBank;

    /// <summary>
    /// An instance field rather than a const; initCursorWait uses the frame just before it.
    /// </summary>
    int IDLE_FRAME = 55;

    public UI_MainMenu02_Challenge(ModelFlashAnimation visualId)
        : base(visualId)
    {
        logicMusic = LogicMap_Music.create(getMusicToPlay(), new Callback(onBeat));
        logicMusic.fadeIn();

        viewContentRoom = new ViewContentRoom(this, contentRoomMc);
        viewCommunityRoom = new ViewCommunityRoom(this, menuCommunityMc);
        viewBtnSelector = new ViewChallengeBtnSelector(this, btnContainerMc);

        viewBank = new ViewBeatPointsBank(this, bpBankMc);
        // Shows the current profile bp with no animation; viewChallengeBank plays any pending
        // change from onIdle.
        viewBank.quickSetValue(MetaGameProgress.instance.metaPlayerProfile.bp);

        viewChallengeBank = new ViewChallengeBankInUI(this, viewBank, bankAnimMc);

        // The promo build binds only the global matchmaking button.
        bool isPromoVersion = VersionInfo.isVersionType(VersionInfo.VersionType.PROMO);

        if (!isPromoVersion)
            initButton(viewBtnSelector.localCouchBtn, OnLocalCouch);
        initButton(viewBtnSelector.globalMatchMakingBtn, onOnline);
        if (!isPromoVersion)
            initButton(viewBtnSelector.friendsBtn, onFriends);
        if (!isPromoVersion)
            initButton(viewBtnSelector.localWirelessBtn, OnLocalWireless);

        logicGoto.frame = IDLE_FRAME;
        UI_Background.show();
        refresh();
    }

    void onBeat()
    {
        if (destroyed)
            return;
        UI_Background.dance();
    }

    public override void selectButtonMod(int mod)
    {
        // Frozen while either room panel is open. A move that lands on a panel's createBtn is
        // applied a second time, so selector navigation skips those buttons.
        if (viewContentRoom.isOpen() || viewCommunityRoom.isOpen())
            return;

        base.selectButtonMod(mod);

        if (buttonGroup.selectedButton == viewContentRoom.createBtn || buttonGroup.selectedButton == viewCommunityRoom.createBtn)
            base.selectButtonMod(mod);
    }

    /// <summary>
    /// Returns true after replacing all UI with the pirated screen when SteamManager is not
    /// initialised; callers abort on true.
    /// </summary>
    bool checkPiratedVersion() {
        if (SteamManager.Initialized)
            return false;

        UI_PiratedGame.killAllAndCreateUI();
        return true;
    }


    private void openCommunityRoomToLoading()
    {
        // Ignored while the panel animates or is already open. Input stays off until closing
        // reopens the selector and AfterOpenBtnSelector runs.
        if (viewCommunityRoom.isPlayingAnim())
            return;
        if (viewCommunityRoom.isOpen())
            return;

        viewBtnSelector.close();
        enableInput(false);

        viewCommunityRoom.open();
    }

    private void openCommunityRoomToIdle()
    {
        openCommunityRoomToLoading();
        // Opening is followed at once by the loading-complete animation, so no loading stage is
        // shown.
        viewCommunityRoom.loadingCompleteAnim();
    }

    public void closeCommunityRoomSelector(bool force = false)
    {
        // force bypasses both checks so the panel can be closed mid-animation or when not open.
        // The single-player flag set by ForceSinglePlayer is cleared.
        if (!force && viewCommunityRoom.isPlayingAnim())
            return;
        if (!force && !viewCommunityRoom.isOpen())
            return;

        MainGame.m_singlePlayerMode = false;
        viewCommunityRoom.close();
        viewBtnSelector.open(new Callback(AfterOpenBtnSelector));
    }

    private void AfterOpenBtnSelector()
    {
        // Both close paths end here, so the community panel is reset even after the content panel
        // closes.
        viewCommunityRoom.Reset();
        enableInput(true);
        refresh();
    }

    public void openRoomSelectorToLoading()
    {
        if (viewContentRoom.isPlayingAnim())
            return;
        if (viewContentRoom.isOpen())
            return;

        viewBtnSelector.close();
        enableInput(false);

        viewContentRoom.open();
    }

    public void openRoomSelectorToIdle()
    {
        openRoomSelectorToLoading();
        viewContentRoom.loadingCompleteAnim();

        
    }

    public void closeRoomSelector(bool force=false)
    {
        // Unlike the community close, input and refresh are also restored at once, before
        // AfterOpenBtnSelector runs them again.
        if (!force && viewContentRoom.isPlayingAnim())
            return;
        if (!force && viewContentRoom.isOpen() == false)
            return;

        MainGame.m_singlePlayerMode = false;
        viewContentRoom.close();
        viewBtnSelector.open(new Callback(AfterOpenBtnSelector));
        enableInput(true);
        refresh();
    }

    void OnCreateRoom()
    {
    }

    
    void onFriends()
    {
        // Checks run in order: selector open, no popup, Steam present. The game type is assigned
        // after the panel opens.
        if (viewBtnSelector.isOpen()==false)
            return;
         if (canInput() == false)
            return;
        if (checkPiratedVersion())
            return;
        animBtnShakeRight(viewBtnSelector.friendsBtn);

        ModelSoundEnum.playUIOkSoundLoud();
        ForceSinglePlayer();
        openRoomSelectorToIdle();
        viewContentRoom.modelGameType = ModelArcadeGamePlayTypeEnum.CHALLENGE_FRIENDS_PRIVATE;
    }

    void OnLocalWireless()
    {
        if (viewBtnSelector.isOpen() == false)
            return;
        if (canInput() == false)
            return;
        if (checkPiratedVersion())
            return;
        // Routes to the community panel, not the content room.
        animBtnShakeRight(viewBtnSelector.localWirelessBtn);

        ModelSoundEnum.playUIOkSoundLoud();
        ForceSinglePlayer();
        openCommunityRoomToIdle();
    }

    private void ForceSinglePlayer() {

        // Keeps only the first local player connected; the close methods set the flag back to
        // false.
        MainGame.m_singlePlayerMode = true;
        PlayerManager.instance.DisconnectAllLocalPlayersButFirst();
    }

    protected override void initCursorWait()
    {
        // The cursor appears one frame before the idle frame.
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(initCursor), IDLE_FRAME-1, visual); 
    }

    public override void update()
    {
        // Unlike the main menu, back is not held by timeline state here; checkBackInput only waits
        // for panel animations.
        base.update();

        if (isListeningToInput == false)
            return;

        if (UIBase.hasAPopupUI())
            return;

        checkBackInput();
        checkOptions();
    }

    void checkBackInput()
    {
        if (viewContentRoom.isPlayingAnim())
            return;
        if (viewCommunityRoom.isPlayingAnim())
            return;
        if (InputManager.inputBack() == false)
            return;

        // Back always leaves for the main menu, even with a room panel open.
        closeToMainMenu();
    }

    void checkOptions()
    {
        if (InputManager.inputOptions() == false)
            return;

        if (logicGoto.isOnFrame() == false)
            return;

        new UI_OptionsNew();
        PlayerManager.instance.SetSelectVibrationToAllPlayers();
    }

    private void closeToMainMenu()
    {
        // Jumps to 105 and plays to the last frame; on reaching it, toMainMenuFirstQuick swaps
        // screens.
        logicGoto.frame = 105;
        logicGoto.quickGoto();
        logicGoto.setFrameToLast();
        logicGoto.callbackOnReach = new Callback(toMainMenuFirstQuick);


        enableInput(false);

        ModelSoundEnum.playUIBackSound();
        PlayerManager.instance.SetBackVibrationToAllPlayers();
    }

    protected override void onIdle()
    {
        base.onIdle();

        buttonGroup.selectedButton.gotoAndPlay("over");

        // When the bank has a pending animation, input and selector details stay hidden until
        // onBack.
        if (viewChallengeBank.hasToPlay())
        {
            enableInput(false);
            viewChallengeBank.playAnim(new Callback( onBack ));
            viewBtnSelector.showDetails(false);
        }
    }

    private void onBack()
    {
        // Clears the pending rewards and saves only after the bank animation ends, then restores
        // input.
        MetaGameProgress.instance.metaRewardAnimation.clearBank();
        SaveGameManager.instance.Save();
        enableInput(true);

        viewBtnSelector.showDetails(true);
    }

    private void toMainMenuFirstQuick()
    {
        // Destroys before building the main menu, which then plays its return segment.
        this.destroy();
        var ui = UI_MainMenu02.create();
        ui.backFromChallenge();
    }

    void OnLocalCouch()
    {
        if (canInput() == false)
            return;
        if (viewBtnSelector.isOpen()==false)
            return;
        // Local play skips the Steam check and ForceSinglePlayer, so every local player stays
        // connected.
        animBtnShakeRight(viewBtnSelector.localCouchBtn);

        enableInput(false);
        new UI_MainMenu_Transition(this, new Callback( onLocal ), TextFactory.AUTO_CHALLENGE_RUN.getText());
    }

    private void onLocal()
    {
        // Starts a fresh beat point run typed as a local challenge before the game begins.
        MetaGameProgress.instance.metaBeatPointResult.startRunNew( ModelArcadeGamePlayTypeEnum.CHALLENGE_LOCAL );
        unloadMainMenuFlaAfterDelay();
        MainGame.instance.StartChallenge();
        destroy();
    }

    void onOnline()
    {
        if (viewBtnSelector.isOpen() == false)
            return;

        if (canInput() == false)
            return;
        if (checkPiratedVersion())
            return;
        animBtnShakeRight(viewBtnSelector.globalMatchMakingBtn);
        // Switches to single-player before the transition; gotoOnline opens matchmaking.
        ForceSinglePlayer();
        enableInput(false);
        new UI_MainMenu_Transition(this, new Callback(gotoOnline), TextFactory.AUTO_CHALLENGE_RUN.getText());
    }

    private bool canInput()
    {
        // Here only an open popup blocks input.
        if (UIBase.hasAPopupUI())
            return false;
        return true;
    }

    private void gotoOnline()
    {
        unloadMainMenuFlaAfterDelay();
        EffectFlashColor.create(0x000000, 60);
        new UI_MatchMakingWaiting();
        
        destroy();
    }

    public override void refresh()
    {
        base.refresh();

        refreshBtnsText();
    }

    private void refreshBtnsText() {

        // viewBtnSelector is null until the constructor creates it, so an earlier refresh sets no
        // text.
        if (viewBtnSelector == null)
            return;

        LocalWirelessTxt.text = TextFactory.ONLINE_WITH_COMMUNITY.getText();
        viewBtnSelector.friendsBtn_detailsTxt.text = TextFactory.AUTO_JOIN_CREATE_FRIENDS.getText();
        viewBtnSelector.globalMatchMaking_detailsTxt.text = TextFactory.AUTO_GLOBAL_MATCHMAKING_DESC.getText();
    }

    public override bool canChangeSelectedButton()
    {
        // Selection changes wait for the selector animation and for any popup to close.
        if (viewBtnSelector.isAnimating())
            return false;
        if (canInput() == false)
            return false;
        return true;
    }


    #region mc

    /// <summary>
    /// Children are looked up by name on every access, so the names must match the animation's
    /// instance names.
    /// </summary>
    public MovieClip contentRoomMc
    {
        get { return (MovieClip)visual.getChildByName("contentRoomMc"); }
    }
    public MovieClip menuCommunityMc
    {
        get { return (MovieClip)visual.getChildByName("menuCommunityMc"); }
    }
    public MovieClip btnContainerMc
    {
        get { return (MovieClip)visual.getChildByName("btnContainerMc"); }
    }


    public MovieClip bankAnimMc
    {
        get { return (MovieClip)visual.getChildByName("bankAnimMc"); }
    }
    public MovieClip bpBankMc
    {
        get { return (MovieClip)visual.getChildByName("bpBankMc"); }
    }

    public MovieClip mcLocalWirelessTxt
    {
        get { return (MovieClip)visual.getChildByName("mcLocalWirelessTxt"); }
    }
    
    public TextField LocalWirelessTxt
    {
        get { return (TextField)mcLocalWirelessTxt.getChildByName("txt"); }
    }
    
    
    #endregion

    public static UI_MainMenu02_Challenge create()
    {
        return new UI_MainMenu02_Challenge(ModelFlashAnimationEnum.UI_MAINMENU_CHALLENGE);
    }

    public static void createSkipIntro()
    {
        // Builds the screen directly rather than through create, then skips straight to idle.
        UI_MainMenu02_Challenge ui = new UI_MainMenu02_Challenge(ModelFlashAnimationEnum.UI_MAINMENU_CHALLENGE);
        ui.skipToIdle();
    }

    internal static void loadAndCreateSkipIntro()
    {
        UI_LoadingWithTips.loadMainMenuAssets(new Callback(createSkipIntro));
    }
}
