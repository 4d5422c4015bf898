/*
 * Runs the result screen shown after a beat-point challenge and closes it when a timer runs out.
 * The constructor builds the ribbon view from the last result, an on-screen countdown
 * (viewFakeDelay) and a time-based timer whose maximum starts at the ribbon animation's
 * approximate length. Subclasses add to that maximum and schedule showRibbons on an animation
 * frame; showRibbons enables and resets the timer. Each update copies the remaining time into the
 * countdown, polls every player's back button for skips, and, once the enabled timer completes,
 * fires afterResultCallback a single time and plays to the last frame, where the UI destroys
 * itself. createResult chooses among four subclasses.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

class UI_ChallengeResultBase : UIBase {

    /// <summary>
    /// Called when the timer completes and then set to null, so a later close path cannot run it a
    /// second time.
    /// </summary>
    public Callback afterResultCallback;

    /// <summary>
    /// Moves the visual toward a target frame, 440 here unless a subclass retargets it. close sets
    /// it to the last frame, and isOnFrame gates both skipping and the beat effects.
    /// </summary>
    protected LogicGotoFrame logicGoto;

    public ViewBeatPointResults viewBPResults;
    public ViewFakeDelay viewFakeDelay;

    public MetaBeatPointChallengeResult metaChallengeResult;

    /// <summary>
    /// waitMaxInMs is the full wait. waitInMs is read as the time left, by the countdown and by
    /// checkToSetTimerToX.
    /// </summary>
    public SimpleTimerTimeBased simpleTimer;

    protected UI_ChallengeResultBase(MetaBeatPointChallengeResult pMetaChallenge, ModelFlashAnimation modelFlashAnim) : base(modelFlashAnim) {
        logicGoto = new LogicGotoFrame(440, visual);
        addComponent(logicGoto);
        renderComponent.animView.gotoAndStop(1);
        metaChallengeResult = pMetaChallenge;
        viewBPResults = new ViewBeatPointResults(this, Player_ChallengeResult);
        // Only the most recent beat-point result is shown in the ribbons.
        viewBPResults.metaBPResults = pMetaChallenge.getLast();
        viewBPResults.setBankAsDBZ(isLocalMultiplayer());
        // Virtual, so the End subclass can replace what happens once the ribbons finish.
        viewBPResults.onAnimFinished = new Callback(onAnimRibbonsDone);
        viewBPResults.refresh();

        if (skipMc != null) {
            new ViewButtonTuto(this, backMc);
            // The skip prompt is visible only in local play, which matches the isLocalMultiplayer
            // check in canSkip.
            skipMc.visible = isLocalMultiplayer();
        }


        viewFakeDelay = new ViewFakeDelay(this, nextStepDelay);

        simpleTimer = new SimpleTimerTimeBased();
        // Subclasses add their intro time on top of this, for example End adds 6000 ms.
        this.simpleTimer.waitMaxInMs = viewBPResults.getTimeOfAnimApprox();
        addComponent(simpleTimer);

        // Syncs the countdown right away, so it is correct before the first update runs.
        refreshFakeDelayToReal();

    }

    public override void destroy() {
        base.destroy();
    }

    public override void start() {
        base.start();
        simpleTimer.reset();
        refreshFakeDelayToReal();
    }

    /// <summary>
    /// By default, once the ribbons finish, the remaining wait in local play is capped at 5 s and
    /// the ribbons are centred.
    /// </summary>
    protected virtual void onAnimRibbonsDone() {
        checkToSetTimerToX(5000);
        viewBPResults.animCentered();
    }

    /// <summary>
    /// This can only shorten the wait. With waitInMs 12000 and ms 5000 the wait becomes 5000 and
    /// the countdown shows 5 s. With waitInMs 3000 nothing changes. Online play is never touched.
    /// </summary>
    protected void checkToSetTimerToX(int ms) {
        if (!isLocalMultiplayer()) return;
        if (simpleTimer.waitInMs < ms) return;
        simpleTimer.waitInMs = ms;
        refreshFakeDelayToReal();
    }

    protected void refreshFakeDelayToReal() {
        // Converts milliseconds to seconds, so 5000 becomes 5.0.
        viewFakeDelay.timeInSec = simpleTimer.waitInMs * 0.001f;
        viewFakeDelay.refresh();
    }
    

    public bool isLocalMultiplayer() {
        return !metaChallengeResult.isOnlineMultiplayer();
    }

    /// <summary>
    /// Subclasses call this from a frame callback, so the wait is counted from when the ribbons
    /// appear.
    /// </summary>
    protected void showRibbons() {
        viewBPResults.playAnim();
        simpleTimer.enabled = true;
        simpleTimer.reset();
    }

    public virtual void onBeat() {
        // The music effect can still call this after the UI is destroyed, so it returns early in
        // that case.
        if (destroyed) return;
        viewBPResults.animBeat();
        checkForFatBeat();
    }

    public virtual void setChallengeLoopMusicToStartAfterDelay(LogicChallengePreviewEffect l) {
        l.callbackOnBig = new Callback(onBeat);
    }

    private void checkForFatBeat() {
        // The beat effects are skipped once logicGoto reports it is on its frame.
        if (logicGoto.isOnFrame()) return;
        if (txtMc != null) {
            EffectScaleBackTo1.addToActorWithSpecificMc(this, txtMc, 1.2f, 1.2f);            
        }

        // The flash is suppressed once close has retargeted the animation to its last frame.
        if (!isClosing()) {
            EffectFlashColor.createWithAlpha(0x00FFFFFF, 0.1f, 5);
        }
        
        if (CameraFlash.mainCamera != null) CameraFlash.mainCamera.kickbackIfNoOtherKickback(90, 10);
    }


    private bool isClosing() {
        // Compares logicGoto's target frame with the visual's frame count, so this becomes true as
        // soon as close runs.
        if (logicGoto.frame != logicGoto.visualMc.totalFrames) return false;
        return true;
    }

    public MovieClip Player_ChallengeResult {
        get {
            return (MovieClip)visual.getChildByName("Player_ChallengeResult");
        }
    }

    

    public MovieClip nextStepDelay {
        get {
            return (MovieClip)visual.getChildByName("nextStepDelay");
        }
    }

    public MovieClip skipMc {
        get {
            return (MovieClip)nextStepDelay.getChildByName("skipMc");
        }
    }

    public MovieClip backMc {
        get {
            return (MovieClip)skipMc.getChildByName("backMc");
        }
    }

    public MovieClip lvlCompletedMc {
        get {
            return (MovieClip)visual.getChildByName("lvlCompletedMc");
        }
    }

    

    public MovieClip txtMc {
        get {
            var t = lvlCompletedMc;
            // Returns null when lvlCompletedMc is absent, and checkForFatBeat tests for that.
            if (t == null) return null;
            return (MovieClip)lvlCompletedMc.getChildByName("txtMc");
        }
    }

    

    public override void update() {
        base.update();
        // Order matters: a skip that completes the timer is picked up by updateDelayToClose in the
        // same update.
        refreshFakeDelayToReal();
        checkSkipInput();
        updateDelayToClose();
    }

    private void checkSkipInput() {
        if (!isListeningToInput) return;
        if (UIBase.hasAPopupUI()) return;
        if (!canSkip()) return;

        var listPlayer = PlayerManager.instance.metaPlayers;
        // skip runs once for each player who pressed back this frame, so two presses can advance
        // both skip stages at once.
        for (int i = 0; i < listPlayer.length; i++) {
            if (listPlayer[i].isActionDone(ModelControlActionEnum.UI_BACK)) {
                skip(listPlayer[i].modelPlayer);
            }
        }
    }

    protected virtual void skip(ModelPlayer modelPlayer) {
        // Skipping has two stages. While the ribbons animate, the press skips that player's
        // ribbon. After they finish, it completes the timer and zeroes the countdown.
        if (viewBPResults.hasFinishedAnim()) {
            simpleTimer.complete();

            viewFakeDelay.timeInSec = 0;
            viewFakeDelay.refresh();
        } else {
            viewBPResults.skipRibbon(modelPlayer);
        }
    }

    private void updateDelayToClose() {
        if (!simpleTimer.enabled) return;
        if (!simpleTimer.isCompleted()) return;
        
        // The timer is disabled before the callback runs, so the close can only trigger once.
        simpleTimer.enabled  = false;
        triggerCallbackAndClose();
    }

    private void triggerCallbackAndClose() {
        if (afterResultCallback != null) {
            afterResultCallback.call();
        }
        afterResultCallback = null;

        close();
    }

    private void close() {
        enableInput(false);
        logicGoto.setFrameToLast();
        // destroy runs only when the last frame is reached, not at the moment close is called.
        logicGoto.callbackOnReach = new Callback(destroy);
    }

    private bool skipInput() {
        if(InputManager.inputBack()) {
            if (!canSkip()) return false;
            
            
            return true;
        }

        return false;
    }

    private bool canSkip() {
        // Skipping needs the animation settled on its frame, local play, and the result's own
        // permission.
        if (!logicGoto.isOnFrame()) return false;
        if (!isLocalMultiplayer()) return false;
        if (!metaChallengeResult.canSkipResult()) return false;

        return true;
    }


    public static UI_ChallengeResultBase createResult(MetaBeatPointChallengeResult metaChallenge) {
        // Playlist or single challenge, each split by whether all levels are complete, gives four
        // screens.
        if (metaChallenge.isPlaylist()) {
            if (metaChallenge.isAllLevelsComplete()) {
                return new UI_PlaylistResultEnd(metaChallenge);
            } else {
                return new UI_PlaylistResultNotEnd(metaChallenge);
            }
        } else {
            if (metaChallenge.isAllLevelsComplete()) {
                return new UI_ChallengeResultEnd(metaChallenge);
            } else {

                return new UI_ChallengeResultNotEnd(metaChallenge);
            }
        }

        

    }

    public static void DEBUG_createFakeResult() {
        UI_ChallengeResultBase ui = createResult(MetaBeatPointChallengeResult.DEBUG_createDummy());


        LogicChallengePreviewEffect l = new LogicChallengePreviewEffect(null);
        ui.setChallengeLoopMusicToStartAfterDelay(l);
        ui.addComponent(l);

        // Each fake result schedules another one, 120 units later, once it closes, so the debug
        // results loop.
        ui.afterResultCallback = new Callback(DEBUG_createFakeResultWAIT);
    }

    public static void DEBUG_createFakeResultWAIT() {
        CallbackWaitEffect.addWaitCallFctToActor(MainGame.dummyActor, DEBUG_createFakeResult, 120);
    }
}
