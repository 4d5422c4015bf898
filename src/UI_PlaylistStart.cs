/*
 * An intro screen shown before a playlist level. The progress view jumps straight to its current
 * state. At frame 100 the animation pauses for 1000 on a CallbackTimerEffect and then resumes.
 * When the animation ends, a "lets go" UI is created and this screen destroys itself. A preview
 * effect passed to registerBeat drives the dance on big beats and is stopped at the punch.
 */
using Assets.src.com.galdetra.effect;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;


internal class UI_PlaylistStart : UIBase {

    public ViewPlaylistProgression viewProgress;
    public Callback callbackOnEnd;
	private LogicChallengePreviewEffect logicBeat;
	private LogicChallengePreviewEffect logicChallengeLoop;


    public UI_PlaylistStart(MetaBeatPointChallengeResult metaChallenge) : base(ModelFlashAnimationEnum.UI_PLAYLISTSTART)
    {
        viewProgress = new ViewPlaylistProgression(this, playlistMc);
        viewProgress.setMeta(metaChallenge);
        viewProgress.startProgressAnimNoComplete();
        viewProgress.quickGoto();


        LogicCallbackOnFrame.addCallbackOnFrame(this, showNextLvl, 100, visual);
        renderComponent.animView.addEndCallback(new Callback(afterIntro));

        viewProgress.refresh();
    }

    private void showNextLvl()
    {
       renderComponent.animView.stop();
      // The screen is not closed here. close() below only resumes the stopped animation, whose end
      // callback (afterIntro) finishes the screen.
      CallbackTimerEffect.addWaitCallFctToActor(this, close, 1000, true);
    }

    private void close()
    {
        renderComponent.animView.play();
    }

    private void onBeat()
    {
        // The beat callback can still fire after the screen is gone, so it is ignored once
        // destroyed.
        if (destroyed) {
            return;
        }
        viewProgress.animDance();
        EffectKickBackUI.addToActor(this, visual, 0, -5);
    }

	internal void unpause() {
		if (logicChallengeLoop != null) {
			logicChallengeLoop.unpause ();
		}
		renderComponent.animView.play ();

	}

	internal void pause() {
		if (logicChallengeLoop != null) {
			logicChallengeLoop.pause ();
		}
		renderComponent.animView.stop ();
	}

	/// <summary>
	/// The same effect is stored in both fields. pause and unpause use logicChallengeLoop, while
	/// onPunch uses logicBeat.
	/// </summary>
	public void registerBeat(LogicChallengePreviewEffect l) {
		logicBeat = l;
        logicBeat.callbackOnBig = new Callback(onBeat);
		logicChallengeLoop = l;
	}

	/// <summary>
	/// callbackOnEnd is read here, so it must be set before the animation ends.
	/// </summary>
	private void afterIntro()
    {
        UI_SelectYourBeat uiSYB = UI_SelectYourBeat.createLetsgo(callbackOnEnd);
        uiSYB.callbackOnPunch = new Callback(onPunch);
        destroy();
    }

	private void onPunch() {
		if (logicBeat == null) {
			return;
		}
		if (logicBeat.destroyed) {
			return;
		}
		logicBeat.stopInstant ();
	}

	public MovieClip playlistMc{ get{ return visual.getChildByName ("playlistMc") as MovieClip;} }



    /// <summary>
    /// A debug loop that uses a dummy result and a preview effect built with null, starting its
    /// loop at mid. Setting callbackOnEnd to this method makes the intro repeat endlessly.
    /// </summary>
    public static void DEBUG_createFakeResult()
    {
        UI_PlaylistStart ui = new UI_PlaylistStart(MetaBeatPointChallengeResult.DEBUG_createDummy());
        LogicChallengePreviewEffect l = new LogicChallengePreviewEffect(null);
        ui.registerBeat(l);
        ui.addComponent(l);
        l.playChallengeLoopAtMid();

        ui.callbackOnEnd = new Callback(DEBUG_createFakeResult);
    }



}
