/*
 * Plays the opening cutscene of the map while the intense song is not yet completed. The
 * constructor sets up a disabled frame goto, whose arrival hands the camera to the hero, and a
 * disabled camera that follows a child clip. On a first visit it also disables navigation and the
 * cameras, hides the hero and loads the intense music. checkToStartAnim, called when the map
 * transition ends, either starts the animation with frame-timed sounds, shakes and alarm, or jumps
 * to the last frame and calls finish1stGamePlay.
 */
using UnityEngine;

public class LogicMapIndustry_Part2_Intro : ActorComponent
{
    public LogicGotoFrame logicGoto;
    LogicMapIndustry_Part2 logicMap;
    public MovieClip visual;
    LogicCamFollowMovieClip logicCam;
    public LogicMapIndustry_Part2_Intro(LogicMapIndustry_Part2 pLogicMap, MovieClip pVisual)
    {
        logicMap = pLogicMap;
        this.visual = pVisual;

        logicGoto = new LogicGotoFrame(1, this.visual);
        logicGoto.enabled = false;
        // giveControlToPlayer fires when the goto reaches its target frame, which startAnim sets
        // to the last frame.
        logicGoto.callbackOnReach = new Callback(giveControlToPlayer);
        logicMap.actor.addComponent(logicGoto);


        visual.gotoAndStop(1);

        // The intro camera follows the camFollowMc child inside the intro animation.
        this.logicCam = new LogicCamFollowMovieClip(camFollowMc);

        logicMap.actor.addComponent(logicCam);

        logicCam.enabled = false;

        if (canStartIntro()){
            logicCam.enabled = true;
            logicMap.logicNavigateInMap.enabled = false;
            logicMap.logicCamStatic.enabled = false;
            logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
            logicMap.actorMapLogic.cameraLogic.enabled = false;
            logicMap.actorMapLogic.heroCursor.heroRenderer.Show(false);
            logicMap.loadIntenseMusic();
        }
    }

    public bool canStartIntro()
    {
        var score = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.FAKE_SONG_INDUSTRY_GAMEPLAY_INTENSE);

        // The intro counts as needed only while the intense song's level is not completed.
        return !score.isCompleted();
    }
    public void checkToStartAnim()
    {

        if (canStartIntro()) startAnim();
        else
            {
                // On later visits the animation is snapped to its end and the post-gameplay state
                // starts directly.
                logicGoto.frame = visual.totalFrames;
                logicGoto.quickGoto();
                logicMap.finish1stGamePlay();
            }
    }
    public void startAnim()
    {
        logicMap.logicNavigateInMap.enabled = false;
        logicGoto.enabled = true;
        logicCam.enabled = true;

        // The clip plays from frame 1 while the goto waits for the last frame before giving
        // control back.
        logicGoto.frame = visual.totalFrames;
        visual.gotoAndPlay(1);

        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(showPlayer), 206, visual);
        // Gameplay starts five frames before the end. Example: a 600-frame clip starts it at frame
        // 595.
        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(startConvoyeur), visual.totalFrames - 5, visual);

        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(shakeCam), 316, visual);

        LogicCallbackOnFrame.addSoundCallback(logicMap.actor, ModelSoundEnum.SFX_HEX_GENERIC_PLAYER_FLYING, 47, visual);
        LogicCallbackOnFrame.addSoundCallback(logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PLAYER_HIT_METAL, 94, visual);
        LogicCallbackOnFrame.addSoundCallback(logicMap.actor, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_2, 144, visual);

        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(playBlades), 180, visual);

        LogicCallbackOnFrame.addSoundCallback(logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_LATCH_OPEN, 159, visual);
        LogicCallbackOnFrame.addSoundCallback(logicMap.actor, ModelSoundEnum.SFX_HEX_PLAYER_BOUNCES_BIG, 180, visual);
        LogicCallbackOnFrame.addSoundCallback(logicMap.actor, ModelSoundEnum.SFX_HEX_PLAYER_BOUNCE, 198, visual);

        // Frame 307 both switches camera breathing to the intense setting and starts the alarm
        // loop.
        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(logicMap.logicCamBreath.setForIntenseMoment), 307, visual);

        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(playAlarm), 307, visual);

        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(shakeCam), 326, visual);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(shakeCam), 336, visual);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(shakeCam), 346, visual);

        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(stopAlarm), 500, visual);
        
    }

    void playBlades()
    {
        logicMap.logicTrashGameplay.playBlades();
    }

    JukeboxSfxComponent sfxAlarm;
    void playAlarm()
    {
        // The alarm loop starts only once and is not restarted by a repeated callback.
        if (sfxAlarm != null) return;

        sfxAlarm = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_INDUSTRY_ALARM_BAD,this.logicMap.actor,true);

    }

    void stopAlarm()
    {
        if (sfxAlarm == null) return;
        sfxAlarm.fadeToDestroy(120);
        // Clearing the reference lets playAlarm start a new loop later.
        sfxAlarm = null;

    }

    void PlayAlarmSound()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_INDUSTRY_ALARM_BAD);
    }
    void shakeCam()
    {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 15f, 15f);
    }
    void startConvoyeur()
    {
        // Calls showPlayer again so the hero shows even if the frame-206 callback has not run.
        showPlayer();
        logicMap.logicTrashGameplay.startGamePlay();
        logicMap.logicNavigateInMap.enabled = true;
    }
    void showPlayer()
    {
        logicMap.actorMapLogic.heroCursor.heroRenderer.Show(true);
        logicMap.actorMapLogic.controlFromMap.enabled = true;
        
    }

    void giveControlToPlayer()
    {
        this.logicCam.enabled = false;
        this.logicMap.actorMapLogic.cameraLogic.follow.actorToFollow = this.logicMap.actorMapLogic.heroCursor;
        // After the intro the camera follows the hero cursor 200 units higher than the offset
        // start sets (-240).
        this.logicMap.actorMapLogic.cameraLogic.follow.offsetY = -200;
        this.logicMap.actorMapLogic.cameraLogic.follow.enabled = true;
        this.logicMap.actorMapLogic.cameraLogic.enabled = true;
    }

    public override void update()
    {
        base.update();
        
    }
    MovieClip camFollowMc { get { return (MovieClip)this.visual.getChildByName("camFollowMc"); } }
}
