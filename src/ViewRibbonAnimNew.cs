/*
 * Shows each newly earned ribbon in turn. playNextRibbon fills the title, description, background
 * frame and reward, sets the frame logic toward FRAME_IDLE and starts a timer that calls the
 * caller's callback after TIME_BETWEEN_RIBBON. skipRibbon completes that timer early, but only
 * while canBeSkipped holds. hideRibbon and playConsume send the logic to the last frame. The
 * public viewReward, built on bpRewardMc, holds the coin count and is also used by
 * ViewRibbonAnimConsume to launch coins into the bank.
 */
using System;
using Assets.src.com.galdetra.effect;

public class ViewRibbonAnimNew : ViewBase {

    LogicGotoFrame logicGoto;

    public MetaRibbon metaRibbon = MetaRibbon.NULL;

    public ModelPlayer modelPlayer = ModelPlayerEnum.NULL;

    public ViewRibbonBpReward viewReward;

    public static int TIME_BETWEEN_RIBBON = 2250;

    const int FRAME_IDLE = 20;

    CallbackTimerEffect timerConsume;

    public ViewRibbonAnimNew(Actor screen, MovieClip ribbonAddAnimMc) : base(screen, ribbonAddAnimMc) {
        logicGoto = new LogicGotoFrame(1, visualMc);
        screen.addComponent(logicGoto);
        // Starts on the last frame, the same state hideRibbon returns to.
        logicGoto.setFrameToLast();
        logicGoto.quickGoto();

        logicGoto.invisibleOnFirstFrame = true;
        logicGoto.invisibleOnLastFrame = true;


        viewReward = new ViewRibbonBpReward(actor, bpRewardMc);
    }

    public void playNextRibbon(MetaRibbon pMetaRibbon, Callback callbackAfterWait) {
        // The timer is kept in timerConsume so skipRibbon can fire the callback before the full
        // wait ends.
        timerConsume = CallbackTimerEffect.addWaitCallbackToActor(actor, callbackAfterWait, TIME_BETWEEN_RIBBON, true);

        metaRibbon = pMetaRibbon;
        visualMc.gotoAndStop(1);
        logicGoto.frame = FRAME_IDLE;
        // getBpRibbon is cast to int, dropping any fraction; refresh sets the same value again.
        viewReward.value = (int)metaRibbon.getBpRibbon();
        refresh();
        viewReward.initForAnimFlash();
        // The reward animation is started after a wait of 10 * 3 = 30 units.
        CallbackWaitEffect.addWaitCallFctToActor(actor, viewReward.playAnim, 10f*3f);
    }

    internal void playConsume() {
        logicGoto.setFrameToLast(); 
        EffectShakeRotateUI.addToActor(actor, visualMc, 5f);
        EffectFadeOut.addToActorWithSpecificMc(actor, visualMc,fadeOutTime:10);
    }

    public void hideRibbon() {
        logicGoto.setFrameToLast();
        logicGoto.quickGoto();
    }


    public MovieClip newRibbonMc {
        get {
            return visual.getChildByName("newRibbonMc") as MovieClip;
        }
    }

    public MovieClip ribbonContentMc {
        get {
            return newRibbonMc.getChildByName("ribbonContentMc") as MovieClip;
        }
    }


    public TextField txt_RibbonTitle {
        get {
            return ribbonContentMc.getChildByName("txt_RibbonTitle") as TextField;
        }
    }

    public TextField txt_RibbonDesc {
        get {
            return ribbonContentMc.getChildByName("txt_RibbonDesc") as TextField;
        }
    }

    public MovieClip bpRewardMc {
        get {
            return ribbonContentMc.getChildByName("bpRewardMc") as MovieClip;
        }
    }




    public override void refresh() {
        base.refresh();

        newRibbonMc.gotoAndStop(getFrameBack());

        txt_RibbonTitle.text = metaRibbon.modelRibbon.getTitle().ToUpper();
        txt_RibbonDesc.text = metaRibbon.modelRibbon.getDesc();

        viewReward.value = (int)metaRibbon.getBpRibbon();
        viewReward.refresh();

    }

    int getFrameBack() {

        // Team bonus ribbons use background frame 5; others use the player id, e.g. player id 3
        // gives frame 3.
        if (metaRibbon.isTeamBonus()) {
            return 5;
        }

        return modelPlayer.playerId;
    }

    internal void skip() {
        hideRibbon();
    }

    public bool canBeSkipped() {
        // Skipping is allowed only when the logic targets FRAME_IDLE, has reached it, and the view
        // is alive. A ribbon still arriving, or already sent to the last frame, is left alone.
        if (logicGoto.frame != FRAME_IDLE) return false;
        if (logicGoto.isOnFrame() == false) return false;
        if (destroyed) return false;
        return true;
    }

    public void skipRibbon() {
        if (canBeSkipped() == false) return;

        // Without a live timer there is no pending callback to complete.
        if (timerConsume == null) return;
        if (timerConsume.destroyed) return;

        timerConsume.quickComplete();
    }

    internal bool isPlayingAnim() {
       
        // Counts as playing on any frame but the last, including while resting at FRAME_IDLE.
        if (logicGoto.isOnLastFrame()) return false;
        return true; 
    }
}
