/*
 * A per-player result card. refresh fills in names, icons and rank art from metaResult, and start
 * shows the bank at the points held when the level began. playAnimIndividualRibbon schedules the
 * card's frame-timed steps and walks a copy of the player's ribbons, with indexRibbon tracking the
 * position. checkForNextRibbonIncrement advances it: rank ribbons are passed over, other ribbons
 * animate, and consumeRibbonToNext sends their coins into the bank and waits 750 before the next
 * ribbon. The walk pauses at the first team bonus and calls onListFinished; playTeamRibbon resumes
 * from that same ribbon and runs to the end of the list.
 */
using Assets.Plugins.FlashLoader;
using Assets.src.com.galdetra.effect;

public class ViewBeatPointResultPlayer : ViewBase {
	public ViewBeatPointsBank viewBPBank;
	LogicGotoFrame logicGoto;
	public ViewRibbonRank viewRankRibbon;
	public ViewPlayerName viewPlayerName;
	public ViewRibbonAnimNew viewRibbonAnimNew;
	public MetaBeatPointsResultPlayer metaResult = MetaBeatPointsResultPlayer.NULL;
	public VectorFlash<MetaRibbon> listRibbonsToPlay = new VectorFlash<MetaRibbon>();
	public Callback onListFinished;
	int indexRibbon;
	internal bool inverseDance;
	/// <summary>
	/// When true, isDoneList treats a team-bonus ribbon as the end of the list.
	/// </summary>
	internal bool stopAtFirstTeamBonus = true;
	/// <summary>
	/// Controls only the ribbon-to-coin sound in consumeRibbonToNext.
	/// </summary>
	public bool hasToPlaySound = true;

	public ViewBeatPointResultPlayer(Actor screen, MovieClip visual) : base(screen, visual) {
		visual.gotoAndStop(1);
		viewBPBank = new ViewBeatPointsBank(screen, beatPointsMc);
		logicGoto = new LogicGotoFrame(1, visual);
		actor.addComponent(logicGoto);
		viewRankRibbon = new ViewRibbonRank(screen, ribbonRankMc);
		viewRibbonAnimNew = new ViewRibbonAnimNew(screen, ribbonAddAnimMc);
		viewPlayerName = new ViewPlayerName(screen, playerNameMc);
		refresh();
	}

	internal void setBankAt0() {
		viewBPBank.value = 0;
		viewBPBank.refresh();
		viewBPBank.quickShow();
	}

	public override void start() {
		base.start();
		viewBPBank.value = (int)metaResult.bpWhenStartedLevel;
		viewBPBank.refresh();
		viewBPBank.quickShow();
	}

	internal void throwAllCoinInBank(ViewBeatPointsBank viewBankDestination) {
		if (isNull()) return;
		viewBPBank.createAllCoinFlyingTo(viewBankDestination);
	}

	internal void animCentered() {
		logicGoto.setFrameToLast();
	}

	public override void refresh() {
		base.refresh();
		// The player id doubles as a frame number for these four clips; a rank S result overrides
		// the back with frame 5.
		playerNameMc.gotoAndStop((int)metaResult.modelPlayer.playerId);
		playerIconMc.gotoAndStop((int)metaResult.modelPlayer.playerId);
		playerCardBackMc.gotoAndStop((int)metaResult.modelPlayer.playerId);
		playerIconDancingMc.gotoAndStop((int)metaResult.modelPlayer.playerId);
		txtRankMc.gotoAndStop(metaResult.modelRank.getRankFrameForPlayer(metaResult.modelPlayer));
		if(metaResult.modelRank.isRankS()) {
			rankBackMc.gotoAndStop(5);
		} else {
			rankBackMc.gotoAndStop((int)metaResult.modelPlayer.playerId);
		}
		viewRankRibbon.metaResult = metaResult;
		viewRankRibbon.refresh();
		viewRibbonAnimNew.modelPlayer = metaResult.modelPlayer;
		viewPlayerName.modelPlayer = metaResult.modelPlayer;
		viewPlayerName.name = metaResult.getPlayerName();
		viewPlayerName.refresh();
	}

	internal void skipRibbon() {
		viewRibbonAnimNew.skipRibbon();
	}

	internal void skip(MetaBeatPointsResultForOneLevel metaLevel) {
		logicGoto.quickGoto();
		startDance();
		// The bank jumps straight to the final total: the starting points plus all ribbon points.
		viewBPBank.value = (int)(metaResult.bpWhenStartedLevel + metaResult.getBPTotal());
		viewBPBank.refresh();
		viewBPBank.quickShow();
		viewRibbonAnimNew.skip();
	}

	/// <summary>
	/// A card with a null player is an empty seat; several actions return early for it, and
	/// isAnimDone reports it as done.
	/// </summary>
	private bool isNull() {
		return metaResult.modelPlayer.isNull;
	}

	public void playAnimIndividualRibbon() {
		if (isNull()) return;
		// Starting at -1 makes the first increment land on index 0, and slice gives the card its
		// own copy of the list.
		indexRibbon = -1;
		listRibbonsToPlay = metaResult.listRibbons.slice();
		// The target frame is 355. The ribbon walk is hooked at 355 - 35 = 320, after the dance at
		// 56, the rank sound at 95, the rank at 130 and the coin effect at 200.
		logicGoto.frame = 355;
		stopAtFirstTeamBonus = true;
		viewRankRibbon.hideRank();
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(playRankSound), 95, visualMc);
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(viewRankRibbon.showRank), 130, visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback<ViewBeatPointsBank>(viewRankRibbon.showCoinFx,viewBPBank), 200, visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(checkForNextRibbonIncrement), logicGoto.frame-35, visualMc);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(actor, new Callback(startDance), 56, visualMc);
	}
    private void playRankSound() {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_CHALLENGE_LOOP_REWARD_GRADE);
    }

	public void playTeamRibbon() {
		stopAtFirstTeamBonus = false;
		// Steps back so the next increment lands again on the team ribbon that stopped the first
		// pass. For the list rank, A, team, B, the first pass stops at index 2; this call returns
		// to 1, increments to 2, then plays team and B until index 4 gives NULL.
		indexRibbon--;
		checkForNextRibbonIncrement();
	}

	private void startDance() {
		danceMc.gotoAndPlay(1);
	}

	private void checkForNextRibbon() {
		if (destroyed) return;
		if (isDoneList()) return;

		MetaRibbon metaRibbon = getRibbon(indexRibbon);
		// Rank ribbons are not animated here; the walk moves straight on to the next one.
		if (metaRibbon.modelRibbon.isRankRibbon()) {
			checkForNextRibbonIncrement();
		} else {
			animAddRibbon(metaRibbon);
		}
	}

	public bool isDoneList() {
		// Before the walk starts, the list does not count as done.
		if (indexRibbon < 0) return false;
		MetaRibbon metaRibbon = getRibbon(indexRibbon);
		// Past the end, getRibbon gives NULL, which ends the list.
		if (metaRibbon.isNull()) return true;
		if (stopAtFirstTeamBonus && metaRibbon.isTeamBonus()) return true;
		return false;
	}

	private MetaRibbon getRibbon(int index) {
		if (index < 0) return MetaRibbon.NULL;
		if (index >= listRibbonsToPlay.length) return MetaRibbon.NULL;
		return listRibbonsToPlay[index];
	}

	public void animAddRibbon(MetaRibbon metaRibbon) {
		viewRibbonAnimNew.modelPlayer = metaResult.modelPlayer;
		viewRibbonAnimNew.playNextRibbon(metaRibbon, new Callback(consumeRibbonToNext));
	}

	private void consumeRibbonToNext() {
		if (destroyed) return;
		if (hasToPlaySound) JukeBox.playSound(ModelSoundEnum.SFX_HEX_CHALLENGE_RIBBON_TO_COIN);
		viewRibbonAnimNew.playConsume();
		viewRibbonAnimNew.viewReward.createAllCoinFlyingTo(viewBPBank);
		// The next step runs after a wait of 750, the same figure that ViewBeatPointResults adds
		// per ribbon in its time estimate.
		CallbackTimerEffect.addWaitCallbackToActor(actor, new Callback(checkForNextRibbonIncrement), 750f, true);
	}

	private void checkForNextRibbonIncrement() {
		indexRibbon++;
		if (isDoneList()) {
			triggerListFinished();
		} else {
			checkForNextRibbon();
		}
	}

	private void triggerListFinished() {
		if (onListFinished != null) onListFinished.call();
	}

	internal void animBeat() {
		EffectKickBackUI.addToActor(actor, visual, 0, -5);
	}

	/// <summary>
	/// A card is done only when its list is finished and no ribbon animation is still playing.
	/// </summary>
	public bool isAnimDone() {
		if (isNull()) return true;
		if (isDoneList() == false) return false;
		if (viewRibbonAnimNew.isPlayingAnim()) return false;
		return true;
	}

	public MovieClip playerNameMc {
		get { return (MovieClip)visual.getChildByName("playerNameMc"); }
	}

	public MovieClip playerIconMc {
		get { return (MovieClip)visual.getChildByName("playerIconMc"); }
	}

	//GEN GENERATED START
	///Component name : beatPointsMc
	public MovieClip beatPointsMc {
		get { return (MovieClip)visual.getChildByName("beatPointsMc"); }
	}
	///Component name : txtRankMc
	public MovieClip txtRankMc {
		get { return (MovieClip)visual.getChildByName("txtRankMc"); }
	}
	///Component name : rankBackMc
	public MovieClip rankBackMc {
		get { return (MovieClip)visual.getChildByName("rankBackMc"); }
	}
	///Component name : ribbonRankMc
	public MovieClip ribbonRankMc {
		get { return (MovieClip)visual.getChildByName("ribbonRankMc"); }
	}
	///Component name : ribbonAddAnimMc
	public MovieClip ribbonAddAnimMc {
		get { return (MovieClip)visual.getChildByName("ribbonAddAnimMc"); }
	}

	public MovieClip danceMc {
		get { return (MovieClip)visual.getChildByName("danceMc"); }
	}
	public MovieClip playerIconDancingMc {
		get { return (MovieClip)danceMc.getChildByName("playerIconMc"); }
	}
	public MovieClip playerCardBackMc {
		get { return (MovieClip)visual.getChildByName("playerCardBackMc"); }
	}
}
