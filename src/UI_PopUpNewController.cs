/*
 * A popup that waits for any player to press any button to claim a new controller. That player's
 * id is stored in controllerId before yesCallback runs, and back runs noCallback. Unlike
 * UI_PopUpNew, it adds no blur and no mouse click targets.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_PopUpNewController : UIOpenClose{

    public Callback yesCallback;
    public Callback noCallback;
    public string headerStr = "";
    public string msg1Str = "";
    public string msg2Str = "";
    /// <summary>
    /// -1 until a joining controller is detected; update sets it just before onYes runs.
    /// </summary>
    public int controllerId = -1;


    public UI_PopUpNewController(string header, string msg1, string msg2) :base(ModelFlashAnimationEnum.UI_POPUPNEWCONTROLLER_ANIM) {
        renderComponent.animView.addChildOnNewParent(DefaultMainGame.UI_CONTAINER_ABOVE);
        new ViewButtonTutoPopupNewController(this, buttonTutoMc);
        headerStr = header;
        msg1Str = msg1;
        msg2Str = msg2;
        refresh();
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

    public override void update() {
        base.update();
        if (!isListeningToInput) {
            return;
        }
        if (!isOnIdleFrame()) {
            return;
        }
        // -1 means no player pressed a join button this frame; any other id is accepted.
        int cId = InputManager.getAnyPlayerWantsToJoinWithAnyButton();
        if (cId != -1)
        {
            controllerId = cId;
            onYes();
        }
        // Checked after the join test, so on one frame both the join and back paths can run.
        if (InputManager.inputBack())
        {
            onNo();
        }
    }

    //
    //Factories
    //
    public static UI_PopUpNewController createPressOnNewController(Callback yesCallback, Callback noCallback) {
        UI_PopUpNewController ui = new UI_PopUpNewController(TextFactory.ASSIGN_NEW_CONTROLLER_HEADER.getText(), TextFactory.ASSIGN_NEW_CONTROLLER_MSG1.getText(), TextFactory.ASSIGN_NEW_CONTROLLER_MSG2.getText());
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
    /// The text fields are looked up directly on visual, not inside headerMc or contentMc as in
    /// UI_PopUpNew.
    /// </summary>
    public TextField headerTxt {
        get { return visual.getChildByName("headerTxt") as TextField; }
    }

    public MovieClip buttonTutoMc {
        get { return visual.getChildByName("buttonTutoMc") as MovieClip; }
    }

    public MovieClip contentMc {
        get { return visual.getChildByName("contentMc") as MovieClip; }
    }

    public TextField msg1Txt {
        get { return visual.getChildByName("msg1Txt") as TextField; }
    }

    public TextField msg2Txt {
        get { return visual.getChildByName("msg2Txt") as TextField; }
    }

}
