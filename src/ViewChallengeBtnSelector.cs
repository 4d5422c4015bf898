/*
 * Drives a four-button selection menu through one timeline, whose last frame counts as open. The
 * constructor snaps to that frame. close restarts the clip from frame 1, sends the timeline to
 * CLOSED_FRAME and hides each button's detailsMc. open starts from CLOSED_FRAME and plays to the
 * last frame, where the details are shown and the caller's callback runs once. Child clips and
 * text fields are looked up by name on every property access, so the display tree must keep these
 * names.
 */
using UnityEngine;

public class ViewChallengeBtnSelector : ViewBase {


    LogicGotoFrame logicGoto;
    /// <summary>
    /// Frame where the closed state ends. open starts the clip from here.
    /// </summary>
    const int CLOSED_FRAME = 75;
    Callback afterOpenCallback;
    
    /// <summary>
    /// Snaps to the last frame with quickGoto, so the menu starts fully open without playing.
    /// </summary>
    public ViewChallengeBtnSelector (Actor pActor, DisplayObject pVisual) : base (pActor, pVisual)
    {
        visualMc.gotoAndStop (1);
        logicGoto = new LogicGotoFrame(1, visualMc);
        logicGoto.setFrameToLast();
        logicGoto.quickGoto();
        actor.addComponent (logicGoto);
        afterOpenCallback = null;
    } 

    /// <summary>
    /// The clip is reset to frame 1 first, and the timeline then carries it to CLOSED_FRAME. The
    /// details hide immediately rather than at the end.
    /// </summary>
    public void close ()
    {
        visualMc.gotoAndStop (1);
        logicGoto.frame = CLOSED_FRAME;
        showDetails(false);
    }

    /// <summary>
    /// The callback is stored before the animation starts. Calling open again replaces any pending
    /// callback.
    /// </summary>
    public void open(Callback i_AfterOpenCallback)
    {
        afterOpenCallback = i_AfterOpenCallback;
        visualMc.gotoAndStop (CLOSED_FRAME);
        logicGoto.setFrameToLast ();
        logicGoto.callbackOnReach = new Callback (onLastFrame);
    }

    /// <summary>
    /// Clears the callback after calling it, so reaching the last frame again does not repeat it.
    /// </summary>
    private void onLastFrame()
    {
        showDetails (true);
        if (afterOpenCallback != null) {
            afterOpenCallback.call ();
        }
        afterOpenCallback = null;
    }

    public void showDetails(bool b) {
        showDetailsOfBtn (localCouchBtn, b);
        showDetailsOfBtn (globalMatchMakingBtn, b);
        showDetailsOfBtn (friendsBtn, b);
        showDetailsOfBtn (localWirelessBtn, b);
    }

    /// <summary>
    /// True only when the timeline's frame equals the clip's total frame count. During the opening
    /// animation it is false.
    /// </summary>
    public bool isOpen()
    {
        if (logicGoto.frame != visualMc.totalFrames) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Buttons without a detailsMc child are skipped.
    /// </summary>
    public void showDetailsOfBtn(MovieClip mc, bool b) {
        DisplayObject mcDto = this.getDetailsMc (mc);
        if (mcDto == null) {
            return;
        }
        mcDto.visible = b;
    }

    public bool isAnimating()
    {
        return !logicGoto.isOnFrame ();
    }

    /// <summary>
    /// Both label fields of the wireless button get the same ONLINE_WITH_COMMUNITY text. Its
    /// details field gets AUTO_COMMUNITY_DESC.
    /// </summary>
    public override void refresh ()
    {
        base.refresh ();

        localWirelessBtn_Txt1.text = TextFactory.ONLINE_WITH_COMMUNITY.getText();
        localWirelessBtn_Txt2.text = TextFactory.ONLINE_WITH_COMMUNITY.getText();
        localWirelessBtn_detailsTxt.text = TextFactory.AUTO_COMMUNITY_DESC.getText();
    }

    public DisplayObject getDetailsMc(MovieClip mc) {
        return mc.getChildByName ("detailsMc");
    }

    public ButtonSelect localCouchBtn {
        get {
            return (ButtonSelect)visualMc.getChildByName ("localCouchBtn");
        }
    }

    public ButtonSelect globalMatchMakingBtn {
        get {
            return (ButtonSelect)visualMc.getChildByName ("globalMatchMakingBtn");
        }
    }

    public ButtonSelect friendsBtn {
        get {
            return (ButtonSelect)visualMc.getChildByName ("friendsBtn");
        }
    }

    public ButtonSelect localWirelessBtn {
        get {
            return (ButtonSelect)visualMc.getChildByName ("localWirelessBtn");
        }
    }

    /// <summary>
    /// Looks for detailsMc on the root visual, not inside a button like getDetailsMc does.
    /// </summary>
    public MovieClip friendDetails {
        get {
            return (MovieClip)visual.getChildByName ("detailsMc");
        }
    }
    public MovieClip localWirelessBtn_mcTxt1
    {
        get {
            return (MovieClip)localWirelessBtn.getChildByName ("mcTxt1");
        }
    }
    public TextField localWirelessBtn_Txt1 {
        get {
            return (TextField)localWirelessBtn_mcTxt1.getChildByName ("txt");
        }
    }

    public MovieClip localWirelessBtn_mcTxt2
    {
        get {
            return (MovieClip)localWirelessBtn.getChildByName ("mcTxt2");
        }
    }
    public TextField localWirelessBtn_Txt2 {
        get {
            return (TextField)localWirelessBtn_mcTxt2.getChildByName ("txt");
        }
    }

    public MovieClip localWirelessBtn_detailsMc
    {
        get {
            return (MovieClip)localWirelessBtn.getChildByName ("detailsMc");
        }
    }
    public TextField localWirelessBtn_detailsTxt {
        get {
            return (TextField)localWirelessBtn_detailsMc.getChildByName ("txt");
        }
    }

    public MovieClip friendsBtn_detailsMc
    {
        get {
            return (MovieClip)friendsBtn.getChildByName ("detailsMc");
        }
    }
    public TextField friendsBtn_detailsTxt {
        get {
            return (TextField)friendsBtn_detailsMc.getChildByName ("txt");
        }
    }
    public MovieClip friendsBtn_mcTxt1
    {
        get {
            return (MovieClip)friendsBtn.getChildByName ("mcTxt1");
        }
    }
    public MovieClip friendsBtn_mcTxt2
    {
        get {
            return (MovieClip)friendsBtn.getChildByName ("mcTxt2");
        }
    }
    /// <summary>
    /// The friends label fields are named AUTO_FRIENDS_0 inside mcTxt1 and mcTxt2, whereas the
    /// wireless ones are named txt.
    /// </summary>
    public TextField friendsBtn_Txt1 {
        get {
            return (TextField)friendsBtn_mcTxt1.getChildByName ("AUTO_FRIENDS_0");
        }
    }
    public TextField friendsBtn_Txt2 {
        get {
            return (TextField)friendsBtn_mcTxt2.getChildByName ("AUTO_FRIENDS_0");
        }
    }
    public MovieClip globalMatchMaking_detailsMc
    {
        get {
            return (MovieClip)globalMatchMakingBtn.getChildByName ("detailsMc");
        }
    }
    public TextField globalMatchMaking_detailsTxt {
        get {
            return (TextField)globalMatchMaking_detailsMc.getChildByName ("txt");
        }
    }
    public MovieClip globalMatchMaking_mcTxt1
    {
        get {
            return (MovieClip)globalMatchMakingBtn.getChildByName ("mcTxt1");
        }
    }
    public MovieClip globalMatchMaking_mcTxt2
    {
        get {
            return (MovieClip)globalMatchMakingBtn.getChildByName ("mcTxt2");
        }
    }
    /// <summary>
    /// The matchmaking label fields are named AUTO_ONLINE_GLOBAL_MATCHMAKING inside mcTxt1 and
    /// mcTxt2.
    /// </summary>
    public TextField globalMatchMaking_Txt1 {
        get {
            return (TextField)globalMatchMaking_mcTxt1.getChildByName ("AUTO_ONLINE_GLOBAL_MATCHMAKING");
        }
    }
    public TextField globalMatchMaking_Txt2 {
        get {
            return (TextField)globalMatchMaking_mcTxt2.getChildByName ("AUTO_ONLINE_GLOBAL_MATCHMAKING");
        }
    }
}
