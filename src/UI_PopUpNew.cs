/*
 * Shows a modal yes/no popup with a header and two message lines over a blurred backdrop. On
 * answer it closes itself and then runs yesCallback or noCallback. Static factories fill the texts
 * from TextFactory and attach the callbacks. OK and back are only read once the open animation has
 * reached its idle frame.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_PopUpNew : UIOpenClose{

    /// <summary>
    /// Run after the close animation ends, through closeWithCallbackOnEnd. The pause menu passes
    /// callbacks that close the pause menu in turn.
    /// </summary>
    public Callback yesCallback;
    public Callback noCallback;
    /// <summary>
    /// Copied into the text fields only by refresh; changing them later has no effect until refresh
    /// runs again.
    /// </summary>
    public string headerStr = "";
    public string msg1Str = "";
    public string msg2Str = "";
    //
    private EffectObject blurBgd;

    public UI_PopUpNew(string header, string msg1, string msg2) 
        : base(ModelFlashAnimationEnum.UI_POPUPNEW_ANIM)
    {
        renderComponent.animView.addChildOnNewParent(DefaultMainGame.UI_CONTAINER_ABOVE);
        ViewButtonTutoPopup view = new ViewButtonTutoPopup(this, buttonTutoMc);
        headerStr = header;
        msg1Str = msg1;
        msg2Str = msg2;

        renderComponent.animView.addChildOnNewParent(DefaultMainGame.UI_CONTAINER_ABOVE);
        //Add to blur container
        blurBgd = new EffectObject();
        // Index 0 puts the blur beneath the other children of the blur container.
        DefaultMainGame.UI_CONTAINER_BLUR.addChildAt(blurBgd, 0);
        //
        registerClick(view.okMc, onYes);
        registerClick(view.backMc, onNo);
        //
        refresh();
    }

    /// <summary>
    /// Takes the blur object out of its container before the base teardown.
    /// </summary>
    public override void destroy()
    {
        DefaultMainGame.UI_CONTAINER_BLUR.removeChild(blurBgd);
        blurBgd.Destroy();
        blurBgd = null;
        base.destroy();
    }

    void onYes() {
        closeWithCallbackOnEnd(yesCallback);
        ModelSoundEnum.onClickSound();
    }

    void onNo() {
        closeWithCallbackOnEnd(noCallback);
        ModelSoundEnum.onClickSound();
    }

    public override void refresh() {
        base.refresh();
        headerTxt.text = headerStr;
        msg1Txt.text = msg1Str;
        msg2Txt.text = msg2Str;
    }

    /// <summary>
    /// Input is ignored during the open animation. OK and back are checked independently, so both
    /// can fire on the same frame.
    /// </summary>
    public override void update() {
        base.update();
        if (!isListeningToInput) {
            return;
        }
        if (!isOnIdleFrame()) {
            return;
        }
        if (InputManager.inputOk()) {
            onYes();
        }
        if (InputManager.inputBack()) {
            onNo();
        }
    }

    //
    //Factories
    //
    public static UI_PopUpNew createQuestionYesNo(string header, string msg1Txt, string msg2Txt, Callback yesCallback, Callback noCallback)
    {
        // Shared by every factory except createQuitMultiplayer, which builds the popup itself so
        // it can skip the intro.
        UI_PopUpNew ui = new UI_PopUpNew(header, msg1Txt, msg2Txt);
        ui.yesCallback = yesCallback;
        ui.noCallback = noCallback;
        return ui;
    }

    public static UI_PopUpNew createBackToMap(Callback yesCallback, Callback noCallback) {
        UI_PopUpNew ui = createQuestionYesNo(TextFactory.BACK_TO_MAP_HEADER.getText(), TextFactory.BACK_TO_MAP_MSG1.getText(), TextFactory.YOU_SURE_QUESTION.getText(), yesCallback, noCallback);
        return ui;
    }

    public static UI_PopUpNew createRestartLevel(Callback yesCallback, Callback noCallback)
    {
        UI_PopUpNew ui = createQuestionYesNo(TextFactory.RESTART_TRACK_HEADER.getText(), TextFactory.RESTART_TRACK_MSG1.getText(), TextFactory.YOU_SURE_QUESTION.getText(), yesCallback, noCallback);
        return ui;
    }

    public static UI_PopUpNew createLeaveStage(Callback yesCallback, Callback noCallback) {
        UI_PopUpNew ui = createQuestionYesNo(TextFactory.LEAVE_STAGE_HEADER.getText(), TextFactory.LEAVE_STAGE_MSG1.getText(), TextFactory.YOU_SURE_QUESTION.getText(), yesCallback, noCallback);
        return ui;
    }

    public static UI_PopUpNew createLeavePartyMode(Callback yesCallback, Callback noCallback)
    {
        UI_PopUpNew ui = createQuestionYesNo(TextFactory.LEAVE_PARTY_MODE_HEADER.getText(), TextFactory.LEAVE_PARTY_MODE_MSG1.getText(), TextFactory.YOU_SURE_QUESTION.getText(), yesCallback, noCallback);
        return ui;
    }

    public static UI_PopUpNew createLeaveChallenge(Callback yesCallback, Callback noCallback)
    {
        // The challenge and playlist popups share the same warning line.
        UI_PopUpNew ui = createQuestionYesNo(TextFactory.LEAVE_CHALLENGE_HEADER.getText(), TextFactory.ALL_BP_WILL_BE_LOST.getText(), TextFactory.YOU_SURE_QUESTION.getText(), yesCallback, noCallback);
        return ui;
    }

    public static UI_PopUpNew createLeavePlaylist(Callback yesCallback, Callback noCallback)
    {
        UI_PopUpNew ui = createQuestionYesNo(TextFactory.LEAVE_PLAYLIST_HEADER.getText(), TextFactory.ALL_BP_WILL_BE_LOST.getText(), TextFactory.YOU_SURE_QUESTION.getText(), yesCallback, noCallback);
        return ui;
    }

    public static UI_PopUpNew createQuitToTitle(Callback yesCallback, Callback noCallback) {
        UI_PopUpNew ui = createQuestionYesNo(TextFactory.BACK_TO_TITLE_HEADER.getText(), TextFactory.BACK_TO_TITLE_MSG1.getText(), TextFactory.YOU_SURE_QUESTION.getText(), yesCallback, noCallback);
        return ui;
    }

    /// <summary>
    /// With skipIntro, the animation jumps straight to idleFrame, so the popup appears already open
    /// and update accepts input at once.
    /// </summary>
    public static UI_PopUpNew createQuitMultiplayer(Callback yesCallback, Callback noCallback, bool skipIntro = false) {
        UI_PopUpNew ui = new UI_PopUpNew(TextFactory.QUIT_GAME_HEADER.getText(), TextFactory.QUIT_GAME_MSG1.getText(), TextFactory.QUIT_GAME_MSG2.getText());
        if (skipIntro) {
            ui.renderComponent.animView.gotoAndStop(ui.idleFrame);
        }
        ui.yesCallback = yesCallback;
        ui.noCallback = noCallback;
        return ui;
    }

    //
    //Set / Get
    //
    public MovieClip headerMc {
        get { return visual.getChildByName("headerMc") as MovieClip; }
    }

    /// <summary>
    /// The header text sits inside headerMc, and both message fields sit inside contentMc.
    /// </summary>
    public TextField headerTxt {
        get { return headerMc.getChildByName("headerTxt") as TextField; }
    }

    public MovieClip buttonTutoMc {
        get { return visual.getChildByName("buttonTutoMc") as MovieClip; }
    }

    public MovieClip contentMc {
        get { return visual.getChildByName("contentMc") as MovieClip; }
    }

    public TextField msg1Txt {
        get { return contentMc.getChildByName("msg1Txt") as TextField; }
    }

    public TextField msg2Txt {
        get { return contentMc.getChildByName("msg2Txt") as TextField; }
    }

}
