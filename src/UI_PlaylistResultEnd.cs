/*
 * A result screen for the end of a playlist, built on UI_ChallengeResultBase. It adds a bank view
 * and shows ribbons from frame 285, sets the goto target frame to 320, and lengthens the
 * auto-advance timer. In local multiplayer the timer is lengthened further, and the bank animation
 * plays after the ribbons instead of the base handling. Skipping moves step by step through
 * ribbons, then the bank, then the timer.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;


internal class UI_PlaylistResultEnd : UI_ChallengeResultBase {

	private ViewChallengeBank viewChallengeBank;


    public UI_PlaylistResultEnd(MetaBeatPointChallengeResult metaChallenge) : base(metaChallenge, ModelFlashAnimationEnum.UI_PLAYLISTENDRESULT)
    {
		this.viewChallengeBank = new ViewChallengeBank (this, viewBPResults, bankMc);
		viewChallengeBank.metaChallenge = metaChallenge;

		LogicCallbackOnFrame.addCallbackOnFrameOrGreater (this, showRibbons, 285, visual);

		logicGoto.frame = 320;
		// The base wait grows by 4000 ms. In local multiplayer it grows by another 3000 ms, 7000
		// ms in total, and the timer is reset so the new maximum counts from now.
		simpleTimer.waitMaxInMs += 4000;


		if (isLocalMultiplayer ()) {
			simpleTimer.waitMaxInMs += 3000;
			simpleTimer.reset ();
		}

		new ViewButtonTuto (this, continueBtn);

		nextStepDelay.visible = false;
	
		// The playlist requirement is checked as soon as the screen is built, using the same
		// result shown here.
		MetaGameProgress.instance.checkForPlaylistRequirement (metaChallenge);
    }

	/// <summary>
	/// In local multiplayer, checkToSetTimerToX(8000) is called and the bank animation starts. Solo
	/// play keeps the base behaviour.
	/// </summary>
	protected override void onAnimRibbonsDone () {
		if (isLocalMultiplayer ()) {
			checkToSetTimerToX (8000);
			viewChallengeBank.playAnim ();
		} else {
			base.onAnimRibbonsDone ();

		}
	}

	public override void setChallengeLoopMusicToStartAfterDelay (LogicChallengePreviewEffect l) {
		base.setChallengeLoopMusicToStartAfterDelay (l);
		// The challenge loop starts once the animation reaches frame 13 or later. startMusic then
		// plays it and calls refreshFakeDelayToReal.
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater (this, new Callback<LogicChallengePreviewEffect> (startMusic, l), 13, visual);


	}
	private void startMusic(LogicChallengePreviewEffect l) {
		l.playChallengeLoop ();
		this.refreshFakeDelayToReal ();
	}

	/// <summary>
	/// A skip first finishes the given player's ribbon. While the bank is still animating, skips do
	/// nothing. Only after both are done does a skip complete the timer.
	/// </summary>
	protected override void skip(ModelPlayer modelPlayer) {
		if (!viewBPResults.hasFinishedAnim ()) {
			viewBPResults.skipRibbon (modelPlayer);
			return;
		}
		if (!viewChallengeBank.hasFinishedAnim()) {
			return;
		}		
		simpleTimer.complete ();
		refreshFakeDelayToReal ();

	}

	public override void onBeat () {
		base.onBeat ();
		EffectScaleBackTo1.addToActorWithSpecificMc (this, triangleMc, 1.2f, 1.2f);
		EffectShakeRotateUI.addToActor (this, triangleMc, 5f);
	}
	public MovieClip bankMc{ get{ return visual.getChildByName ("bankMc") as MovieClip;} }
	public MovieClip continueMc{ get{ return visual.getChildByName ("continueMc") as MovieClip;} }
	public MovieClip continueBtn{ get{ return continueMc.getChildByName ("backMc") as MovieClip;} }
	public MovieClip bigTriangleMc{ get{ return visual.getChildByName ("bigTriangleMc") as MovieClip;} }
	public MovieClip triangleMc{ get{ return bigTriangleMc.getChildByName ("triangleMc") as MovieClip;} }


}
