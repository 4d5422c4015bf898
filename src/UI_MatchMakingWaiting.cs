/*
 * Shows the online lobby screen while LogicMatchMaking joins a random room, with four hero icons
 * set to player frames 1–4 and playing from random frames. There are three ways out. When
 * matchmaking is ready and logicGoto has reached its frame, it plays out the animation and starts
 * an online level with the joined room. A connectivity critical error or the timeout fades to the
 * challenge menu with an error popup. backToMenu stops searching and destroys itself near the end
 * of the animation. Both pending handles are set to null whenever they fire or are cancelled, so
 * destroy and the error path only remove live ones.
 */
using flash.display;
using flash.text;
using Assets.src.com.jsb.effect;
public class UI_MatchMakingWaiting : UIBase
{
    #region MOVIE CLIPS
    public MovieClip buttonTutoMc { get { return (visual.getChildByName("buttonTutoMc") as MovieClip); } }
    /// <summary>
    /// Read through buttonTutoMc, so that child must exist for this getter to work.
    /// </summary>
    public MovieClip okMc { get { return (buttonTutoMc.getChildByName("okMc") as MovieClip); } }
    /// <summary>
    /// Returns the "playerIconMc" child inside a hero clip, which initHeroDance sets to a player
    /// frame.
    /// </summary>
    public MovieClip getMovieClip(MovieClip mc) { return mc.getChildByName("playerIconMc") as MovieClip; }
    public MovieClip hero0 { get { return (visual.getChildByName("hero0") as MovieClip); } }
    public MovieClip hero1 { get { return (visual.getChildByName("hero1") as MovieClip); } }
    public MovieClip hero2 { get { return (visual.getChildByName("hero2") as MovieClip); } }
    public MovieClip hero3 { get { return (visual.getChildByName("hero3") as MovieClip); } }
    public MovieClip headerMc { get { return (visual.getChildByName("headerMc") as MovieClip); } }
    public TextField headerTxt { get { return (headerMc.getChildByName("WAITING_CONNECTING_TO_SERVER") as TextField); } }
    #endregion
    
    
    /// <summary>
    /// Built with target frame 80; checkToStartGame waits for isOnFrame before starting the game.
    /// </summary>
    LogicGotoFrame logicGoto;
    UI_CreateBlur myBlur;
    public LogicMatchMaking matchMaking;
    LogicCheckConnectivity logicCheckConnectivity;
    /// <summary>
    /// Set only by animToPlay; set to null in toMatchMakingGame, destroy and the error path.
    /// </summary>
    LogicCallbackOnFrame m_logicStartGameCallbackOnFrame;
    /// <summary>
    /// Set in start; set to null by OnTimeout, checkToStartGame, destroy and the error path.
    /// </summary>
    CallbackTimerEffect m_timeoutTimer;

    public UI_MatchMakingWaiting() : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.UI_LOBBYSTART)
    {        
        logicGoto = addComponent(new LogicGotoFrame(80, visual)) as LogicGotoFrame;
        // The animation is stopped so logicGoto drives its frames.
        renderComponent.animView.stop();
        matchMaking = addComponent(new LogicMatchMaking()) as LogicMatchMaking;

        logicCheckConnectivity = addComponent(new LogicCheckConnectivity()) as LogicCheckConnectivity;
        logicCheckConnectivity.SetCriticalErrorCallback(new Callback(OnCriticalNetworkError));
        buttonTutoMc.visible = false;
        myBlur = new UI_CreateBlur();
        renderComponent.animView.addChildOnNewParent(DefaultMainGame.UI_CONTAINER_ABOVE);
        UI_Background.show();
        refresh();
        MainGame.instance.SetPresence(TextFactory.PS4_PRESENCE_ONLINE);
        initHeroDance(hero0, 1);
        initHeroDance(hero1, 2);
        initHeroDance(hero2, 3);
        initHeroDance(hero3, 4);
        okMc.visible = false;
    }

    /// <summary>
    /// The icon stays on the player frame while the hero clip plays from a random frame in
    /// 1..totalFrames-1. For example, with 20 frames and random 0.5: floor(0.5*19)+1 = 10; the last
    /// frame is never picked.
    /// </summary>
    void initHeroDance(MovieClip mc, int frame)
    {
        this.getMovieClip(mc).gotoAndStop(frame);
        int ri = MathFlash.floorInt(MathFlash.random() * (mc.totalFrames - 1)) + 1;
        mc.gotoAndPlay(ri);
    }

    /// <summary>
    /// Joins a room, then arms a timer that calls OnTimeout if the game has not started by then.
    /// </summary>
    public override void start()
    {
        base.start();

        matchMaking.joinRandomRoom();

        m_timeoutTimer = CallbackTimerEffect.addWaitCallFctToActor(this, OnTimeout, 30000.0f, false);
    }

    /// <summary>
    /// Removes any pending start callback or timer so neither fires on a destroyed UI.
    /// </summary>
    public override void destroy()
    {
        base.destroy();

        if (m_logicStartGameCallbackOnFrame != null)
        {
            m_logicStartGameCallbackOnFrame.destroyAndRemoveFromActor();
            m_logicStartGameCallbackOnFrame = null;
        }

        if (m_timeoutTimer != null)
        {
            m_timeoutTimer.destroyAndRemoveFromActor();
            m_timeoutTimer = null;
        }
    }
    #region REFRESH
    public override void refresh()
    {
        base.refresh();
        headerTxt.text = TextFactory.WAITING_CONNECTING_TO_SERVER.getText();
    }
    #endregion

    void OnTimeout()
    {
        // The timer has already fired, so its field is set to null first and
        // OnCriticalNetworkError does not try to remove it.
        m_timeoutTimer = null;

        OnCriticalNetworkError();
    }


    /// <summary>
    /// Cancels the pending start and the timer so neither runs during the fade, then fades, plays
    /// the back sound, locks input and resets the single-player flag.
    /// </summary>
    void OnCriticalNetworkError()
    {
        if (m_logicStartGameCallbackOnFrame != null)
        {
            m_logicStartGameCallbackOnFrame.destroyAndRemoveFromActor();
            m_logicStartGameCallbackOnFrame = null;
        }

        if (m_timeoutTimer != null)
        {
            m_timeoutTimer.destroyAndRemoveFromActor();
            m_timeoutTimer = null;
        }

        EffectFlashColorFadeIn.create(0, 60, new Callback(OnErrorFade));

        ModelSoundEnum.playUIBackSound();
        enableInput(false);

        ClearOnlineLibraries();
    }

    /// <summary>
    /// Destroys this screen, opens the challenge menu already in its idle state, and shows a
    /// generic online-error popup over it.
    /// </summary>
    void OnErrorFade()
    {
        destroy();

        EffectFlashColor eff = EffectFlashColor.create(0U, 60);

        UI_MainMenu02_Challenge menu = UI_MainMenu02_Challenge.create();
        menu.skipToIdle();

        UI_PopUpNewOkOnly.createQuestionOkOnly(TextFactory.ERROR_MSG_GENERIC_ONLINE.getText(), TextFactory.ERROR_MSG_ONLINE_ERROR_JOINING.getText(), TextFactory.ERROR_MSG_ONLINE_TRY_AGAIN_STEAM.getText(), null);
    }

    
    void ClearOnlineLibraries()
    {
        MainGame.m_singlePlayerMode = false;
    }


    /// <summary>
    /// The challenge menu is created at once under this screen; logicGoto jumps to the last frame,
    /// and destroy is scheduled for frame totalFrames-1.
    /// </summary>
    public void backToMenu()
    {
        myBlur.close();
        showMenu();
        matchMaking.stopAllSearchs();        
        ClearOnlineLibraries();
        logicGoto.quickGoto();
        logicGoto.setFrameToLast();        
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(this.destroy), visual.totalFrames - 1, visual);
        enableInput(false);
    }

    void showMenu()
    {
        UI_MainMenu02_Challenge menu = UI_MainMenu02_Challenge.create();
        menu.skipToIdle();
        menu.buttonGroup.selectButton(menu.viewBtnSelector.globalMatchMakingBtn);
    }
    
    public override void update()
    {
        base.update();
        checkToStartGame();
    }
    
    
    /// <summary>
    /// Runs every update. It starts only after matchmaking is ready and the intro has reached its
    /// frame, then cancels the timeout, locks input and stops searching.
    /// </summary>
    void checkToStartGame()
    {
        if (!canStartGame()) return;
        if (!logicGoto.isOnFrame()) return;
        if (m_timeoutTimer != null)
        {
            m_timeoutTimer.destroyAndRemoveFromActor();
            m_timeoutTimer = null;
        }
        enableInput(false);
        matchMaking.stopAllSearchs();
        animToPlay();
    }

    public bool canStartGame()
    {
        if (matchMaking.isReadyToPlay()) return true;
        return false;
    }


    /// <summary>
    /// Jumps logicGoto toward the final frame and schedules toMatchMakingGame one frame earlier;
    /// with 120 total frames, the callback runs on frame 119.
    /// </summary>
    public void animToPlay()
    {
        logicGoto.quickGoto();
        logicGoto.frame = visual.totalFrames;
        myBlur.close(); UI_Background.hide();
        m_logicStartGameCallbackOnFrame = LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(this.toMatchMakingGame), visual.totalFrames - 1, visual);
    }

    void toMatchMakingGame()
    {
        // The callback has fired, so the field is set to null before destroy, which would
        // otherwise try to remove it again.
        this.m_logicStartGameCallbackOnFrame = null;
        destroy();
        EffectFlashColor eff = EffectFlashColor.create(0U, 60);        
        eff.start();
        // The room joined by matchMaking is handed to the online multiplayer level.
        MultiplayerLevelScene.StartOnlineMultiplayerGame(matchMaking.myRoom, MultiplayerModeEnum.OnlineGlobalMatchmaking);
    }
    
}
