/*
 * Shows the final result of a challenge, adding a bank view and an end-progress animation. Frame
 * callbacks start the progress animation at frame 88, the ribbons at 410 and, when music is
 * attached, the loop at 430, and the target frame becomes 480. In local play, finishing the
 * ribbons plays the bank animation and caps the wait at 8 s, and a skip must wait for the bank
 * animation to end.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

class UI_ChallengeResultEnd : UI_ChallengeResultBase {

    public MovieClip bankMc {
        get {
            return (MovieClip)visual.getChildByName("bankMc");
        }
    }

    private ViewChallengeBank viewChallengeBank;

    private ViewChallengeProgressEnd viewProgressEnd;

    public UI_ChallengeResultEnd(MetaBeatPointChallengeResult metaChallenge) : base(metaChallenge, ModelFlashAnimationEnum.UI_CHALLENGEENDRESULT) {

        viewChallengeBank = new ViewChallengeBank(this, viewBPResults, bankMc);
        viewChallengeBank.metaChallenge = metaChallenge;

        viewProgressEnd = new ViewChallengeProgressEnd(this, visual);

        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(showRibbons), 410, visual);
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(viewProgressEnd.playAnim), 88, visual); 


        JukeBox.playSound(ModelSoundEnum.SFX_CHALLENGE_COMPLETE);
        // Replaces the base target of 440.
        this.logicGoto.frame = 480;
        // For example, an approximate ribbon time of 4000 ms gives a maximum wait of 10000 ms
        // online and 13000 ms locally.
        this.simpleTimer.waitMaxInMs += 6000;

        if (isLocalMultiplayer()) {
            this.simpleTimer.waitMaxInMs += 3000;
            this.simpleTimer.reset();
        }
    }

    /// <summary>
    /// Online play keeps the base behaviour of a 5 s cap and centred ribbons.
    /// </summary>
    protected override void onAnimRibbonsDone() {
        if (isLocalMultiplayer()) {
            checkToSetTimerToX(8000);
            viewChallengeBank.playAnim();
        }else {
            base.onAnimRibbonsDone();
        }
    }

    public override void setChallengeLoopMusicToStartAfterDelay(LogicChallengePreviewEffect l) {
        base.setChallengeLoopMusicToStartAfterDelay(l);
        // Frame 430 comes after the ribbons at 410, so the loop starts once the ribbons are out.
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback<LogicChallengePreviewEffect>(startMusic, l), 430, visual);
    }

    private void startMusic(LogicChallengePreviewEffect l) {
        l.playChallengeLoop();
        refreshFakeDelayToReal();
    }

    /// <summary>
    /// Unlike the base version, the countdown is not zeroed here. It is re-read from the completed
    /// timer.
    /// </summary>
    protected override void skip(ModelPlayer modelPlayer) {
        if (!viewBPResults.hasFinishedAnim()) {
            viewBPResults.skipRibbon(modelPlayer);
        } else {
            // While the bank animation is running, a back press does nothing.
            if (!viewChallengeBank.hasFinishedAnim()) return;
            simpleTimer.complete();
            refreshFakeDelayToReal();
        }
    }
}
