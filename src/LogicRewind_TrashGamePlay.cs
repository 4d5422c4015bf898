/*
 * Drives the rewind after a failure in the trash gameplay. The music's playback speed is first
 * slowed, then run backward, and game speed and the trash logic follow it every frame. Two waits
 * set in start switch to the rewind phase at 90 and finish at 210. At the finish, speeds return to
 * 1, enemies and checkpoint effects are cleared, callbackOnBack is called and an impact effect
 * plays. addToActor builds the component from the map's panic music and attaches it to the map
 * actor.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;

public class LogicRewind_TrashGamePlay : ActorComponent {

    public int phase;
    public float rollbackToPosition;
    public Callback callbackOnBack;
    public Callback callbackOnRewind;
    public UIEffect speedLine;
    public EffectShakeConstant shake;
    public EffectShakeConstant shakeLine;
    public bool showLives = true;
    public int livesLeft;
    public JukeboxDynamicMusicComponent music;
    public LogicMapIndustry_Part2_TrashGameplay logicTrash;

    private int numMaxLive = 3;
    public LogicRewind_TrashGamePlay(JukeboxDynamicMusicComponent pMusic) {
        this.music = pMusic;
        SlowDownMusic.putEverythingNotTimeBased();

    }
    // Use this for initialization
    public override void start() {
        base.start();
        // Both waits count from start and scale with game speed: rewind at 90 and finishAnim at 90
        // + 120 = 210.
        CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, rewind, 90);
        CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, finishAnim, 90 + 120);
    }

    private void finishAnim() {
        // Both phase 2 and the scheduled wait can call this, so the destroyed guard keeps cleanup
        // from running twice.
        if(destroyed) {
            return;
        }
        shake.destroyAndRemoveFromActor();
        shakeLine.destroyAndRemoveFromActor();
        // Speeds go back to 1 before enemies and checkpoint effects are cleared and before
        // callbackOnBack runs.
        music.sfxViewDynamic.playbackSpeed = 1;
        GameSpeed.speed = 1;
        logicTrash.setSpeed(1);
        MainGame.instance.gameSceneManager.gameScene.enemyManager.destroy();
        MainGame.instance.gameSceneManager.gameScene.fxManager.destroyAll(typeof(CheckPoint));
        if (callbackOnBack != null) {
            callbackOnBack.call();
        }
        speedLine.destroy();
        destroyAndRemoveFromActor();

        UIEffect uiImpact = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0, 0);
        uiImpact.renderComponent.animView.fps = 30;
        EffectShake.addToActor(CameraFlash.mainCamera, 50, 50);

    }

    void rewind() {
        // Entering phase 1 makes update run playback backward; callbackOnRewind fires only after
        // the speed line and shakes exist.
        phase = 1;
        speedLine = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_ANIM, 0, 0);
        speedLine.renderComponent.animView.anim.alpha = 0;
        shake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera, 0, 0);
        shakeLine = EffectShakeConstant.addToActorConstant(speedLine, 0, 0);

        if (callbackOnRewind != null) {
            callbackOnRewind.call();
        }
    }

    // Update is called once per frame
    public override void update() {
        base.update();
        // Without music nothing is driven, game speed included.
        if (music == null) {
            return;
        }
        // Phase 0 is the default until rewind. It eases playback toward 0 by 0.01 per frame, so
        // from 1 it takes about 100 frames if not interrupted.
        if (phase == 0) {
            if (music.sfxViewDynamic.playbackSpeed > 0) {
                music.sfxViewDynamic.playbackSpeed -= .01f;
            }
        } else if (phase == 1) {
            // Phase 1 keeps lowering playback down to -10, by 0.03 per frame with fewer lives
            // left. With the 3 lives set by addToActor the step is 0.01, and the speed line fades
            // in by 0.1 per frame.
            if (music.sfxViewDynamic.playbackSpeed > -10) {
                if (livesLeft <= numMaxLive - 3) {
                    music.sfxViewDynamic.playbackSpeed -= .03f;
                } else if (livesLeft <= numMaxLive - 1) {
                    music.sfxViewDynamic.playbackSpeed -= .03f;
                } else {
                    music.sfxViewDynamic.playbackSpeed -= .01f;
                }
                
                if(!speedLine.destroyed && speedLine.renderComponent.animView.anim.alpha < 1) {
                    speedLine.renderComponent.animView.anim.alpha += .1f;
                }
            }
        }else if(phase == 2) {
            // Phase 2 raises playback by 0.5 per frame and calls finishAnim once it reaches 1.
            if(music.sfxViewDynamic.playbackSpeed < 1) {
                music.sfxViewDynamic.playbackSpeed += .5f;
            } else {
                finishAnim();
            }
        }
        // Game speed follows playback. Between 0 and 1 it is the square root, so 0.25 gives 0.5.
        // Below 0 it is doubled, so -0.5 gives -1. At exactly 0, or at 1 and above, it is left
        // unchanged, while the trash logic always gets the raw value.
        float playBackSpeed = music.sfxViewDynamic.playbackSpeed;
        if (playBackSpeed < 1 && playBackSpeed > 0) {
            GameSpeed.speed = MathFlash.sqrt(playBackSpeed);
        }else if (playBackSpeed < 0) {
            GameSpeed.speed = playBackSpeed*2;
        } 
        logicTrash.setSpeed(playBackSpeed);

    }

    public static LogicRewind_TrashGamePlay addToActor(LogicMapIndustry_Part2_TrashGameplay logicTrash, Callback c) {
        LogicRewind_TrashGamePlay logicRewind = new LogicRewind_TrashGamePlay(logicTrash.logicMap.logicMusicPanic.musicComponent);
        logicRewind.callbackOnBack = c;
        // livesLeft starts at 3, equal to numMaxLive.
        logicRewind.livesLeft = 3;
        logicRewind.logicTrash = logicTrash;
        logicTrash.logicMap.actor.addComponent(logicRewind);
        return logicRewind;
    }

    public static void putEverythingNotTimeBased() {
        putActorNotTimeBased(MainGame.instance.gameSceneManager.gameScene.enemyManager.actorList);
    }

    /// <summary>
    /// For each enemy actor with a render component, this turns off time-based playback and
    /// callback checks and lets the view control its children's timelines recursively; actors
    /// without one are skipped.
    /// </summary>
    public static void putActorNotTimeBased(VectorFlash<Actor> actorList) {
        for(int i = 0; i < actorList.length; i++) {
            Actor actor = actorList[i];
            if (actor.renderComponent != null) {
                actor.renderComponent.animView.timeBased = false;
                actor.renderComponent.animView.controlChildrenTimeLineRecursively = true;
                actor.renderComponent.animView.checkCallback = false;
            }
        }
    }
}
