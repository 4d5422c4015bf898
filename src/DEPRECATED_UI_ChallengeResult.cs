/*
 * A challenge result screen driven by its timeline. Frame callbacks start the challenge music,
 * start two progress bar animations and, at frame 445, stop the timeline and begin the ribbon
 * phase. In that phase, update counts down a real-time close timer and advances a ribbon counter
 * once per second. The back input can skip the wait except in online multiplayer. When the timer
 * expires, the after-result callback fires once and the timeline resumes, and reaching its end
 * destroys the screen. Music beats pulse the label, flash the screen and, during the ribbon phase,
 * tick down the displayed countdown.
 */
using System.Collections.Generic;
using UnityEngine;

public class DEPRECATED_UI_ChallengeResult : UIBase
{

    ActorChallengeLevelLogic actorChallengeLevelLogic;

    /// <summary>
    /// Index of the last ribbon revealed. It starts at -1 and stops at 5, so ShowNextRibbons runs
    /// six times.
    /// </summary>
    int showRibbonUnlocked;

    float delayBetweenRibbons;
    const float DELAY_UNLOCK_RIBBON = 1f;
    Dictionary<string, List<string>> collectedRibbons;

    Callback afterResultCallback;

    LogicGotoFrame logicProgress;
    LogicGotoFrame logicProgressTriangle;


    bool bShowRibbons;
    /// <summary>
    /// Real seconds left before the screen closes itself, reduced by Time.deltaTime in update.
    /// </summary>
    float delayCloseResult;
    /// <summary>
    /// Displayed countdown, driven by music beats rather than time: each beat in the ribbon phase
    /// subtracts 0.5.
    /// </summary>
    float fakeDelay;
    /// <summary>
    /// Last whole number written to txt_NextStepDelay, so the text changes only when the rounded
    /// value changes.
    /// </summary>
    int secondToShow;

    public MovieClip progressTriangleUnlockMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("progressTriangleUnlockMc");
        }
    }

    public MovieClip progressMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("progressMc");
        }
    }

    public MovieClip mcPlayer_ChallengeResult
    {
        get
        {
            return (MovieClip)renderComponent.animView.anim.getChildByName("Player_ChallengeResult");
        }
    }

    public MovieClip Player1ResultView
    {
        get
        {
            return (MovieClip)mcPlayer_ChallengeResult.getChildByName("Player1ResultView");
        }
    }

    public MovieClip Player2ResultView
    {
        get
        {
            return (MovieClip)mcPlayer_ChallengeResult.getChildByName("Player2ResultView");
        }
    }

    public MovieClip Player3ResultView
    {
        get
        {
            return (MovieClip)mcPlayer_ChallengeResult.getChildByName("Player3ResultView");
        }
    }

    public MovieClip Player4ResultView
    {
        get
        {
            return (MovieClip)mcPlayer_ChallengeResult.getChildByName("Player4ResultView");
        }
    }

    public MovieClip TopChallengeResult
    {
        get
        {
            return (MovieClip)renderComponent.animView.anim.getChildByName("TopChallengeResult");
        }
    }

    public MovieClip skipMc
    {
        get
        {
            return (MovieClip)nextStepDelay.getChildByName("skipMc");
        }
    }

    public MovieClip backMc
    {
        get
        {
            return (MovieClip)skipMc.getChildByName("backMc");
        }
    }

    public MovieClip nextStepDelay
    {
        get
        {
            return (MovieClip)renderComponent.animView.anim.getChildByName("nextStepDelay");
        }
    }

    public TextField txt_NextStepDelay
    {
        get
        {
            return (TextField)nextStepDelay.getChildByName("txt_NextStepDelay");
        }
    }

    public MovieClip lvlCompletedMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("lvlCompletedMc");
        }
    }

    public MovieClip txtMc
    {
        get
        {
            return (MovieClip)lvlCompletedMc.getChildByName("txtMc");
        }
    }

    public DisplayObject txt
    {
        get
        {
            // First child of txtMc, whose y refresh forces to -43.
            return txtMc.getChildAt(0);
        }
    }

    ViewButtonTutoDifficulty viewButtonTuto;
    public Callback callbackOnPunch;
    ViewButtonTuto buttonTuto;

    public DEPRECATED_UI_ChallengeResult(
        ActorChallengeLevelLogic pChallengeLevelLogic
        , Callback pAfterResultCallback,
        ModelFlashAnimation pChallengeVisual
        )
        : base(pChallengeVisual)
    {
        delayCloseResult = 10;
        fakeDelay = 10;
        renderComponent.animView.gotoAndPlay(1);
        // Frame callbacks: music at 13, the triangle bar at (int)(47/30*60+20) = 114, the progress
        // bar at (int)(165/30*60+20) = 350, and the stop at 445.
        renderComponent.animView.addCallbackOnFrame(new Callback(startMusic), 13);
        renderComponent.animView.addCallbackOnFrame(new Callback(startTriangleUnlockAnim), (int)(47f / 30f * 60f + 20f));
        renderComponent.animView.addCallbackOnFrame(new Callback(startProgressAnim), (int)(165f / 30f * 60f + 20f));
        renderComponent.animView.addCallbackOnFrame(new Callback(EndAnimation), 445);
        // Reaching the end of the timeline destroys the screen; close() resumes playback past
        // frame 445 so it gets there.
        renderComponent.animView.addEndCallback(new Callback(this.destroy));
        actorChallengeLevelLogic = pChallengeLevelLogic;
        afterResultCallback = pAfterResultCallback;

        logicProgress = new LogicGotoFrame(1, progressMc);
        logicProgressTriangle = new LogicGotoFrame(1, progressTriangleUnlockMc);
        addComponent(logicProgress);
        addComponent(logicProgressTriangle);
        // After the first level both bars start at frames 60 and 130 and the later callbacks send
        // them to their last frames. On the first level they start at frame 1 and the callbacks
        // set them to 60 and 129.
        if (!isFirstLvlCompleted())
        {
            logicProgress.quickGoto(60);
            logicProgressTriangle.quickGoto(130);
        }

        // The difficulty value is used directly as the frame number, so it must be a valid frame
        // of TopChallengeResult.
        TopChallengeResult.gotoAndStop(MetaGameProgress.instance.modelGameDifficulty.difficultyValue);
        mcPlayer_ChallengeResult.visible = false;
        showRibbonUnlocked = -1;
        delayBetweenRibbons = DELAY_UNLOCK_RIBBON;
        bShowRibbons = false;

        delayCloseResult = 10;
        secondToShow = 10;
        fakeDelay = secondToShow;
        txt_NextStepDelay.text = secondToShow.ToString();

        // Taking the music loop's beat callback routes every beat to onBigBeat, which then ignores
        // beats once the screen is destroyed.
        actorChallengeLevelLogic.logicChallengeMusicLoop.callbackOnBeat = new Callback(onBigBeat);
        buttonTuto = new ViewButtonTuto(this, backMc);
        refresh();
    }

    /// <summary>
    /// Clears both callbacks and hides the background and foreground UI layers along with the
    /// screen.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        delayCloseResult = 15;
        HideBackground();
        callbackOnPunch = null;
        afterResultCallback = null;
    }

    /// <summary>
    /// Online multiplayer results can't be skipped, so refresh hides the skip prompt and skipInput
    /// ignores back.
    /// </summary>
    bool canSkip()
    {
        if (actorChallengeLevelLogic.isMultiplayerOnline())
        {
            return false;
        }
        return true;
    }

    void startMusic()
    {
        actorChallengeLevelLogic.logicChallengeMusicLoop.playChallengeLoop();
        EffectShake.addToActor(this, 50, 50);
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50);
        if (callbackOnPunch != null)
        {
            callbackOnPunch.call();
        }
    }

    void onBigBeat()
    {
        if (destroyed)
        {
            return;
        }

        // Each beat scales txtMc to 1.2 so it eases back, flashes the screen faintly and kicks the
        // camera unless another kickback is running.
        EffectScaleBackTo1.addToActorWithSpecificMc(this, (MovieClip)txtMc, 1.2f, 1.2f);
        EffectFlashColor.createWithAlpha(0xFFFFFF, 0.1f, 5);
        CameraFlash.mainCamera.kickbackIfNoOtherKickback(90, 10);

        if (bShowRibbons)
        {
            // Two beats remove one shown second, e.g. from 10 it takes twenty beats to reach 0,
            // where the value is clamped.
            fakeDelay -= 0.5f;
            if (fakeDelay < 0)
            {
                fakeDelay = 0;
            }
            RefreshDelayBeforeClose();
        }
    }

    void ShowBackground()
    {
        UI_Background.show();
        UI_Foreground.show();
    }

    void HideBackground()
    {
        UI_Background.hide();
        UI_Foreground.hide();
    }

    void startTriangleUnlockAnim()
    {
        if (isFirstLvlCompleted())
        {
            logicProgressTriangle.frame = 129;
        }
        else
        {
            logicProgressTriangle.setFrameToLast();
        }
    }

    void startProgressAnim()
    {
        if (isFirstLvlCompleted())
        {
            logicProgress.frame = 60;
        }
        else
        {
            logicProgress.setFrameToLast();
        }
    }

    bool isFirstLvlCompleted()
    {
        // A progression of 1 or less counts as the first level, including zero.
        if (actorChallengeLevelLogic.GetChallengeProgression() <= 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    bool isSecondLvlCompleted()
    {
        if (actorChallengeLevelLogic.GetChallengeProgression() >= 2)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void EndAnimation()
    {
        renderComponent.animView.stop();
        ShowRibbons();
    }

    void ShowRibbons()
    {
        bShowRibbons = true;
    }

    void InitPlayerResults()
    {
        // The results clip frame is chosen by the number of active players.
        mcPlayer_ChallengeResult.gotoAndStop(PlayerManager.instance.getNumActivePlayers());
        List<MovieClip> listPlayerResult = new List<MovieClip>
        {
            Player1ResultView,
            Player2ResultView,
            Player3ResultView,
            Player4ResultView
        };
    }

    public override void update()
    {
        base.update();
        if (bShowRibbons)
        {
            // A skip sets both the real timer and the shown countdown to 0, so the close below
            // runs in this same update.
            if (isListeningToInput && !hasAPopupUI() && skipInput())
            {
                delayCloseResult = 0;
                fakeDelay = 0;
                RefreshDelayBeforeClose();
            }

            // Every DELAY_UNLOCK_RIBBON seconds the counter moves up by one, from -1 to 5, and
            // reveals the next ribbon.
            if (showRibbonUnlocked < 5)
            {
                delayBetweenRibbons -= Time.deltaTime;
                if (delayBetweenRibbons <= 0)
                {
                    delayBetweenRibbons = DELAY_UNLOCK_RIBBON;
                    showRibbonUnlocked++;
                    ShowNextRibbons();
                }
            }

            delayCloseResult -= Time.deltaTime;
            if (delayCloseResult <= 0 && afterResultCallback != null)
            {
                afterResultCallback.call();
                // Clearing the callback makes this block run once, even though the timer stays at
                // or below zero in later updates.
                afterResultCallback = null;
                close();
            }
        }
    }

    bool skipInput()
    {
        if (InputManager.inputBack())
        {
            if (!canSkip())
            {
                return false;
            }
            return true;
        }
        return false;
    }

    void close()
    {
        // Disables input and resumes the timeline, which was stopped at frame 445, so it plays on
        // to the end callback.
        enableInput(false);
        renderComponent.animView.play();
    }

    public override void refresh()
    {
        base.refresh();
        PATCH_AdjustLevelCompletedTest();
        skipMc.visible = canSkip();
    }

    private void PATCH_AdjustLevelCompletedTest()
    {
        // Forces the level completed label's y to -43 on every refresh.
        txt.y = -43;
    }

    void CreateQuitPopup()
    {
        // Opens the multiplayer quit popup with QuitChallenge as its first callback.
        UI_PopUpNew.createQuitMultiplayer(new Callback(QuitChallenge), null, false);
    }

    void QuitChallenge()
    {
        EffectFlashColorFadeIn effect = EffectFlashColorFadeIn.create(0, 30, new Callback(toTitleScreen));
        // Keeps the fade's timing independent of game speed.
        effect.relativeToGameSpeed = false;
    }

    void toTitleScreen()
    {
        // Destroys this screen and the current game scene, then creates the intro and starts a
        // flash over it.
        destroy();
        MainGame.instance.gameSceneManager.destroyScene();
        UI_MainMenu_Intro.loadAndCreateIntro();
        EffectFlashColor effect = EffectFlashColor.create(0, 60);
        effect.start();
    }

    void RefreshDelayBeforeClose()
    {
        // Rounds up, so a fakeDelay of 9.5 still shows 10 and 9.0 shows 9. The text and its
        // kickback update only when the shown number changes.
        int newSecondToShow = Mathf.CeilToInt(fakeDelay);
        if (newSecondToShow != secondToShow)
        {
            secondToShow = newSecondToShow;
            txt_NextStepDelay.text = secondToShow.ToString();
            EffectKickBackUI.addToActor(this, txt_NextStepDelay, 0, -5);


        }
    }

    void ShowNextRibbons()
    {

    }
}
