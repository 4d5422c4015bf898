/*
 * Plays the challenge intro animation in step with the challenge music loop and shows which of
 * three challenge stages has been reached. The constructor sends the loop's beats to onBeat,
 * starts the main animation and attaches a frame-driving component to each stage clip, leaving
 * only the stage picked by the level's progression visible. At frame 120 the main animation pauses
 * while the chosen stage clip runs to its last frame, then resumes. Its end fires the result
 * callback and destroys the screen.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;
public class UI_ChallengeStart : UIBase
{
    private ActorChallengeLevelLogic actorChallengeLevelLogic;

    private LogicGotoFrame ChallengeProgression_01;

    private LogicGotoFrame ChallengeProgression_02;

    private LogicGotoFrame ChallengeProgression_03;

    private Callback AfterResultCallback;

    public UI_ChallengeStart(ActorChallengeLevelLogic pChallengeLevelLogic, Callback pAfterResultCallback)
        : base(ModelFlashAnimationEnum.UI_CHALLENGESTART)
    {
        actorChallengeLevelLogic = pChallengeLevelLogic;
        actorChallengeLevelLogic.logicChallengeMusicLoop.callbackOnBeat = new Callback(onBeat);
        AfterResultCallback = pAfterResultCallback;
        base.renderComponent.animView.gotoAndPlay(1);
        base.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(ShowChallengeProgression), 120);
        base.renderComponent.animView.addEndCallback(new Callback(EndChallengeIntro));
        // Each stage component starts on frame 1 and is hidden there; the branch below unhides
        // exactly one of them.
        ChallengeProgression_01 = new LogicGotoFrame(1, Challenge_01);
        ChallengeProgression_01.invisibleOnFirstFrame = true;
        addComponent(ChallengeProgression_01);
        ChallengeProgression_02 = new LogicGotoFrame(1, Challenge_02);
        ChallengeProgression_02.invisibleOnFirstFrame = true;
        addComponent(ChallengeProgression_02);
        ChallengeProgression_03 = new LogicGotoFrame(1, Challenge_03);
        ChallengeProgression_03.invisibleOnFirstFrame = true;
        addComponent(ChallengeProgression_03);
        // Progression 0 or less picks stage 1, exactly 1 picks stage 2, and anything higher picks
        // stage 3; a progression of 1 fails the first test and passes the second.
        if (actorChallengeLevelLogic.GetChallengeProgression() <= 0)
        {
            ChallengeProgression_01.invisibleOnFirstFrame = false;
        }
        else if (actorChallengeLevelLogic.GetChallengeProgression() <= 1)
        {
            ChallengeProgression_02.invisibleOnFirstFrame = false;
        }
        else
        {
            ChallengeProgression_03.invisibleOnFirstFrame = false;
        }
        refresh();
    }

    /// <summary>
    /// Pause and unpause act on the music loop and the main animation together, so both stop and
    /// restart at the same call.
    /// </summary>
    internal void unpause()
    {
        actorChallengeLevelLogic.logicChallengeMusicLoop.unpause();
        base.renderComponent.animView.play();
    }

    internal void pause()
    {
        actorChallengeLevelLogic.logicChallengeMusicLoop.pause();
        base.renderComponent.animView.stop();
    }

    private void onBeat()
    {
        // The check skips the effects for any beat that reaches this method after destroy, since
        // they touch the stage clips and the header.
        if (!destroyed)
        {
            ChallengeProgression_01.animDance();
            ChallengeProgression_02.animDance();
            ChallengeProgression_03.animDance();
            // Each beat nudges the whole visual and the header's first child up by 5, along with
            // the stage clips' dance.
            EffectKickBackUI.addToActor(this, visual, 0f, -5f);
            EffectKickBackUI.addToActor(this, headerMc.getChildAt(0), 0f, -5f);
        }
    }

    private void ShowBackground()
    {
        UI_Background.show();
        UI_Foreground.show();
    }

    private void HideBackground()
    {
        UI_Background.hide();
        UI_Foreground.hide();
    }

    private void ShowChallengeProgression()
    {
        // This uses the constructor's thresholds, so the clip run to its last frame is the one
        // that was made visible.
        if (actorChallengeLevelLogic.GetChallengeProgression() <= 0)
        {
            ChallengeProgression_01.frame = ChallengeProgression_01.visualMc.totalFrames;
        }
        else if (actorChallengeLevelLogic.GetChallengeProgression() <= 1)
        {
            ChallengeProgression_02.frame = ChallengeProgression_02.visualMc.totalFrames;
        }
        else
        {
            ChallengeProgression_03.frame = ChallengeProgression_03.visualMc.totalFrames;
        }
        // The main animation holds here for a wait of 1000 while the stage clip plays, then
        // resumes so it can reach its end callback.
        base.renderComponent.animView.stop();
        CallbackTimerEffect.addWaitCallFctToActor(this, delegate
        {
            base.renderComponent.animView.play();
        }, 1000f, true);
    }

    private void EndChallengeIntro()
    {
        // The callback must run before destroy, because destroy releases and clears
        // AfterResultCallback.
        AfterResultCallback.call();
        destroy();
    }

    public override void destroy()
    {
        base.destroy();
        // Releases the result callback and clears the field, then removes all three stage
        // components from this actor.
        if (AfterResultCallback != null)
        {
            AfterResultCallback.Destroy();
            AfterResultCallback = null;
        }

        ChallengeProgression_01.destroyAndRemoveFromActor();
        ChallengeProgression_02.destroyAndRemoveFromActor();
        ChallengeProgression_03.destroyAndRemoveFromActor();
    }

    /// <summary>
    /// These three clips are looked up by name in the main animation on each access rather than
    /// stored.
    /// </summary>
    public MovieClip Challenge_01 => (MovieClip)(base.renderComponent.animView.anim).getChildByName("Challenge_01");

    public MovieClip Challenge_02 => (MovieClip)(base.renderComponent.animView.anim).getChildByName("Challenge_02");

    public MovieClip Challenge_03 => (MovieClip)(base.renderComponent.animView.anim).getChildByName("Challenge_03");

    public MovieClip headerMc => (MovieClip)visual.getChildByName("headerMc");
}
