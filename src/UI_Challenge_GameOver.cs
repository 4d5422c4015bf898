/*
 * Shows the challenge game-over screen. The intro plays with input off until frame 120, where it
 * stops and waits. OK replays the clip from frame 199 and fades the game-over music; the
 * animation's end callback then unloads the game-over music assets, runs the given callback and
 * destroys the screen. Back instead fades to colour 0 over 120 frames and builds the main menu.
 * start tears down the game scene and resets game speed to 1.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_Challenge_GameOver : UIBase
{
    private JukeboxDynamicMusicComponent musicGameOver;
    private Callback gameOverCallback;

    public UI_Challenge_GameOver(JukeboxDynamicMusicComponent pMusicGameOver, Callback pGameOverCallback)
        : base(ModelFlashAnimationEnum.UI_CHALLENGEGAMEOVER)
    {
        isListeningToInput = false;
        renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(idle), 120);
        renderComponent.animView.addEndCallback(new Callback(AfterChallengeGameOver));
        musicGameOver = pMusicGameOver;
        // The game-over music fades to 1 over 10 frames; both exits later fade it out and destroy
        // it.
        musicGameOver.fadeTo(1f, 10);
        gameOverCallback = pGameOverCallback;
        new ViewButtonTuto(this, backMc);
        new ViewButtonTuto(this, yesMc);
        refresh();
    }

    private void idle()
    {
        isListeningToInput = true;
        renderComponent.animView.stop();
    }

    private void AfterChallengeGameOver()
    {
        LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(ModelStoryCheckpointEnum.MUSIC_GAMEOVER);
        if (gameOverCallback != null)
            gameOverCallback.DoCallback();
        destroy();
    }

    public override void start()
    {
        base.start();
        MainGame.instance.gameSceneManager.destroyScene();
        GameSpeed.speed = 1f;
    }

    public override void update()
    {
        base.update();
        if (!isListeningToInput)
            return;
        // OK is checked first, so if OK and back arrive in the same update, retry wins.
        if (InputManager.inputOk())
            retry();
        else if (!InputManager.inputBack())
            return;
        else
            backToMenu();
    }

    private void retry()
    {
        // Input goes off at once so a second press cannot start another exit during the outro.
        enableInput(false);
        renderComponent.animView.gotoAndPlay(199);
        musicGameOver.fadeToDestroy(60);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_CHALLENGE_GAMEOVER);
        EffectShake.addToActor(this, 50f, 50f);
    }

    private void backToMenu()
    {
        enableInput(false);
        musicGameOver.fadeToDestroy(120);
        EffectFlashColorFadeIn.create(0U, 120, new Callback(destroyToMenu));
    }

    private void destroyToMenu()
    {
        // Clears the scene and fades all music over 1 frame before building the menu, then flashes
        // in over 60 frames and destroys this screen.
        MainGame.instance.gameSceneManager.destroyScene();
        JukeBox.fadeAllMusicToDestroy(1);
        UI_MainMenu02.create();
        EffectFlashColor.create(0U, 60).start();
        destroy();
    }

    public MovieClip buttonTutoMc
    {
        get
        {
            return visual.getChildByName("buttonTutoMc") as MovieClip;
        }
    }

    public MovieClip backMc
    {
        get
        {
            return buttonTutoMc.getChildByName("backMc") as MovieClip;
        }
    }

    public MovieClip yesMc
    {
        get
        {
            return buttonTutoMc.getChildByName("yesMc") as MovieClip;
        }
    }
}
