/*
 * Plays the fake game over sequence that leads into the till-its-over level. It loads and plays
 * the game over song itself, holds the animation at idle frame 340, and answers Ok presses with NO
 * effects until the fourth press starts the ending. From frame 465 the happy song drives beat
 * effects; it slows from 640, and the boss crush lands around 785 to 795. An Ok press from frame
 * 900 on replays from 700. The clip's end fades the music, waits and starts the level, which
 * destroys this screen once loading ends.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
public class UI_GameOver_FakeTillItsOver : UIBase
{
    private int idleFrame = 340;

    private JukeboxDynamicMusicComponent musicGameOver;

    private LogicGotoFrame logicGotoFrame;

    private LogicTweenMusic tweenMusic;

    private int numHit;

    private UIEffect speedLine;

    private EffectShakeConstantUI shakeConstant;

    private LogicMap_Music musicGameOverHappy;

    private LogicTweenMusic logicTweenHappy;

    private LogicCallbackOnBeatOnSfx logicBeatSfx;

    private LogicBossWobble logicBossWobble;

    public bool hasFinishNoes;

    private bool canRewindToPunch;

    public UI_GameOver_FakeTillItsOver()
        : base(ModelFlashAnimationEnum.UI_GAMEOVER_FAKETILLITSOVER)
    {
        // The game over clip is loaded from Resources under Song/ plus the checkpoint's file name,
        // starts at volume 0 and fades to 0.4 over 120.
        ModelStoryCheckpoint mUSIC_GAMEOVER = ModelStoryCheckpointEnum.MUSIC_GAMEOVER;
        AudioClip pClip = Resources.Load("Song/" + mUSIC_GAMEOVER.mp3Url) as AudioClip;
        musicGameOver = JukeBox.loadDynamicMusic(pClip);
        musicGameOver.fadeTo(0.4f, 120);
        musicGameOver.sfxViewDynamic.volume = 0f;
        musicGameOver.play();
        logicBossWobble = new LogicBossWobble(this, bossMc);
        // The happy song is created here but only played from onNOT.
        musicGameOverHappy = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_GAMEOVER_HAPPY, null);
        base.renderComponent.animView.stop();
        logicGotoFrame = new LogicGotoFrame(idleFrame, base.renderComponent.animView.anim);
        addComponent(logicGotoFrame);
        // Input always turns on at frame 150 here, whether or not game over was seen before.
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback<bool>(enableInput, arg0: true), 150, visual);
        enableInput(b: false);
        px = ResolutionManager.getGameWidth() * 0.5f;
        py = ResolutionManager.getGameHeight() * 0.5f;
        refresh();
    }

    public override void destroy()
    {
        base.destroy();
        // Both music components are removed along with this screen.
        musicGameOverHappy.destroyAndRemoveFromActor();
        musicGameOver.destroyAndRemoveFromActor();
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
        // Every input check and the shake growth run only while input is enabled, and no code
        // shown here disables input after frame 150, so the punch rewind can still be read late in
        // the clip.
        if (isListeningToInput)
        {
            checkTOCreateNo();
            checkToRewindToPunch();
            DEBUG_checkToSkip();
            if (shakeConstant != null)
            {
                shakeConstant.shakeForceX += 0.05f;
                shakeConstant.shakeForceY += 0.05f;
            }
        }
    }

    private void DEBUG_checkToSkip()
    {
        // Releasing numpad plus jumps to the last frame and starts the level at once.
        if (KeyManager.IsKeyReleased(Keyboard.NUMPAD_ADD))
        {
            visual.gotoAndStop(visual.totalFrames);
            logicGotoFrame.frame = visual.totalFrames;
            onEndFade();
        }
    }

    private void checkToRewindToPunch()
    {
        // This relies on logicTweenHappy and logicBeatSfx, which are created at frames 640 and
        // 465. It jumps back to 700, restarts the happy tween at 3 heading to 1, re-enables beat
        // effects and registers the crush callbacks at 785 and 795 again.
        if (InputManager.inputOk() && canRewindToPunch && !(logicGotoFrame.visualMc.currentFrame < 900))
        {
            createNO();
            logicGotoFrame.visualMc.gotoAndStop(700);
            logicTweenHappy.tween.value = 3f;
            logicTweenHappy.tween.gotoValue = 1f;
            logicTweenHappy.tween.ease = 0.1f;
            logicBeatSfx.enabled = true;
            LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(onBossMunchSfx), 785, visual);
            LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(onBossMunch), 795, visual);
        }
    }

    private void onRewind()
    {
        logicGotoFrame.spd = 1;
        logicGotoFrame.frame = visual.totalFrames;
    }

    private void checkTOCreateNo()
    {
        // createNO increments numHit before the check, so presses one to three glitch and rewind.
        // The fourth sets hasFinishNoes and starts the ending, which calls createNO once more.
        if (InputManager.inputOk() && !hasFinishNoes)
        {
            createNO();
            if (numHit < 4)
            {
                glitchMusic();
                rewindAnimABIT();
                return;
            }

            hasFinishNoes = true;
            startNotOverAnim();
        }
    }

    private void startNotOverAnim()
    {
        createNO();
        // This starts like the plain screen's long ending but with a tween ease of 0.001 and no
        // music fade; frame callbacks handle the fast music, the song switch, the slowdown and the
        // boss crush.
        logicGotoFrame.frame = idleFrame + 2;
        visual.gotoAndStop(idleFrame + 2);
        logicGotoFrame.spd = 1;
        tweenMusic = new LogicTweenMusic(musicGameOver);
        tweenMusic.tween.value = 1f;
        tweenMusic.tween.gotoValue = -1f;
        tweenMusic.tween.ease = 0.001f;
        addComponent(tweenMusic);
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(makeMusicGoFast), 400, visual);
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(onNOT), 465, visual);
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(onSlowDownMusic), 640, visual);
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(onBossMunchSfx), 785, visual);
        LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(onBossMunch), 795, visual);
        LogicCallbackOnFrameEnd.addEndCallback(this, new Callback(onEndAnim), visual);
        CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(this, afterSmallPause, 60f, waitForever: false);
    }

    private void makeMusicGoFast()
    {
        tweenMusic.tween.ease = 0.2f;
        tweenMusic.tween.gotoValue = -50f;
        tweenMusic.music.sfxViewDynamic.position = tweenMusic.music.sfxViewDynamic.length;
        speedLine = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_ANIM, 0f, 0f);
        EffectShake.addToActor(this, 50f, 50f);
    }

    private void onNOT()
    {
        // Switches songs: the happy song starts, its beats drive onBeat, the game over song is
        // removed and any constant shake is dropped. From here on the punch rewind is allowed.
        musicGameOverHappy.playIfStopped();
        logicBeatSfx = new LogicCallbackOnBeatOnSfx(musicGameOverHappy.musicComponent);
        logicBeatSfx.callback = new Callback(onBeat);
        addComponent(logicBeatSfx);
        musicGameOver.destroyAndRemoveFromActor();
        if (shakeConstant != null)
        {
            shakeConstant.destroyAndRemoveFromActor();
            shakeConstant = null;
        }

        EffectFlashColor.create2(16777215u, 60, 0.25f);
        canRewindToPunch = true;
    }

    private void onSlowDownMusic()
    {
        logicTweenHappy = new LogicTweenMusic(musicGameOverHappy.musicComponent);
        logicTweenHappy.tween.value = 1f;
        // Tweens the happy song from 1 toward 0.75 with a very small ease.
        logicTweenHappy.tween.gotoValue = 0.75f;
        logicTweenHappy.tween.ease = 0.001f;
        addComponent(logicTweenHappy);
    }

    private void onBossMunchSfx()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_GAMEOVER_FAKE_PLAYER_BOSS_CRUSH);
    }

    private void onBossMunch()
    {
        // Eases the happy tween quickly toward just below zero and stops beat effects until a
        // rewind turns them back on.
        logicTweenHappy.tween.gotoValue = -0.0001f;
        logicTweenHappy.tween.ease = 0.1f;
        logicBeatSfx.enabled = false;
        EffectFlashColor.create(16719985u, 30);
    }

    private void afterSmallPause()
    {
        logicGotoFrame.frame = visual.totalFrames;
        shakeConstant = EffectShakeConstantUI.addToActorConstant(this, visual, 1, 1);
    }

    private void onEndAnim()
    {
        // Blocks further rewinds, fades the happy song over 600, unloads the game over song's
        // assets and waits 600 before starting the level.
        canRewindToPunch = false;
        musicGameOverHappy.fadeToDestroy(600);
        LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(ModelStoryCheckpointEnum.MUSIC_GAMEOVER);
        CallbackWaitEffect.addWaitCallFctToActor(this, onEndFade, 600f);
    }

    private void onEndFade()
    {
        TillItsOverScene tillItsOverScene = TillItsOverScene.startLevel();
        // This screen stays up while the level loads and is destroyed after a wait of 2 once the
        // level reports its loading is done.
        tillItsOverScene.actorNormalLevel.onEndLoading = new Callback(destroy1Frame);
    }

    private void destroy1Frame()
    {
        CallbackWaitEffect.addWaitCallFctToActor(this, destroy, 2f);
    }

    private void onBeat()
    {
        EffectFlashColor.create2(16777215u, 5, 0.1f);
        if (visual.currentFrame <= 690)
        {
            EffectShakeRotateUI.addToActor(this, visual, 15f);
        }

        EffectKickBackElastic.addToActor(this, 0f, -20f, 10f);
    }

    private void glitchMusic()
    {
        LogicGlitchMusic logicGlitchMusic = new LogicGlitchMusic(musicGameOver);
        logicGlitchMusic.speedStart = -numHit;
        addComponent(logicGlitchMusic);
    }

    private void createNO()
    {
        UIEffect uIEffect = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.UI_GAMEOVERNO_ANIM, (int)(ResolutionManager.getGameWidth() * 0.5f), (int)(ResolutionManager.getGameHeight() * 0.5f));
        float shakeForce = 35 + 10 * numHit;
        if (shakeForce >= 50f)
        {
            shakeForce = 50f;
        }

        EffectShake.addToActor(uIEffect, shakeForce, shakeForce);
        EffectShake.addToActor(this, shakeForce, shakeForce);
        // Volume is 0.1 plus 0.05 per prior hit, giving 0.1, 0.15 and 0.2, while shake goes 35,
        // 45, then 50.
        float volume = 0.1f + (float)numHit * 0.05f;
        JukeboxSfxComponent jukeboxSfxComponent = ModelSoundEnum.playRandomGlitches();
        jukeboxSfxComponent.sfxView.volume = volume;
        jukeboxSfxComponent.sfxView.refresh();
        uIEffect.renderComponent.animView.addEndCallback(new Callback(backToIdle));
        DisplayObject childByName = (uIEffect.renderComponent.animView.anim).getChildByName("noMc");
        childByName.alpha = (numHit + 1) * 0.1f;
        numHit++;
    }

    private void rewindAnimABIT()
    {
        // The target is 30 frames plus 4 per hit back from the current frame, never below 230, and
        // the playhead is shown 20 frames past it.
        int frame = visual.currentFrame - 30 - numHit * 4;
        frame = (int)MathFlash.max(frame, 230f);
        logicGotoFrame.frame = frame;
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
        // This is true from frame 341, and the ending jumps to 342, so backToIdle stops resetting
        // the target once the ending starts.
        return visual.currentFrame >= idleFrame + 1;
    }

    public MovieClip bossMc => (MovieClip)visual.getChildByName("bossMc");
}
