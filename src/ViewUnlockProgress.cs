/*
 * Plays the main-menu unlock panel. startAnim takes one of three paths: a complete-game popup when
 * the party intro is due, a party level-up popup whose end leads to playNewUnlock, or
 * playNextUnlock for the next requirement. open runs the outer clip to frame 35 and then calls
 * startPanelAnim, which holds the panel before close. close runs the clip out, and
 * checkForNextUnlock restarts startAnim while intro or level-up work remains. The wait field
 * carries each path's hold time through these calls.
 */
using Assets.src.com.jsb.effect;
using System;
using UnityEngine;


public class ViewUnlockProgress : ViewBase
{
    LogicGotoFrame logicGoto, logicGotoPanel;
    /// <summary>
    /// Both start as the NULL requirement, and refresh reads them. startPanelAnim treats a null
    /// next unlock as the end of the chain.
    /// </summary>
    public ModelRequirement modelNextUnlock = ModelRequirementLevelEnum.NULL;
    public ModelRequirement modelNewUnlock = ModelRequirementLevelEnum.NULL;
    ViewMainMenuProgress viewMainMenu;
    UI_MainMenu02 uiMainMenu;

    /// <summary>
    /// This is the hold time that startPanelAnim passes to its timer. Each path sets it before the
    /// panel waits: 5000, 7500 or 2000.
    /// </summary>
    public int wait = 5000;
    /// <summary>
    /// Kept so the debug skip can complete the current hold early.
    /// </summary>
    private Assets.src.com.jsb.effect.CallbackTimerEffect timerWait;

    public ViewUnlockProgress(Actor pActor, DisplayObject pVisual, ViewMainMenuProgress pViewMainMenu) : base(pActor, pVisual)
    {
        uiMainMenu = pActor as UI_MainMenu02;
        // Both clips snap to frame 1; with invisibleOnFirstFrame set below, the view stays hidden
        // until open moves it.
        logicGoto = new LogicGotoFrame(1, visualMc);
        logicGoto.quickGoto();
        logicGotoPanel = new LogicGotoFrame(1, panel);
        logicGotoPanel.quickGoto();
        viewMainMenu = pViewMainMenu;
        actor.addComponent(logicGoto);
        actor.addComponent(logicGotoPanel);
        logicGoto.invisibleOnFirstFrame = true;
        logicGoto.invisibleOnLastFrame = true;
    }


    public void startAnim()
    {

        // The intro check runs before canShowUnlockAnim, so the complete-game popup can appear
        // even when that check would block.
        if(checkToPlayPartyIntro())
            return;
        if (!MetaGameProgress.instance.metaMainMenuProgress.canShowUnlockAnim())
            return;

        if (MetaGameProgress.instance.metaRewardAnimation.hasNewlyLvlUpParty())
        {
           // The popup is reached only through its end callback, which continues in
           // onEndPartyLvlUpUI.
           UI_PopupPartyLevelUp pop =  new UI_PopupPartyLevelUp();
            pop.callbackOnEnd = new Callback(onEndPartyLvlUpUI);
            if (MetaGameProgress.instance.metaRewardAnimation.isJustBeforeGuitar())
            {
                uiMainMenu.shakeForGuitar();
            }

        }
        else
        {
            playNextUnlock(MetaGameProgress.instance.metaMainMenuProgress.getNextRequirement());
        }
    }

    private void onEndPartyLvlUpUI()
    {
        // The level is read before addPartyLvl runs, and playNewUnlock receives that earlier
        // value. animMainMenuProgress reads lastPartyLevel again later, after the call.
        int lastLvl = MetaGameProgress.instance.metaRewardAnimation.lastPartyLevel;
        MetaGameProgress.instance.metaRewardAnimation.addPartyLvl();
        playNewUnlock(lastLvl);
    }

    public void playNextUnlock(ModelRequirement modelNextUnlock)
    {
        // A null or last requirement opens nothing, so close and the chain check never run.
        if (modelNextUnlock.isNull)
            return;
        if (modelNextUnlock.isLast())
            return;
        this.modelNextUnlock = modelNextUnlock;
        // The panel jumps to frame 200; startPanelAnim then runs it to its last frame and holds
        // for wait.
        logicGotoPanel.frame = 200;
        logicGotoPanel.quickGoto();
        wait = 5000;
        open();
        refresh();
    }

    private bool checkToPlayPartyIntro()
    {
        if (!MetaGameProgress.instance.metaRewardAnimation.shouldShowPartyLvlIntro())
            return false;
        UI_PopupCompleteGame ui = new UI_PopupCompleteGame(uiMainMenu);
        ui.callback = new Callback(backFromUI);
        return true;
    }

    public void playNewUnlock(int lastPartyLevel)
    {
        // With lastPartyLevel 2, requirement 2 shows as new and requirement 3 as next.
        modelNewUnlock = ModelRequirementPartyEnum.getFromIndex(lastPartyLevel);
        modelNextUnlock = ModelRequirementPartyEnum.getFromIndex(lastPartyLevel + 1);
        logicGotoPanel.frame = 1;
        logicGotoPanel.quickGoto();
        // Once the panel plays from frame 1 and reaches frame 60, the level-up effects start.
        LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(animMainMenuProgress), 60, panel);

        wait = 7500;
        open();
        refresh();
    }

    private void backFromUI()
    {
        MetaGameProgress.instance.metaRewardAnimation.hasSeenCompleteGameUI = true;
        // playNextUnlock arms open, and the quickGoto calls below then force both clips to their
        // targets at once, under a fade and a shake.
        playNextUnlock(ModelRequirementPartyEnum.getFromIndex(0));
        logicGoto.quickGoto();
        logicGotoPanel.setFrameToLast();
        logicGotoPanel.quickGoto();
        EffectFadeOut.addToActorWithSpecificMc(actor, panel, 60, 0xFFFFFF);
        EffectShakeRotateUI.addToActor(actor, visual, 15);
        // This is set after playNextUnlock's 5000, and startPanelAnim only runs later from the
        // frame callback, so the panel holds for 2000.
        wait = 2000;
    }

    private void animMainMenuProgress()
    {
        int lastPartyLevel = MetaGameProgress.instance.metaRewardAnimation.lastPartyLevel;
        // Each case lists screen points, and animTriangleTo spawns one effect per point, so
        // repeated points stack effects on one spot. Levels outside 1 to 10 spawn none.
        switch (lastPartyLevel)
        {
            case 1:
                animTriangleTo(new VectorFlash<Point>() { new Point(359, 410), new Point(200, 464), new Point(495, 487) });
                break;
            case 2:
                animTriangleTo(new VectorFlash<Point>() { new Point(579, 611), new Point(145, 611) });
                break;
            case 3:
                animTriangleTo(new VectorFlash<Point>() { new Point(250, 585), new Point(250, 585), new Point(250, 585) });
                break;
            case 4:
                animTriangleTo(new VectorFlash<Point>() { new Point(446, 414), new Point(446, 414), new Point(446, 414) });
                break;
            case 5:
                animTriangleTo(new VectorFlash<Point>() { new Point(583, 585), new Point(583, 585), new Point(583, 585) });
                break;
            case 6:
                // At level 6 the target point depends on whether the exit button is shown.
                if (uiMainMenu.isShowingExitBtn())
                    animTriangleTo(new VectorFlash<Point>() { new Point(1117, 92), new Point(1117, 92), new Point(1117, 92) });
                else
                    animTriangleTo(new VectorFlash<Point>() { new Point(1031, 142), new Point(1031, 142), new Point(1031, 142) });
                break;
            case 7:
                animTriangleTo(new VectorFlash<Point>() { new Point(300, 0), new Point(600, 0), new Point(900, 0) });
                break;
            case 8:
                animTriangleTo(new VectorFlash<Point>() { new Point(159, 587), new Point(74, 587), new Point(242, 587) });
                break;
            case 9:
                animTriangleTo(new VectorFlash<Point>() { new Point(159, 587), new Point(159, 587), new Point(159, 587),
                    new Point(920, 246), new Point(863, 246), new Point(976, 246)
                });
                break;
            case 10:
                animTriangleTo(new VectorFlash<Point>() { new Point(159, 587), new Point(159, 587), new Point(159, 587) });
                break;
        }
        uiMainMenu.viewMainMenuBtn.refresh();

        // Levels 9 and below trigger animTo after a 1000 timer. Level 10 and above first prepare
        // the boss lightning sound with a music-switch callback, then animate at once.
        if(lastPartyLevel <= 9)
            Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallbackToActor(actor, new Callback<int>(viewMainMenu.animTo, lastPartyLevel), 1000, true);
        else
        {
            viewMainMenu.prepareBossLightningSound(new Callback(uiMainMenu.switchMusicToGuitar));
            viewMainMenu.animTo(lastPartyLevel);
        }
    }

    private void animTriangleTo(VectorFlash<Point> list)
    {
        for (int i = 0; i < list.length; i++)
        {
            FxUIMainMenuLvlUp fx = new FxUIMainMenuLvlUp(uiMainMenu, new Point(list[i].x, list[i].y));
            // Start delays grow by 5 per point: 1, 6 and 11 for three points.
            CallbackWaitEffect.addWaitCallFctToActor(fx, fx.startAnim, 1 + (i*5)); 

        }
    }

    private void startPanelAnim()
    {
        // With no further unlock, the panel plays to frame 200 and closes on arrival with no
        // timer. Otherwise it runs to its last frame and closes after wait, and only this branch
        // sets timerWait.
        if (modelNextUnlock.isNull || modelNextUnlock.isLast())
        {
            logicGotoPanel.frame = 200;
            logicGotoPanel.callbackOnReach = new Callback(close);
        }

        else
        {
            logicGotoPanel.setFrameToLast();
            timerWait = Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallFctToActor(actor, close, wait, true);
        }
    }

    public void open()
    {
        // Restarting from frame 1 replays the entrance, and startPanelAnim runs when frame 35 is
        // reached.
        logicGoto.frame = 35;
        logicGoto.visualMc.gotoAndStop(1);
        logicGoto.callbackOnReach = new Callback(startPanelAnim);
    }
    public void close()
    {
        // The last frame hides the view because invisibleOnLastFrame is set; checkForNextUnlock
        // runs there.
        logicGoto.setFrameToLast();
        logicGoto.callbackOnReach = new Callback(checkForNextUnlock);
    }

    private void checkForNextUnlock()
    {
        // Only a due intro or a new party level-up chains another animation; a plain
        // next-requirement unlock ends here.
        if (!canStartNewAnim())
            return;
        startAnim();
    }

    private bool canStartNewAnim()
    {
        if (MetaGameProgress.instance.metaRewardAnimation.shouldShowPartyLvlIntro())
            return true;
        if (MetaGameProgress.instance.metaRewardAnimation.hasNewlyLvlUpParty())
            return true;
        return false;
    }

    public override void refresh()
    {
        base.refresh();
        nextRequirementTxt.text = modelNextUnlock.getRequirementStr();
        nextRequirementTxt.PATCH_forceSingleLine = false;
        progressTxt.text = modelNextUnlock.getProgressTxt();
        newRequirementTxt.text = modelNewUnlock.getRequirementStr();
        newRequirementTxt.PATCH_forceSingleLine = false;
        partyLvlTxt.text = MetaGameProgress.instance.metaRewardAnimation.getLastPartyLvlStr();
    }

    public override void update()
    {
        base.update();
        DEBUG_shortcutSkip();
    }

    private void DEBUG_shortcutSkip()
    {
        // In debug builds only, F2 completes the current hold timer early, which triggers close;
        // the guards below skip a missing or destroyed timer.
        if (!VersionInfo.isDebug)
            return;
        if (!KeyManager.IsKeyPressed(Keyboard.F2))
            return;
        if (timerWait == null)
            return;
        if (timerWait.destroyed)
            return;
        timerWait.quickComplete();
    }

    public MovieClip panel
    {
        // The panel is looked up by name on each access, and the getters below chain through it.
        get { return (MovieClip)visual.getChildByName("panel"); }
    }
    public MovieClip nextUnlockMc
    {
        get { return (MovieClip)panel.getChildByName("nextUnlockMc"); }
    }
    public MovieClip newUnlockMc
    {
        get { return (MovieClip)panel.getChildByName("newUnlockMc"); }
    }

    public TextField nextRequirementTxt
    {
        get { return (TextField)nextUnlockMc.getChildByName("requirementTxt"); }
    }
    public TextField newRequirementTxt
    {
        get { return (TextField)newUnlockMc.getChildByName("requirementTxt"); }
    }

    public TextField progressTxt
    {
        get { return (TextField)nextUnlockMc.getChildByName("progressTxt"); }
    }

    public TextField partyLvlTxt
    {
        get { return (TextField)nextUnlockMc.getChildByName("partyLvlTxt"); }
    }
}
