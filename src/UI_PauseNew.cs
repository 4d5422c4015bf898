/*
 * Runs the in-game pause menu. A column of buttons sits on the left, and an options panel on the
 * right shows content for whichever button is selected. Mouse clicks arrive through initButton and
 * selectAndCall. Pad and keyboard movement arrive through the LogicListScroll callbacks, and
 * confirm and back arrive through update. Each path ends in refresh, which picks the panel
 * content, rewrites the mode-specific labels and moves the cursor. Leaving the level asks for
 * confirmation in a UI_PopUpNew popup. On yes, the popup closes, then this menu closes, then a
 * black fade runs whose callback tears down the scene, unloads the song's assets and opens the
 * next screen.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;

public class UI_PauseNew : UIOpenClose{

    /// <summary>
    /// Buttons in the order initButton added them; selectNext and selectPrev step through this
    /// order, and refresh and onOk compare selectedButton against the named getters below.
    /// </summary>
    public ButtonSelectGroup buttonGroup = new ButtonSelectGroup();
    /// <summary>
    /// Right-hand panel; while it is active it has its own selected button, and the column
    /// navigation and OK handling in this class step aside.
    /// </summary>
    private ViewOptionContent viewOptionsContent;
    private ViewPlaylistSongName viewPauseHeaderSong;
    /// <summary>
    /// The paused checkpoint. UnloadLevelAssets sets it to null, after which isTillItsOver returns
    /// false and PausedModelStoryCheckpoint returns null.
    /// </summary>
    private ModelStoryCheckpoint modelSong;
    /// <summary>
    /// Shared cursor that jumps between the button column and the selected panel button.
    /// </summary>
    private ViewUICursorDynamicGroup viewUICursor;
    //Sub objects
    private EffectObject blurBgd;

    /// <summary>
    /// Run after the menu finishes closing from Resume, back or Options, and called directly by
    /// restart; restart checks it for null before calling.
    /// </summary>
    public Callback callbackOnResume;
    /// <summary>
    /// Scratch point shared across calls: setPosOfCursor overwrites it and refreshCursor reads it
    /// right after.
    /// </summary>
    Point pos = new Point();
    /// <summary>
    /// Turns navigation input into OnSelectDown and OnSelectUp calls.
    /// </summary>
    private LogicListScroll listScroll;
    private bool wasAssistOn = false;

    /// <summary>
    /// Order matters here: the header, cursor and panel views must exist before buttons are
    /// registered, selectButtonFromIndex(0) picks settingsBtn because it is added first, and the
    /// final refresh reads all of them.
    /// </summary>
    public UI_PauseNew(ModelStoryCheckpoint pModelSong) : base(ModelFlashAnimationEnum.UI_PAUSENEW_ANIM) {

        this.modelSong = pModelSong;
        viewPauseHeaderSong = new ViewPlaylistSongName(this, pauseHeaderMc);
        viewPauseHeaderSong.modelSong = modelSong.modelSoundTrack;
        viewPauseHeaderSong.refresh();
        //
        viewUICursor = new ViewUICursorDynamicGroup(this, visual);
        // The cursor starts on the settings row, matching the button selected below.
        viewUICursor.gotoY(settingsBtn.y);
        viewUICursor.animFromOutsideScreen();
        viewUICursor.otherPlayerGotFast = true;
        //
        viewOptionsContent = new ViewOptionContent(this, panelContainerMc);
        viewOptionsContent.CloseContentCallback = new Callback(ContentClosed);
        //
        listScroll = new LogicListScroll();
        // Popups do not switch off scrolling on their own; onExit and OnBackToTitleScreen switch
        // listScroll off, and giveContoolBackAfterCancelQuestion switches it back on.
        listScroll.disabledByPopups = false;
        listScroll.selectDownCallback = new Callback(OnSelectDown);
        listScroll.selectUpCallback = new Callback(OnSelectUp);
        addComponent(listScroll);

        // Registration order sets the group order: settings, controls, casual mode, credits (when
        // present), resume, exit, back to title.
        initButton(settingsBtn, onFocusPanelMouse);
        // Clicking controls only selects it; refresh then shows the controls content, and onOk
        // also takes no action for it.
        initButton(controlsBtn, doNothing);
        initButton(casualModeBtn, onFocusPanelMouse);
        // Promo builds leave credits out of the group, so navigation never lands on it.
        if (!VersionInfo.isPromoVersionType())
        {
            initButton(creditsBtn, doNothing);
        }
        initButton(resumeBtn, closeFromResume);
        initButton(exitBtn, onExit);
        initButton(backToTitleBtn, OnBackToTitleScreen);

        contentMc.gotoAndStop(1);
        new ViewButtonTutoOptions(this, optionsTutoMc2);
        buttonGroup.selectButtonFromIndex(0);
        //
        renderComponent.animView.addChildOnNewParent(DefaultMainGame.UI_CONTAINER_ABOVE);
        //Add to blur container
        blurBgd = new EffectObject();
        DefaultMainGame.UI_CONTAINER_BLUR.addChildAt(blurBgd, 0);
        //
        isListeningToInput = false;
        CallbackTimerEffect.addWaitCallFctToActor(this, EnableInput, 200, false);
        //
        refresh();
    }

    public ModelStoryCheckpoint PausedModelStoryCheckpoint {
        get { return this.modelSong; }
    }

    private void EnableInput()
    {
        isListeningToInput = true;
    }

    /// <summary>
    /// Takes the blur object out of its container before the base teardown; a second call would
    /// fail because blurBgd is already null.
    /// </summary>
    public override void destroy() {
        DefaultMainGame.UI_CONTAINER_BLUR.removeChild(blurBgd);
        blurBgd.Destroy();
        blurBgd = null;
        base.destroy();
    }

    /// <summary>
    /// Takes a button out of navigation, dims its last child to 0.3 alpha and hides its active
    /// highlight; the button itself stays on screen.
    /// </summary>
    void disableBtn(ButtonSelect b) {
        buttonGroup.removeButton(b);
        b.select();
        b.getChildAt(b.numChildren - 1).alpha = 0.3f;
        setActiveVisible(b, false);
    }

    /// <summary>
    /// Closes with callbackOnResume, which runs once the close animation has finished.
    /// </summary>
    void closeFromResume() {
        closeWithCallbackOnEnd(callbackOnResume);
    }

    /// <summary>
    /// In a "till it's over" checkpoint, exit is refused with a shake and input stays on. Otherwise
    /// input and scrolling stop until the popup is answered. The popup depends on the mode: story
    /// goes back to the map, playlist restarts, challenge and party leave, and any other type,
    /// including NULL when no scene exists, leaves to the title screen.
    /// </summary>
    void onExit() {
        if (isTillItsOver()) {
            EffectShakeUI.addToActor(this, exitBtn, 25, 25);
            return;
        }
        enableInput(false);
        listScroll.enabled = false;
        ModelSoundEnum.playUIOkSoundSmall();
        //
        ModelArcadeGamePlayType type = getGamePlayType();
        if (type.isStoryMode() ){
            // The yes callback closes this menu first and runs leaveStory once that close ends;
            // the popup has already closed itself before calling it.
            UI_PopUpNew.createBackToMap(new Callback<Callback>(closeWithCallbackOnEnd, new Callback(leaveStory)),
                new Callback(onLeaveStageNo));
        } else if (type.isPlaylist())
        {
            UI_PopUpNew.createRestartLevel(new Callback<Callback>(closeWithCallbackOnEnd, new Callback(restart)),
                new Callback(onLeaveStageNo));
        }else if (type.isChallenge())
        {
            UI_PopUpNew.createLeaveChallenge(new Callback<Callback>(closeWithCallbackOnEnd, new Callback(leaveChallenge)),
               new Callback(onLeaveStageNo));
        }else if (type.isPartyMode())
        {
            UI_PopUpNew.createLeavePartyMode(new Callback<Callback>(closeWithCallbackOnEnd, new Callback(leaveParty)),
               new Callback(onLeaveStageNo));
        } else{
            UI_PopUpNew.createLeaveStage(new Callback<Callback>(closeWithCallbackOnEnd, new Callback(leaveToTitleScreen)),
               new Callback(onLeaveStageNo));
        }
        
    }

    /// <summary>
    /// A "no" answer hands input back to the still-open menu.
    /// </summary>
    private void onLeaveStageNo() {
        giveContoolBackAfterCancelQuestion();
    }

    /// <summary>
    /// Works like onExit with different targets: story quits to the title instead of the map, and
    /// playlist leaves to the practice screen instead of restarting. It has no "till it's over"
    /// guard.
    /// </summary>
    void OnBackToTitleScreen()
    {
        enableInput(false);
        listScroll.enabled = false;
        ModelSoundEnum.playUIOkSoundSmall();
        //
        ModelArcadeGamePlayType type = getGamePlayType();
        if (type.isStoryMode())
        {
            UI_PopUpNew.createQuitToTitle(new Callback<Callback>(closeWithCallbackOnEnd, new Callback(leaveToTitleScreen)),
                new Callback(onLeaveStageNo));
        }
        else if (type.isPlaylist())
        {
            UI_PopUpNew.createLeavePlaylist(new Callback<Callback>(closeWithCallbackOnEnd, new Callback(leavePlaylist)),
                new Callback(onLeaveStageNo));
        }
        else if (type.isChallenge())
        {
            UI_PopUpNew.createLeaveChallenge(new Callback<Callback>(closeWithCallbackOnEnd, new Callback(leaveChallenge)),
               new Callback(onLeaveStageNo));
        }
        else if (type.isPartyMode())
        {
            UI_PopUpNew.createLeavePartyMode(new Callback<Callback>(closeWithCallbackOnEnd, new Callback(leaveParty)),
               new Callback(onLeaveStageNo));
        }
        else
        {
            UI_PopUpNew.createQuitToTitle(new Callback<Callback>(closeWithCallbackOnEnd, new Callback(leaveToTitleScreen)),
               new Callback(onLeaveStageNo));
        }

    }

    private void OnBackToTitleScreenNo()
    {
        giveContoolBackAfterCancelQuestion();
    }

    /// <summary>
    /// Undoes the enableInput(false) and listScroll.enabled = false done before a popup opens.
    /// </summary>
    private void giveContoolBackAfterCancelQuestion()
    {
        enableInput(true);
        listScroll.enabled = true;
    }

    /// <summary>
    /// Tutorial checkpoints go back to the title screen; every other story checkpoint returns to
    /// the map. The chosen teardown runs when the black fade ends.
    /// </summary>
    void leaveStory()
    {
        Callback toMapCallback = null;
        if (modelSong.isTutorial())
        {
            toMapCallback = new Callback(toTitleScreen);
        }else
        {
            toMapCallback = new Callback(toMap);
        }
        //
        EffectFlashColorFadeIn.create(Colors.black, 30, toMapCallback).relativeToGameSpeed = false;
    }

    /// <summary>
    /// Party mode has no screen of its own to return to and uses the title-screen path.
    /// </summary>
    private void leaveParty()
    {
        leaveToTitleScreen();
    }

    void leaveToTitleScreen(){
        EffectFlashColorFadeIn.create(Colors.black, 30, new Callback(toTitleScreen)).relativeToGameSpeed = false;
    }

    void leaveChallenge()
    {
        EffectFlashColorFadeIn.create(Colors.black, 30, new Callback(toTitleScreenFromChallenge)).relativeToGameSpeed = false;
    }

    void leavePlaylist()
    {
        EffectFlashColorFadeIn.create(Colors.black, 30, new Callback(toPlaylist)).relativeToGameSpeed = false;
    }

    /// <summary>
    /// Runs the resume callback first and then restarts the song. It neither fades nor unloads
    /// assets, and it returns quietly if no game scene exists.
    /// </summary>
    void restart()
    {
        if (callbackOnResume != null)
        {
            callbackOnResume.call();
        }
        if (MainGame.instance.gameSceneManager.gameScene == null) {
            return;
        }
        // The cast returns null if the scene holds no ActorArcadeLevelLogic, so the next line
        // would then fail.
        ActorArcadeLevelLogic logic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorArcadeLevelLogic)) as ActorArcadeLevelLogic;
        logic.restartSong();
    }

    /// <summary>
    /// Matches destroySceneAndPrepareExit but also records a game-over result before opening the
    /// map. The result must be built before UnloadLevelAssets nulls modelSong.
    /// </summary>
    void toMap() {
        GameSpeed.speed = 1;
        MainGame.instance.gameSceneManager.destroyScene();
        JukeBox.fadeAllMusicToDestroy(1);
        MetaGameProgress.instance.metaStoryProgress.setLastResult(MetaGameResult.createGameOver(modelSong, MetaGameProgress.instance));
        UI_Map.createFromGameOver();
        EffectFlashColor endEffect = EffectFlashColor.create(Colors.black, 60);
        endEffect.start();
        //
        UnloadLevelAssets();
    }

    /// <summary>
    /// The three screen targets share one teardown and differ only in the menu they load.
    /// </summary>
    void toTitleScreenFromChallenge() {
        destroySceneAndPrepareExit();
        //
        UI_MainMenu02_Challenge.loadAndCreateSkipIntro();
    }

    void toPlaylist()
    {
        destroySceneAndPrepareExit();
        //
        UI_Practice.loadAndCreate();
    }

    void toTitleScreen() {
        destroySceneAndPrepareExit();
        //
        UI_MainMenu02.loadAndCreateSkipIntro();
    }

    /// <summary>
    /// Shared teardown: it resets game speed, destroys the scene, fades out all music, runs a black
    /// flash, and then unloads the level assets.
    /// </summary>
    void destroySceneAndPrepareExit()
    {
        GameSpeed.speed = 1;
        MainGame.instance.gameSceneManager.destroyScene();
        JukeBox.fadeAllMusicToDestroy(1);
        EffectFlashColor endEffect = EffectFlashColor.create(Colors.black, 60);
        endEffect.start();
        //
        UnloadLevelAssets();
    }


    /// <summary>
    /// Unloads synchronously, then drops the reference so later refreshes treat the checkpoint as
    /// gone.
    /// </summary>
    private void UnloadLevelAssets() {
        LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(modelSong);
        modelSong = null;
    }

    /// <summary>
    /// Used for mouse clicks: it focuses the panel but clears its selected button, so refreshCursor
    /// keeps the cursor at the column position. It plays no sound, unlike onFocusPanel.
    /// </summary>
    void onFocusPanelMouse() {
        viewOptionsContent.focusOnPanel();
        viewOptionsContent.unselectButton();
    }

    /// <summary>
    /// Used for the OK input: it focuses the panel, plays a sound and refreshes so the cursor
    /// follows into the panel.
    /// </summary>
    void onFocusPanel() {
        viewOptionsContent.focusOnPanel();
        ModelSoundEnum.playUIOkSoundSmall();
        refresh();
    }

    /// <summary>
    /// Refreshes once the open animation settles so the cursor and labels match the final layout.
    /// </summary>
    protected override void onIdle() {
        base.onIdle();
        refresh();
    }

    /// <summary>
    /// A click goes through selectAndCall with the button and its action bound in.
    /// </summary>
    protected void initButton(ButtonSelect b, System.Action fctOnClick) {
        registerClickWithCallback(b, new Callback<ButtonSelect, System.Action>(selectAndCall, b, fctOnClick));
        buttonGroup.addButton(b);
    }

    /// <summary>
    /// Selecting first lets refresh show the clicked button's content before the action runs; a
    /// null action only selects.
    /// </summary>
    void selectAndCall(ButtonSelect btn, System.Action fctOnClick) {
        buttonGroup.selectButton(btn);
        viewUICursor.setEaseFromSelection();
        ModelSoundEnum.playRandomUIMove();
        PlayerManager.instance.SetNavVibrationToAllPlayers();
        refresh();
        if (fctOnClick != null) {
            fctOnClick();
        }
    }

    void doNothing() {

    }

    void ContentClosed() {
        refresh();
    }

    /// <summary>
    /// Exactly one branch matches any button in the group. Resume, exit and back to title clear the
    /// panel. The labels, cursor and exit dimming are then brought up to date.
    /// </summary>
    public override void refresh() {
        base.refresh();
        if (buttonGroup.selectedButton == settingsBtn) {
            viewOptionsContent.show(ViewOptionContent.SETTINGS_CONTENT);
        }
        if (buttonGroup.selectedButton == controlsBtn) {
            viewOptionsContent.show(ViewOptionContent.CONTROLS_CONTENT);
        }
        if (buttonGroup.selectedButton == casualModeBtn) {
            viewOptionsContent.show(ViewOptionContent.ASSIST_MODE_CONTENT);
        }
        if (buttonGroup.selectedButton == creditsBtn) {
            viewOptionsContent.show(ViewOptionContent.CREDITS_CONTENT);
        }
        if (buttonGroup.selectedButton == resumeBtn) {
            viewOptionsContent.show(ViewOptionContent.EMPTY_CONTENT);
        }
        if (buttonGroup.selectedButton == exitBtn)
        {
            viewOptionsContent.show(ViewOptionContent.EMPTY_CONTENT);
        }
        if (buttonGroup.selectedButton == backToTitleBtn)
        {
            viewOptionsContent.show(ViewOptionContent.EMPTY_CONTENT);
        }
        refreshBtnText();
        refreshCursor();
        checkForTillItsOverException();
    }

    /// <summary>
    /// Only dims the exit label to 0.4; the refusal itself happens in onExit.
    /// </summary>
    void checkForTillItsOverException()
    {
        if (!isTillItsOver())
        {
            return;
        }
        setAlphaDynamicBtn(exitBtn, 0.4f);
    }

    /// <summary>
    /// False when no checkpoint is loaded.
    /// </summary>
    private bool isTillItsOver()
    {
        if (modelSong == null)
        {
            return false;
        }
        if (!modelSong.isTillItsOver())
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Both buttons are made visible again on every call, then hidden per mode. Party and challenge
    /// hide back to title. For the NULL type no label is changed.
    /// </summary>
    void refreshBtnText() {
        ModelArcadeGamePlayType type = getGamePlayType();
        exitBtn.visible = true;
        backToTitleBtn.visible = true;
        if (type.isStoryMode())
        {
            setTextOfDynamicBtn(exitBtn, TextFactory.AUTO_BACKTOMAP_0.getText());
            setTextOfDynamicBtn(backToTitleBtn, TextFactory.AUTO_BACKTOTITLE_0.getText());
        }else if(type.isPartyMode())
        {
            setTextOfDynamicBtn(exitBtn, TextFactory.AUTO_LEAVE_PARTY_MODE_0.getText());
            setTextOfDynamicBtn(backToTitleBtn, TextFactory.AUTO_LEAVE_PARTY_MODE_0.getText());
            backToTitleBtn.visible = false;
        }else if (type.isChallenge())
        {
            setTextOfDynamicBtn(exitBtn, TextFactory.AUTO_LEAVE_CHALLENGE_0.getText());
            backToTitleBtn.visible = false;
        }
        else if (type.isPlaylist())
        {
            setTextOfDynamicBtn(exitBtn, TextFactory.AUTO_RESTART_TRACK_0.getText());
            setTextOfDynamicBtn(backToTitleBtn, TextFactory.AUTO_LEAVE_PLAYLIST_0.getText());
        }
    }

    /// <summary>
    /// Returns NULL when no scene is loaded or the scene holds no ActorNormalLevelLogic. This
    /// lookup uses a different logic type than restart does.
    /// </summary>
    private ModelArcadeGamePlayType getGamePlayType()
    {
        if (MainGame.instance.gameSceneManager.gameScene == null)
        {
            return ModelArcadeGamePlayTypeEnum.NULL;
        }
        ActorNormalLevelLogic actorNormalLevelLogic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (actorNormalLevelLogic == null)
        {
            return ModelArcadeGamePlayTypeEnum.NULL;
        }
        return actorNormalLevelLogic.getTypeOfGameplay();
    }

    /// <summary>
    /// In the panel, the cursor sits 17 to the left of the selected panel button. Otherwise it sits
    /// at x 44 on the selected column button's row.
    /// </summary>
    void refreshCursor() {
        if (viewOptionsContent.isPanelActived()) {
            setPosOfCursor();
            viewUICursor.gotoX(pos.x - 17);
            viewUICursor.gotoY(pos.y);
        }
        else {
            viewUICursor.gotoX(44);
            viewUICursor.gotoY(buttonGroup.selectedButton.y);
        }
    }

    /// <summary>
    /// Adds up x and y offsets from the selected panel button up the parent chain, including
    /// contentMc's own offset, which gives a position in visual's space. Example: a button at
    /// (10,5) inside a clip at (100,40) inside contentMc at (300,80) gives (410,125). If the chain
    /// ends before contentMc, only the sum so far is kept.
    /// </summary>
    void setPosOfCursor() {
        pos.x = 0;
        pos.y = 0;
        MovieClip btn = viewOptionsContent.getSelectedBtn() as MovieClip;
        // No selected panel button: fall back to the column position that refreshCursor would use.
        if (btn == null) {
            pos.x = 44;
            pos.y = buttonGroup.selectedButton.y;
            return;
        }

        while (btn != contentMc) {
            if (btn == null) {
                break;
            }
            pos.x += btn.x;
            pos.y += btn.y;
            btn = btn.parent as MovieClip;
        }
        if (btn != null) {
            pos.x += btn.x;
            pos.y += btn.y;
        }
    }

    /// <summary>
    /// The base close runs first, then the panel closes, the cursor slides off screen and the back
    /// sound plays.
    /// </summary>
    public override void close() {
        base.close();
        viewOptionsContent.close();
        viewUICursor.animGoOutside();
        ModelSoundEnum.playUIBackSound();
    }

    /// <summary>
    /// While the panel is active, only the cursor is kept in place and column handling is skipped.
    /// Otherwise every active highlight is hidden each frame, and the selected one is shown only on
    /// the frame OK is pressed. Back and Options both act as Resume, and OK and back are checked
    /// independently.
    /// </summary>
    public override void update() {
        base.update();
        if (!isListeningToInput) {
            return;
        }

        if (viewOptionsContent.isPanelActived()) {
            refreshCursor();
            return;
        }
        viewOptionsContent.focusOnPanelIfNeeded();
        setActiveVisibleOnAll(false);
        if (InputManager.inputOk())
        {
            setActiveVisible(buttonGroup.selectedButton, true);
            onOk();
            PlayerManager.instance.SetSelectVibrationToAllPlayers();
        }
        if (InputManager.inputBack() || InputManager.inputOptions())
        {
            closeFromResume();
            PlayerManager.instance.SetBackVibrationToAllPlayers();
        }
    }


    /// <summary>
    /// OK on the settings or casual-mode button moves focus into the panel. OK on controls is
    /// ignored, and credits has no branch, so OK on credits does nothing.
    /// </summary>
    void onOk() {
        if (buttonGroup.selectedButton == settingsBtn) {
            onFocusPanel();
        }
        if (buttonGroup.selectedButton == controlsBtn) {
            return;
        }
        if (buttonGroup.selectedButton == casualModeBtn) {
            onFocusPanel();
        }
        if (buttonGroup.selectedButton == resumeBtn) {
            closeFromResume();
        }
        if (buttonGroup.selectedButton == exitBtn)
        {
            onExit();
        }
        if (buttonGroup.selectedButton == backToTitleBtn)
        {
            OnBackToTitleScreen();
        }
    }

    /// <summary>
    /// Moves only when the panel is inactive or has no selected button. It steps past at most one
    /// hidden button, such as back to title in party or challenge mode. refresh runs in either
    /// case.
    /// </summary>
    void OnSelectDown() {
        if ((!viewOptionsContent.isPanelActived()) || viewOptionsContent.getSelectedBtn() == null) {
            buttonGroup.selectNext();
            if (!buttonGroup.selectedButton.visible) {
                buttonGroup.selectNext();
            }
            viewUICursor.setEaseFromSelection();
            ModelSoundEnum.playRandomUIMove();
            PlayerManager.instance.SetNavVibrationToAllPlayers();
        }
        refresh();
    }

    /// <summary>
    /// Mirror of OnSelectDown going upward; it also skips at most one hidden button.
    /// </summary>
    void OnSelectUp() {
        if ((!viewOptionsContent.isPanelActived()) || viewOptionsContent.getSelectedBtn() == null) {
            buttonGroup.selectPrev();
            if (!buttonGroup.selectedButton.visible) {
                buttonGroup.selectPrev();
            }
            viewUICursor.setEaseFromSelection();
            ModelSoundEnum.playRandomUIMove();
            PlayerManager.instance.SetNavVibrationToAllPlayers();
        }
        refresh();
    }


    /// <summary>
    /// Walks every button still in the group, so a button removed by disableBtn is left unchanged.
    /// </summary>
    void setActiveVisibleOnAll(bool isVisible) {
        for (int i = 0; i < buttonGroup.Length; i++) {
            ButtonSelect btn = buttonGroup.getButton(i);
            setActiveVisible(btn, isVisible);
        }
    }

    void setActiveVisible(ButtonSelect btn, bool isVisible) {
        MovieClip mc = getActiveOfBtn(btn);
        if (mc != null) {
            mc.visible = isVisible;
        }
    }

    /// <summary>
    /// The highlight is the child named "activeMc"; this returns null for a null button or a
    /// missing child, and setActiveVisible then does nothing.
    /// </summary>
    public MovieClip getActiveOfBtn(ButtonSelect b) {
        if (b == null) {
            return null;
        }
        MovieClip act = b.getChildByName("activeMc") as MovieClip;
        return act;
    }

    /// <summary>
    /// Both text layers ("textMc" and "text2Mc", each with a "txt" field) get the same alpha. If
    /// any part is missing, nothing changes, not even the layer that exists.
    /// </summary>
    void setAlphaDynamicBtn(ButtonSelect btn, float alpha) {
        if (btn == null) {
            return;
        }
        MovieClip textMc = btn.getChildByName("textMc") as MovieClip;
        MovieClip text2Mc = btn.getChildByName("text2Mc") as MovieClip;
        if (textMc == null) {
            return;
        }
        if (text2Mc == null)
        {
            return;
        }
        TextField txt = textMc.getChildByName("txt") as TextField;
        TextField txt2 = text2Mc.getChildByName("txt") as TextField;
        if (txt == null) {
            return;
        }
        if (txt2 == null)
        {
            return;
        }
        txt.alpha = alpha;
        txt2.alpha = alpha;
    }

    /// <summary>
    /// Writes the same text into both text layers. It follows the same all-or-nothing lookup as
    /// setAlphaDynamicBtn.
    /// </summary>
    void setTextOfDynamicBtn(ButtonSelect btn, string text) {
        if (btn == null) {
            return;
        }
        MovieClip textMc = btn.getChildByName("textMc") as MovieClip;
        MovieClip text2Mc = btn.getChildByName("text2Mc") as MovieClip;
        if (textMc == null) {
            return;
        }
        if (text2Mc == null)
        {
            return;
        }
        TextField txt = textMc.getChildByName("txt") as TextField;
        TextField txt2 = text2Mc.getChildByName("txt") as TextField;
        if (txt == null) {
            return;
        }
        if (txt2 == null)
        {
            return;
        }
        txt.text = text;
        txt2.text = text;
    }

    /// <summary>
    /// Each getter searches by name on every access and returns null if the child is missing or of
    /// another type.
    /// </summary>
    public ButtonSelect settingsBtn {
        get { return visual.getChildByName("settingsBtn") as ButtonSelect; }
    }

    public ButtonSelect controlsBtn {
        get { return visual.getChildByName("controlsBtn") as ButtonSelect; }
    }

    public ButtonSelect casualModeBtn {
        get { return visual.getChildByName("casualModeBtn") as ButtonSelect; }
    }

    public ButtonSelect creditsBtn {
        get { return visual.getChildByName("creditsBtn") as ButtonSelect; }
    }

    public ButtonSelect resumeBtn {
        get { return visual.getChildByName("resumeBtn") as ButtonSelect; }
    }

    public ButtonSelect exitBtn {
        get { return visual.getChildByName("exitBtn") as ButtonSelect; }
    }

    public ButtonSelect backToTitleBtn
    {
        get { return visual.getChildByName("backToTitleBtn") as ButtonSelect; }
    }

    public MovieClip optionsTutoMc {
        get { return visual.getChildByName("optionsTutoMc") as MovieClip; }
    }

    /// <summary>
    /// A clip named "optionsTutoMc" nested inside the clip of the same name.
    /// </summary>
    public MovieClip optionsTutoMc2 {
        get { return optionsTutoMc.getChildByName("optionsTutoMc") as MovieClip; }
    }

    public MovieClip contentMc {
        get { return visual.getChildByName("pauseContentMc") as MovieClip; }
    }

    /// <summary>
    /// Parent of the panel content, and the clip where setPosOfCursor stops adding offsets.
    /// </summary>
    public MovieClip panelContainerMc {
        get { return contentMc.getChildByName("panelContainerMc") as MovieClip; }
    }

    public MovieClip pauseHeaderMc {
        get { return visual.getChildByName("pauseHeaderMc") as MovieClip; }
    }
}
