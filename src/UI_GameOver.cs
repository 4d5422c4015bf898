/*
 * Plays the game over animation, driven by a frame-goto component that holds it at idle frame 340.
 * Each Ok press is answered with a NO effect, shakes, a glitch sound and a music glitch. The first
 * four presses rewind the animation part way; the fifth disables input and starts a quick or a
 * long ending, chosen by whether frame 339 was reached. Both endings tween the given music and end
 * in a fade. That fade destroys the screen, which fires the game over callback, and unloads the
 * game over song assets.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class UI_GameOver : UIBase
{
    /// <summary>
    /// This is the frame the goto component holds on, and frames above it count as the ending in
    /// hasStartNotOverAnim.
    /// </summary>
    private int idleFrame = 340;

    private JukeboxDynamicMusicComponent musicGameOver;

    private LogicGotoFrame logicGotoFrame;

    private LogicTweenMusic tweenMusic;

    /// <summary>
    /// Counts the NO effects spawned; it scales shake, glitch volume, NO alpha and rewind distance.
    /// </summary>
    private int numHit;

    private JukeboxSfxComponent sfxNotOver;

    private LogicCallbackOnBeatOnSfx logicBeatSfx;

    private UIEffect speedLine;

    private EffectShakeConstantUI shakeConstant;

    private bool playLongAnim;

    private Callback gameOverCallback;

    public UI_GameOver(JukeboxDynamicMusicComponent pMusicGameOver, Callback pGameOverCallback)
        : base(ModelFlashAnimationEnum.UI_GAMEOVER_ANIM)
    {
        // The animation is stopped here, and from then on its frames are moved through
        // logicGotoFrame.
        base.renderComponent.animView.stop();
        musicGameOver = pMusicGameOver;
        logicGotoFrame = new LogicGotoFrame(idleFrame, base.renderComponent.animView.anim);
        addComponent(logicGotoFrame);
        gameOverCallback = pGameOverCallback;
        // A player who has seen game over before gets input at frame 150, while a first viewing
        // waits until frame 339 and plays a shatter sound at 180. The flag is set true below, so
        // later screens take the short path unless it is reset.
        if (MetaGameProgress.instance.metaStoryProgress.hasEverSeenGameOver)
        {
            LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback<bool>(enableInput, arg0: true), 150, visual);
        }
        else
        {
            LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback<bool>(enableInput, arg0: true), idleFrame - 1, visual);
            LogicCallbackOnFrame.addSoundCallback(this, ModelSoundEnum.SFX_HEX_PLAYER_SHATTER, 180, visual);
        }

        // Reaching frame 339 sets playLongAnim, which later selects the long ending.
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(shouldPlayLongAnim), idleFrame - 1, visual);
        MetaGameProgress.instance.metaStoryProgress.hasEverSeenGameOver = true;
        enableInput(b: false);
        px = ResolutionManager.getGameWidth() * 0.5f;
        py = ResolutionManager.getGameHeight() * 0.5f;
        refresh();
    }

    private void shouldPlayLongAnim()
    {
        playLongAnim = true;
        UnityEngine.Debug.Log("playLongAnim");
    }

    public override void start()
    {
        base.start();
        // Starting this screen destroys the game scene and resets game speed to 1.
        MainGame.instance.gameSceneManager.destroyScene();
        GameSpeed.speed = 1f;
    }

    public override void destroy()
    {
        base.destroy();
        // The game over callback fires after base cleanup on every destroy, including the end of
        // either ending.
        gameOverCallback.DoCallback();
    }

    public override void update()
    {
        base.update();
        if (logicGotoFrame.isOnFrame())
        {
        }

        if (isListeningToInput)
        {
            if (InputManager.inputOk())
            {
                // numHit is read before createNO increments it. Presses with 0 to 3 prior hits
                // rewind, and the fifth press, with 4 prior hits, ends input and starts an ending
                // that calls createNO again, giving a sixth NO.
                if (numHit < 4)
                {
                    createNO();
                    glitchMusic();
                    rewindAnimABIT();
                }
                else
                {
                    createNO();
                    enableInput(b: false);
                    if (!playLongAnim)
                    {
                        startNotOverAnimQuick();
                    }
                    else
                    {
                        startNotOverAnim();
                    }
                }
            }

            // The constant shake grows by 0.05 on each axis per update while input is enabled.
            if (shakeConstant != null)
            {
                shakeConstant.shakeForceX += 0.05f;
                shakeConstant.shakeForceY += 0.05f;
            }
        }
    }

    private void startNotOverAnimQuick()
    {
        createNO();
        // Quick ending: the playhead jumps to idleFrame + 2 and the target becomes the last frame
        // at speed 2. The music fades to 2 over 10 and its tween runs from 1 toward -1. After 60
        // game-speed-relative units it speeds up, and after 120 it fades out.
        logicGotoFrame.frame = visual.totalFrames;
        visual.gotoAndStop(idleFrame + 2);
        logicGotoFrame.spd = 2;
        tweenMusic = new LogicTweenMusic(musicGameOver);
        tweenMusic.tween.value = 1f;
        tweenMusic.tween.gotoValue = -1f;
        tweenMusic.tween.ease = 0.01f;
        musicGameOver.fadeTo(2f, 10);
        addComponent(tweenMusic);
        CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(this, makeMusicGoFastQuick, 60f, waitForever: false);
        CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(this, onEndAnimQuick, 120f, waitForever: false);
    }

    private void startNotOverAnim()
    {
        createNO();
        // Long ending: the target is only idleFrame + 2 at first, and afterSmallPause opens it to
        // the last frame 60 units later, adding a constant shake. Frame 400 speeds the music,
        // frame 470 switches to the not-over loop, and the clip's end starts the final fade.
        logicGotoFrame.frame = idleFrame + 2;
        visual.gotoAndStop(idleFrame + 2);
        logicGotoFrame.spd = 1;
        tweenMusic = new LogicTweenMusic(musicGameOver);
        tweenMusic.tween.value = 1f;
        tweenMusic.tween.gotoValue = -1f;
        tweenMusic.tween.ease = 0.01f;
        musicGameOver.fadeTo(2f, 10);
        addComponent(tweenMusic);
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(makeMusicGoFast), 400, visual);
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(onNOT), 470, visual);
        LogicCallbackOnFrameEnd.addEndCallback(this, new Callback(onEndAnim), visual);
        CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(this, afterSmallPause, 60f, waitForever: false);
    }

    private void afterSmallPause()
    {
        logicGotoFrame.frame = visual.totalFrames;
        shakeConstant = EffectShakeConstantUI.addToActorConstant(this, visual, 1, 1);
    }

    private void onEndAnimQuick()
    {
        musicGameOver.fadeToDestroy(120);
        EffectFlashColorFadeIn.create(0u, 60, new Callback(onEndFade));
    }

    private void onEndAnim()
    {
        // The not-over loop exists only once onNOT has run, hence the null check before fading it
        // over 360.
        if (sfxNotOver != null)
        {
            sfxNotOver.fadeToDestroy(360);
        }

        EffectFlashColorFadeIn.create(0u, 120, new Callback(onEndFade));
    }

    private void onEndFade()
    {
        destroy();
        // The game over song's assets are unloaded after the screen is destroyed.
        LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(ModelStoryCheckpointEnum.MUSIC_GAMEOVER);
    }

    private void makeMusicGoFastQuick()
    {
        makeMusicGoFast();
        logicGotoFrame.spd = 3;
    }

    private void makeMusicGoFast()
    {
        // Raises the tween ease to 0.2 with a target of -50 and moves the music position to its
        // length, then adds speed lines and a shake of 50.
        tweenMusic.tween.ease = 0.2f;
        tweenMusic.tween.gotoValue = -50f;
        tweenMusic.music.sfxViewDynamic.position = tweenMusic.music.sfxViewDynamic.length;
        speedLine = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_ANIM, 0f, 0f);
        EffectShake.addToActor(this, 50f, 50f);
    }

    private void onNOT()
    {
        // The null check limits the switch to the not-over loop to one run. The switch removes the
        // tween, the original music, the speed lines and the constant shake, then ties onBeat to
        // the new loop's beats.
        if (sfxNotOver == null)
        {
            sfxNotOver = JukeBox.playSoundLoop(ModelSoundEnum.ID_MUSIC_DIE_NOT_OVER, MainGame.dummyActor, true);
            tweenMusic.destroyAndRemoveFromActor();
            musicGameOver.destroyAndRemoveFromActor();
            speedLine.destroy();
            shakeConstant.destroyAndRemoveFromActor();
            shakeConstant = null;
            EffectFlashColor.create2(16777215u, 60, 0.25f);
            logicBeatSfx = new LogicCallbackOnBeatOnSfx(sfxNotOver);
            logicBeatSfx.callback = new Callback(onBeat);
            addComponent(logicBeatSfx);
        }
    }

    private void onBeat()
    {
        EffectFlashColor.create2(16777215u, 5, 0.1f);
        // Rotation shake is added only up to frame 690, while the flash and kick-back happen on
        // every beat.
        if (visual.currentFrame <= 690)
        {
            EffectShakeRotateUI.addToActor(this, visual, 15f);
        }

        EffectKickBackElastic.addToActor(this, 0f, -20f, 10f);
    }

    private void glitchMusic()
    {
        LogicGlitchMusic logicGlitchMusic = new LogicGlitchMusic(musicGameOver);
        // The start speed is minus the hit count: -1 on the first press and -4 on the fourth.
        logicGlitchMusic.speedStart = -numHit;
        addComponent(logicGlitchMusic);
    }

    private void createNO()
    {
        UIEffect uIEffect = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.UI_GAMEOVERNO_ANIM, (int)(ResolutionManager.getGameWidth() * 0.5f), (int)(ResolutionManager.getGameHeight() * 0.5f));
        // Shake is 35 for the first NO, 45 for the second, and capped at 50 after that; volume
        // goes 0.2, 0.3, 0.4 and so on.
        float shake = 35 + 10 * numHit;
        if (shake >= 50f)
        {
            shake = 50f;
        }

        EffectShake.addToActor(uIEffect, shake, shake);
        EffectShake.addToActor(this, shake, shake);
        float volume = 0.2f + numHit * 0.1f;
        JukeboxSfxComponent jukeboxSfxComponent = ModelSoundEnum.playRandomGlitches();
        jukeboxSfxComponent.sfxView.volume = volume;
        jukeboxSfxComponent.sfxView.refresh();
        // When the NO clip ends, backToIdle puts the goto target back to idleFrame unless an
        // ending has begun.
        uIEffect.renderComponent.animView.addEndCallback(new Callback(backToIdle));
        DisplayObject noMc = (uIEffect.renderComponent.animView.anim).getChildByName("noMc");
        // NO alpha rises by 0.1 per hit, from 0.1 for the first to 0.5 for the fifth.
        noMc.alpha = (numHit + 1) * 0.1f;
        numHit++;
    }

    private void rewindAnimABIT()
    {
        // The target is the current frame minus 30 and minus 4 per hit, never below 230; at frame
        // 339 after the first hit this gives 305. Speed is floor((numHit + 1) * 0.25), which is 0
        // for hits 1 and 2 and 1 for hits 3 to 6, and the playhead is shown 20 frames past the
        // target.
        int targetFrame = visual.currentFrame - 30 - numHit * 4;
        targetFrame = (int)MathFlash.max(targetFrame, 230f);
        logicGotoFrame.frame = targetFrame;
        logicGotoFrame.spd = (int)MathFlash.floor((numHit + 1) * 0.25f);
        visual.gotoAndStop(logicGotoFrame.frame + 20);
    }

    private void backToIdle()
    {
        if (!hasStartNotOverAnim())
        {
            logicGotoFrame.frame = idleFrame;
            logicGotoFrame.spd = 1;
        }
    }

    private bool hasStartNotOverAnim()
    {
        // This is true from frame 341 on, and both endings jump to 342, so a NO that ends after
        // that leaves the target alone.
        return visual.currentFrame >= idleFrame + 1;
    }
}
