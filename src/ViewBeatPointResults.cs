/// <summary>
/// Coordinates four result cards. refresh picks a frame from the number playing and hands each card
/// its player's result. playAnim sets every card's onListFinished to onAnimIndividualDone and
/// starts their ribbon walks after waits of 0, 10, 20 and 30. Each finish rechecks all four cards,
/// with empty seats counting as done, and the final one switches the callbacks to onAnimTeamDone,
/// starts the team ribbons the same way and turns off the ribbon-to-coin sound on cards 2 to 4.
/// When all four finish again, or on hardSkip, triggerEndAnim calls onAnimFinished once. For 3
/// ribbons, getTimeOfAnimApprox returns 3 × (TIME_BETWEEN_RIBBON + 750) + 5000.
/// </summary>
public class ViewBeatPointResults : ViewBase {

	public ViewBeatPointResultPlayer viewPlayer1;
	public ViewBeatPointResultPlayer viewPlayer2;
	public ViewBeatPointResultPlayer viewPlayer3;
	public ViewBeatPointResultPlayer viewPlayer4;
	public MetaBeatPointsResultForOneLevel metaBPResults = MetaBeatPointsResultForOneLevel.NULL;
	private bool hasFinishedAllRibbonAnim;
	public Callback onAnimFinished;
	public ViewBeatPointResults(Actor screen, MovieClip visual) : base(screen, visual) {
		visual.gotoAndStop(1);
	    viewPlayer1 = new ViewBeatPointResultPlayer(screen, Player1ResultView);
		viewPlayer2 = new ViewBeatPointResultPlayer(screen, Player2ResultView);
		viewPlayer3 = new ViewBeatPointResultPlayer(screen, Player3ResultView);
		viewPlayer4 = new ViewBeatPointResultPlayer(screen, Player4ResultView);
		viewPlayer2.inverseDance = true;
		viewPlayer4.inverseDance = true;
	}

	internal void throwAllCoinInBank(ViewBeatPointsBank viewBank) {
		viewPlayer1.throwAllCoinInBank(viewBank);
		CallbackWaitEffect.addWaitCallbackToActor(actor, new Callback<ViewBeatPointsBank>(viewPlayer2.throwAllCoinInBank,viewBank), 20);
		CallbackWaitEffect.addWaitCallbackToActor(actor, new Callback<ViewBeatPointsBank>(viewPlayer3.throwAllCoinInBank, viewBank), 40);
		CallbackWaitEffect.addWaitCallbackToActor(actor, new Callback<ViewBeatPointsBank>(viewPlayer4.throwAllCoinInBank, viewBank), 60);
	}
	internal void setAllBankTo0() {
		viewPlayer1.setBankAt0();
		viewPlayer2.setBankAt0();
		viewPlayer3.setBankAt0();
		viewPlayer4.setBankAt0();
	}

	internal void animCentered() {
		viewPlayer1.animCentered();
		CallbackWaitEffect.addWaitCallbackToActor(actor, new Callback(viewPlayer2.animCentered), 5);
		CallbackWaitEffect.addWaitCallbackToActor(actor, new Callback(viewPlayer3.animCentered), 10);
		CallbackWaitEffect.addWaitCallbackToActor(actor, new Callback(viewPlayer4.animCentered), 15);
	}

	public void setBankAsDBZ(bool b) {
		viewPlayer1.viewBPBank.isDBZMode = b;
		viewPlayer2.viewBPBank.isDBZMode = b;
		viewPlayer3.viewBPBank.isDBZMode = b;
		viewPlayer4.viewBPBank.isDBZMode = b;
	}

	internal void skipRibbon(ModelPlayer modelPlayer) {
		ViewBeatPointResultPlayer viewPlayer = getFromModelPlayer(modelPlayer);
		if (viewPlayer == null) return;
		viewPlayer.skipRibbon();
	}

	public override void refresh() {
		base.refresh();
		visualMc.gotoAndStop(metaBPResults.getNumPlaying());
		viewPlayer1.metaResult = metaBPResults.metaPlayer1;
		viewPlayer2.metaResult = metaBPResults.metaPlayer2;
		viewPlayer3.metaResult = metaBPResults.metaPlayer3;
		viewPlayer4.metaResult = metaBPResults.metaPlayer4;
		viewPlayer1.refresh();
		viewPlayer2.refresh();
		viewPlayer3.refresh();
		viewPlayer4.refresh();
	}

	internal void hardSkip() {
		viewPlayer1.skip(metaBPResults);
		viewPlayer2.skip(metaBPResults);
		viewPlayer3.skip(metaBPResults);
		viewPlayer4.skip(metaBPResults);
		triggerEndAnim();
		UIBase.manager.destroyAll(typeof(FxUIBPCoin));
	}

	internal bool hasFinishedAnim() {
		return hasFinishedAllRibbonAnim;
	}

	public void playAnim() {
		viewPlayer1.onListFinished = new Callback(onAnimIndividualDone);
		viewPlayer2.onListFinished = new Callback(onAnimIndividualDone);
		viewPlayer3.onListFinished = new Callback(onAnimIndividualDone);
		viewPlayer4.onListFinished = new Callback(onAnimIndividualDone);

		viewPlayer1.playAnimIndividualRibbon();
		CallbackWaitEffect.addWaitCallFctToActor(actor, viewPlayer2.playAnimIndividualRibbon, 10);
		CallbackWaitEffect.addWaitCallFctToActor(actor, viewPlayer3.playAnimIndividualRibbon, 20);
		CallbackWaitEffect.addWaitCallFctToActor(actor, viewPlayer4.playAnimIndividualRibbon, 30);
	}

	private void onAnimIndividualDone() {
		if (isAllAnimDone() == false) return;
		viewPlayer1.onListFinished = new Callback(onAnimTeamDone);
		viewPlayer2.onListFinished = new Callback(onAnimTeamDone);
		viewPlayer3.onListFinished = new Callback(onAnimTeamDone);
		viewPlayer4.onListFinished = new Callback(onAnimTeamDone);
		viewPlayer1.playTeamRibbon();
		CallbackWaitEffect.addWaitCallFctToActor(actor, viewPlayer2.playTeamRibbon, 10);
		CallbackWaitEffect.addWaitCallFctToActor(actor, viewPlayer3.playTeamRibbon, 20);
		CallbackWaitEffect.addWaitCallFctToActor(actor, viewPlayer4.playTeamRibbon, 30);
		viewPlayer2.hasToPlaySound = false;
		viewPlayer3.hasToPlaySound = false;
		viewPlayer4.hasToPlaySound = false;
	}

	private void onAnimTeamDone() {
		if (isAllAnimDone() == false) return;
		triggerEndAnim();
	}

	private void triggerEndAnim() {
		if (hasFinishedAllRibbonAnim) return;
		if (onAnimFinished != null) onAnimFinished.call();
		onAnimFinished = null;
		hasFinishedAllRibbonAnim = true;
	}

	private bool isAllAnimDone() {
		if (viewPlayer1.isAnimDone() == false) return false;
		if (viewPlayer2.isAnimDone() == false) return false;
		if (viewPlayer3.isAnimDone() == false) return false;
		if (viewPlayer4.isAnimDone() == false) return false;
		return true;
	}

	private ViewBeatPointResultPlayer getFromModelPlayer(ModelPlayer modelPlayer) {
		if (modelPlayer.isEquals(viewPlayer1.metaResult.modelPlayer)) return viewPlayer1;
		if (modelPlayer.isEquals(viewPlayer2.metaResult.modelPlayer)) return viewPlayer2;
		if (modelPlayer.isEquals(viewPlayer3.metaResult.modelPlayer)) return viewPlayer3;
		if (modelPlayer.isEquals(viewPlayer4.metaResult.modelPlayer)) return viewPlayer4;
		return null;
	}

	internal void animBeat() {
		viewPlayer1.animBeat();
		viewPlayer2.animBeat();
		viewPlayer3.animBeat();
		viewPlayer4.animBeat();
	}
    public float getTimeOfAnimApprox() {
		int maxRibbons = metaBPResults.getMaxNumRibbonsAwardedToOnePlayer();
        return maxRibbons * (ViewRibbonAnimNew.TIME_BETWEEN_RIBBON + 750) + 5000;
    }

	//GEN GENERATED START
	///Component name : Player1ResultView
	public MovieClip Player1ResultView {
		get { return (MovieClip)visual.getChildByName("Player1ResultView"); }
	}
	///Component name : Player2ResultView
	public MovieClip Player2ResultView {
		get { return (MovieClip)visual.getChildByName("Player2ResultView"); }
	}
	///Component name : Player3ResultView
	public MovieClip Player3ResultView {
		get { return (MovieClip)visual.getChildByName("Player3ResultView"); }
	}
	///Component name : Player4ResultView
	public MovieClip Player4ResultView {
		get { return (MovieClip)visual.getChildByName("Player4ResultView"); }
	}
}
