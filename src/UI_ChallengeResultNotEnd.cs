/// <summary>
/// Shows the result when the challenge is not yet finished. Frame callbacks run the triangle unlock
/// at 112, the progress animation at 237 and the ribbons at 320, and the timer gets 5000 ms extra.
/// When music is attached, the challenge loop starts at frame 13.
/// </summary>
class UI_ChallengeResultNotEnd : UI_ChallengeResultBase {

    private ViewChallengeProgression viewChallengeProgression;
    public UI_ChallengeResultNotEnd(MetaBeatPointChallengeResult metaChallenge) : base(metaChallenge, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.UI_CHALLENGERESULT) {
        viewChallengeProgression = new ViewChallengeProgression(this, visual);
        viewChallengeProgression.setMeta(metaChallengeResult);

        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(viewChallengeProgression.startTriangleUnlockAnim), 112, visual);
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(viewChallengeProgression.startProgressAnim), 237, visual);
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(showRibbons), 320, visual);

        this.simpleTimer.waitMaxInMs += 5000;
    }

    public override void setChallengeLoopMusicToStartAfterDelay(LogicChallengePreviewEffect l) {

        base.setChallengeLoopMusicToStartAfterDelay(l);
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(l.playChallengeLoop), 13, visual);
    }
}
