/*
 * Moves banked points from this bank into a destination bank. start reads the banked amount from
 * the reward animation and sets the destination to the profile total minus that amount. For
 * example, 1000 and 300 give 700, so the two banks add up to the profile total. playAnim sends the
 * timeline to frame 55 and launches all coins after a wait of 55. update then polls checkToCallEnd
 * every tick. Once the coins are gone, it settles any leftover, plays the timeline to its last
 * frame, where it becomes invisible, and fires the end callback once.
 */
using UnityEngine;

public class ViewChallengeBankInUI : ViewBase
{
    LogicGotoFrame logicGoto;
    public ViewBeatPointsBank viewBank;
    public ViewBeatPointsBank viewBankDestination;

    Callback callbackOnEnd;
    /// <summary>
    /// False until coins have been launched. This lets checkToCallEnd tell waiting-before-throw
    /// apart from finished-throwing.
    /// </summary>
    bool checkRemainingBank;

    public ViewChallengeBankInUI (Actor pActor, ViewBeatPointsBank viewBankDestination, DisplayObject pVisual) : base (pActor, pVisual)
    {
        visualMc.gotoAndStop (1);
        this.viewBankDestination = viewBankDestination;

        logicGoto = new LogicGotoFrame(1, visualMc);
        logicGoto.invisibleOnLastFrame = true;
        logicGoto.invisibleOnFirstFrame = true;
        actor.addComponent (logicGoto);

        viewBank = new ViewBeatPointsBank (actor, bpBankMc);
        viewBank.value = 0;
        viewBank.isDBZMode = true;
		viewBank.autoSound = true;

        checkRemainingBank = false;

    }

    public override void start ()
    {
        base.start ();

        viewBank.value = (int)MetaGameProgress.instance.metaRewardAnimation.bpInBank;
        viewBank.refresh ();
        viewBank.quickShow ();

        viewBankDestination.value = (int)(MetaGameProgress.instance.metaPlayerProfile.bp - viewBank.value);
        viewBankDestination.refresh ();
        viewBankDestination.quickShow ();
    }

    /// <summary>
    /// Nothing plays when the bank holds 0 or less.
    /// </summary>
    public bool hasToPlay ()
    {
        return viewBank.value > 0;
    }

    public void playAnim (Callback pCallbackOnEnd)
    {
        callbackOnEnd = pCallbackOnEnd;

        logicGoto.frame = 55;

        CallbackWaitEffect.addWaitCallFctToActor (actor, startThrowingCoin, 55);

        JukeBox.playSound (ModelSoundEnum.ID_SFX_MAP_TRIANGLE_MOVE_2);
    }

    private void startThrowingCoin ()
    {
        viewBank.createAllCoinFlyingTo (viewBankDestination);
        checkRemainingBank = true;
    }

    /// <summary>
    /// Both must hold: the timeline check passes, and no FxUIBPCoin remains anywhere in
    /// UIBase.manager.
    /// </summary>
    internal bool hasFinishedAnim ()
    {
        if (!logicGoto.isOnFrame()) {
            return false;
        }

        if (UIBase.manager.hasInstanceOf (typeof(FxUIBPCoin))) {
            return false;
        }

        return true;
    }

    public override void update ()
    {
        base.update ();
        checkToCallEnd ();
    }

    /// <summary>
    /// Runs only while a callback is pending. Coins hidden for width never fly, so value can still
    /// be above 0 after the throw. In that case AddRemainingBP zeroes this bank and the destination
    /// snaps to the profile total. The callback fires only once the timeline reaches its last
    /// frame, and is then cleared so it fires a single time.
    /// </summary>
    private void checkToCallEnd ()
    {
        if (callbackOnEnd == null) {
            return;
        }

        if (!hasFinishedAnim ()) {
            return;
        }

        // Before the throw, a non-empty bank means keep waiting.
        if (!checkRemainingBank && viewBank.value > 0) {
            return;
        }

        if (checkRemainingBank && viewBank.value > 0) {
            viewBank.AddRemainingBP ();
            viewBankDestination.value = (int)MetaGameProgress.instance.metaPlayerProfile.bp;
            viewBankDestination.refresh ();
        }

        logicGoto.setFrameToLast ();
        if (!logicGoto.isOnFrame ()) {
            return;
        }

        callbackOnEnd.call ();
        callbackOnEnd = null;
    }

    /// <summary>
    /// Jumps to the end state without animation: the timeline on its last frame, this bank at 0 and
    /// the destination at the profile total. Any in-flight coin effects are destroyed.
    /// </summary>
    internal void skip() {
        logicGoto.setFrameToLast();
        logicGoto.quickGoto();
        viewBank.value = 0;
        viewBankDestination.value = (int)MetaGameProgress.instance.metaPlayerProfile.bp;
        viewBankDestination.refresh();
        viewBank.refresh ();
        viewBank.quickShow ();
        UIBase.manager.destroyAll (typeof(FxUIBPCoin));
    }

    public MovieClip bpBankMc {
        get {
            return (MovieClip)visual.getChildByName ("bpBankMc");
        }
    }

}
