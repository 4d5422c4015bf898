/*
 * Bank display on the challenge result screen: a timeline plus a ViewBeatPointsBank in DBZ mode.
 * metaChallenge must be set before start, which shows the bank at its starting amount without
 * animation. playAnim plays the timeline to its end and, after a wait of 45, has viewResult throw
 * its coins into the bank. The animation counts as finished once the timeline is on its last frame
 * and no FxUIBPCoin exists in UIBase.manager. skip jumps straight to that end state.
 */
using UnityEngine;

internal class ViewChallengeBank : ViewBase
{
    LogicGotoFrame logicGoto;
    public ViewBeatPointsBank viewBank;
    public MetaBeatPointChallengeResult metaChallenge;
    public ViewBeatPointResults viewResult;

    public ViewChallengeBank (Actor pActor, ViewBeatPointResults pViewResult, DisplayObject pVisual) : base (pActor, pVisual)
    {
        viewResult = pViewResult;
        visualMc.gotoAndStop (1);
        logicGoto = new LogicGotoFrame(1, visualMc);
        actor.addComponent (logicGoto);

        viewBank = new ViewBeatPointsBank (actor, bpBankMc);
        viewBank.value = 0;
        viewBank.isDBZMode = true;
    }

    public override void start ()
    {
        base.start ();
        viewBank.value = (int)metaChallenge.bpInBankWhenStarted;
        viewBank.refresh ();
        viewBank.quickShow ();
    }

    public void playAnim ()
    {
        logicGoto.setFrameToLast();

        CallbackWaitEffect.addWaitCallFctToActor (actor, startThrowingCoin, 45);
    }

    private void startThrowingCoin ()
    {
        viewResult.throwAllCoinInBank (viewBank);
    }


    internal bool hasFinishedAnim ()
    {
        if (!logicGoto.isOnLastFrame()) {
            return false;
        }

        if (UIBase.manager.hasInstanceOf (typeof(FxUIBPCoin))) {
            return false;
        }

        return true;
    }

    internal void skip() {
        logicGoto.setFrameToLast();
        logicGoto.quickGoto();
        // Final amount is the starting amount plus the run total. The starting amount is widened
        // to long before adding, then cast to int.
        viewBank.value = (int)((long)(ulong)metaChallenge.bpInBankWhenStarted + metaChallenge.getBpTotalRun());
        // Clears the result view's banks before the flying effects are destroyed, so the totals
        // are not counted twice.
        viewResult.setAllBankTo0();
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
