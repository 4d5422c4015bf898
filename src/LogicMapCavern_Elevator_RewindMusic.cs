/*
 * Runs a musical rewind that slows the dynamic music to a stop, reverses it, and ties the game
 * speed to its playback speed. The constructor freezes time-based playback through SlowDownMusic.
 * start() schedules rewind() at 90 steps and finishAnim at 170, both relative to game speed.
 * update lowers playback speed by phase, and once phase 1 begins, also fades in the speed line.
 * finishAnim restores normal speed, clears enemies and checkpoints, fires callbackOnBack and
 * removes the component.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapCavern_Elevator_RewindMusic : ActorComponent
{
    public int phase;

    public float rollbackToPosition;

    public Callback callbackOnBack;
    public Callback callbackOnRewind;
    public UIEffect speedLine;
    public EffectShakeConstant shake;
    public EffectShakeConstant shakeLine;

    /// <summary>
    /// addToActor sets this to 3, which with numMaxLive 3 selects the slowest reverse rate in
    /// update.
    /// </summary>
    public int livesLeft;
    private int numMaxLive = 3;

    public JukeboxDynamicMusicComponent music;

    public bool showLives = true;

    public LogicMapCavern_Elevator_RewindMusic(JukeboxDynamicMusicComponent pMusic)
    {
        this.music = pMusic;
        SlowDownMusic.putEverythingNotTimeBased();
    }

    public override void start()
    {
        base.start();
        // Both waits are tied to GameSpeed, which this component itself lowers, so real time to
        // each call grows as the music slows.
        CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, delegate()
        {
            this.rewind();
        }, 90, false);


        float animTime = 170; // num of frame for the anim
        CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, delegate()
        {
            this.finishAnim();
        }, animTime, false);
    }

    private void finishAnim()
    {
        // finishAnim can be reached from the scheduled wait and from phase 2 of update; after the
        // first run the component is destroyed and later calls return here.
        if (this.destroyed)
        {
            return;
        }

        shake.destroyAndRemoveFromActor();
        shakeLine.destroyAndRemoveFromActor();
        
        // Playback and game speed are reset before enemies and checkpoint effects are cleared and
        // callbackOnBack runs, so the callback sees normal speed.
        this.music.sfxViewDynamic.playbackSpeed = 1;
        GameSpeed.speed =1;


        MainGame.instance.gameSceneManager.gameScene.enemyManager.destroy();
        MainGame.instance.gameSceneManager.gameScene.fxManager.destroyAll(typeof(CheckPoint));



        if (this.callbackOnBack != null)
        {

            this.callbackOnBack.call();
        }


        this.speedLine.destroy();

        // The end effect and shake are created after removal because they live on their own
        // actors, not on this component.
        destroyAndRemoveFromActor();
        

         UIEffect fxRewindEnd = UIEffect.createStaticUiFx(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0,0);
        fxRewindEnd.renderComponent.animView.fps = 30;
        EffectShake.addToActor(CameraFlash.mainCamera, 50, 50);
    }

    private void rewind()
    {

        // Phase 1 replaces the slowdown of phase 0 with the reverse ramp in update.
        this.phase =1;

        this.speedLine = UIEffect.createStaticUiFx(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPEED_LINE_ANIM, 0,0);
        ((DisplayObject)this.speedLine.renderComponent.animView.anim).alpha = 0;

        
        this.shake = EffectShakeConstant.addToActorConstant( CameraFlash.mainCamera, 0, 0);
        this.shakeLine = EffectShakeConstant.addToActorConstant( this.speedLine, 0, 0);

        if (this.callbackOnRewind != null)
        {
            this.callbackOnRewind.call();
        }
    }

    public override void update()
    {
        base.update();
        if (this.music == null)
        {
            return;
        }
        if (this.phase == 0)
        {
            // Starting from speed 1, about 100 updates of 0.01 bring playback to 0.
            if (music.sfxViewDynamic.playbackSpeed > 0)
            {
                music.sfxViewDynamic.playbackSpeed -=0.01f;
            }
        }
        else if( this.phase ==1)
        {
            if (music.sfxViewDynamic.playbackSpeed > -10)
            {
                // With numMaxLive 3, 0 lives or fewer and 1 to 2 lives both use 0.03 per update; 3
                // or more use 0.01. At 0.01, going from 0 to −10 takes about 1000 updates.
                if (livesLeft <= numMaxLive-3)
                {
                    music.sfxViewDynamic.playbackSpeed -=0.03f;
                }
                else if (livesLeft <= numMaxLive-1)
                {
                    music.sfxViewDynamic.playbackSpeed -=0.03f;
                }else
                {
                    music.sfxViewDynamic.playbackSpeed -=0.01f;
                }
                 
                if (!this.speedLine.destroyed)
                {
                    // SPEED LINE alpha from 0 to 1
                    if (((DisplayObject)this.speedLine.renderComponent.animView.anim).alpha < 1)
                    {
                        ((DisplayObject)this.speedLine.renderComponent.animView.anim).alpha +=0.1f;
                    }

                }
            }
        }
        else if (this.phase == 2)
        {
            // Steps of 0.5 bring playback back up; once it is 1 or above, finishAnim runs.
            if (music.sfxViewDynamic.playbackSpeed < 1)
            {
                music.sfxViewDynamic.playbackSpeed += 0.5f;                        
            }else
            {
                finishAnim();
            }
        }
        // Game speed follows playback: 0.25 gives sqrt(0.25) = 0.5, −0.5 gives −1. Exactly 0 or 1
        // and above leave GameSpeed unchanged.
        float spd = music.sfxViewDynamic.playbackSpeed;
        if (spd < 1 && spd > 0)
        {
            GameSpeed.speed = MathFlash.sqrt(spd);
        }else if (spd < 0)
        {
             GameSpeed.speed = spd * 2;
        }
        

    }

    public static LogicMapCavern_Elevator_RewindMusic addToActor(Actor actor, Callback c, JukeboxDynamicMusicComponent music)
    {

        LogicMapCavern_Elevator_RewindMusic logicMapVolcan_Elevator_RewindMusic = new LogicMapCavern_Elevator_RewindMusic(music);
        logicMapVolcan_Elevator_RewindMusic.callbackOnBack = c;
        logicMapVolcan_Elevator_RewindMusic.livesLeft = 3;
        actor.addComponent(logicMapVolcan_Elevator_RewindMusic);
        return logicMapVolcan_Elevator_RewindMusic;
    }

    public static void putEverythingNotTimeBased()
    {
        putActorNotTimeBased(MainGame.instance.gameSceneManager.gameScene.enemyManager.actorList);
    }

    /// <summary>
    /// Puts each enemy with a render component on frame-driven playback controlling its child
    /// timelines, with frame callbacks turned off.
    /// </summary>
    public static void putActorNotTimeBased(VectorFlash<Actor> actorList)
    {
        for (int i = 0; i < actorList.length; i++)
        {
            Actor enemy = actorList[i];
            if (enemy.renderComponent != null)
            {
                enemy.renderComponent.animView.timeBased = false;
                enemy.renderComponent.animView.controlChildrenTimeLineRecursively = true;
                enemy.renderComponent.animView.checkCallback = false;
            }
        }
    }
}
