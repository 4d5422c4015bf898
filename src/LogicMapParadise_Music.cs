/*
 * Loads the paradise track and the boss track in a chain: the paradise bundle first, then the boss
 * bundle, then both music components, created muted with the boss track nearly stopped. Other map
 * logic calls the cue methods to start, fade, glitch and retime the tracks. Speed changes are
 * LogicGlitchMusic components added to the actor. The boss loop itself is handed to
 * LogicMapParadise_MusicBoss, which startBossMusicNormal creates. startMusic and onCrashBridge
 * cope with being called before loading ends: the first sets a flag read in onAsssetLoaded, the
 * second retries itself. destroy removes both components and unloads both bundles.
 */
using System;

public class LogicMapParadise_Music : ActorComponent
{
    private LogicMapParadise logicMapParadise;
    public JukeboxDynamicMusicComponent musicParadise;
    public JukeboxDynamicMusicComponent musicParadiseBoss;
    /// <summary>
    /// Set when startMusic is called before loading has finished; onAsssetLoaded reads it to start
    /// the music then.
    /// </summary>
    private bool autoPlayOnLoaded = false;

    ModelStoryCheckpoint modelSongParadise = ModelStoryCheckpointEnum.MUSIC_STORY_PARADISE;
    /// <summary>
    /// Latest speed ramp on the boss track; startBossMusicNormal removes it if it is still alive
    /// before creating the boss loop.
    /// </summary>
    private LogicGlitchMusic lSlowDown;

    ModelStoryCheckpoint modelSongParadiseBoss = ModelStoryCheckpointEnum.MUSIC_STORY_PARADISE_BOSS;
    /// <summary>
    /// Null until startBossMusicNormal runs.
    /// </summary>
    public LogicMapParadise_MusicBoss logicMusicBossLoop;

    bool hasSkipToBridge = false;
    
    /// <summary>
    /// Stored here as well as on the loop, so a loop created later receives it.
    /// </summary>
    public Callback onDesignByThis;

    public LogicMapParadise_Music(LogicMapParadise pLogicMapParadise)
    {
        logicMapParadise = pLogicMapParadise;
    }

    internal void setCallbackOnDesign(Callback callback)
    {
        onDesignByThis = callback;
        if (logicMusicBossLoop != null)
        {
            logicMusicBossLoop.onDesignByThis = callback;
        }
    }

    public override void destroy()
    {
        base.destroy();

        if (musicParadise != null) musicParadise.destroyAndRemoveFromActor();
        if (musicParadiseBoss != null) musicParadiseBoss.destroyAndRemoveFromActor();

        // Both bundles are unloaded even if loading never completed.
        AssetManager.UnloadAssetBundle(modelSongParadise.GetAssetBundlePath());
        AssetManager.UnloadAssetBundle(modelSongParadiseBoss.GetAssetBundlePath());
    }

    public override void start()
    {
        base.start();
        loadSfx();
    }

    void loadSfx()
    {
        // musicParadise is only set at the end of the load chain, so this skips a reload once both
        // tracks exist.
        if(musicParadise != null)return;
        LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(modelSongParadise, new Callback(loadSfx2));
    }

    public void addFrameToMusic(int frame)
    {
        // Converts frames to milliseconds at 60 per second: 30 frames gives 500. The result is
        // applied through the boss loop so its beat timer resyncs, which requires the loop to
        // exist.
        float m = (float)frame / 60.0f * 1000f;
        logicMusicBossLoop.putMusicTo(musicParadiseBoss.sfxViewDynamic.position + m);
    }

    internal void stopAllMusic()
    {
        musicParadise.stop();
        musicParadiseBoss.stop();

        musicParadise.destroyAndRemoveFromActor();
        musicParadiseBoss.destroyAndRemoveFromActor();

    }

    void loadSfx2() {
        LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(modelSongParadiseBoss, new Callback(onAsssetLoaded));
    }

    void onAsssetLoaded()
    {
        musicParadise = JukeBox.loadDynamicMusic(modelSongParadise.audioClip);
        // The paradise track is loaded muted; startMusic fades it up.
        musicParadise.sfxViewDynamic.volume = 0;
        musicParadise.refresh();

        musicParadiseBoss = JukeBox.loadDynamicMusic(modelSongParadiseBoss.audioClip);
        musicParadiseBoss.sfxViewDynamic.volume = 0;
        // The boss track is muted, set to 0.01 speed and stopped, so later cues can bring it in.
        musicParadiseBoss.sfxViewDynamic.playbackSpeed = 0.01f;
        musicParadiseBoss.stop();
        musicParadiseBoss.refresh();

        if (autoPlayOnLoaded) startMusic();


    }

    public override void update()
    {
        base.update();
    }



    void refreshMusicVolume()
    {
        if (musicParadise == null) return;

        // Crossfades by camera position: a value of 0.25 gives paradise volume 0.75 and boss
        // volume 0.25.
        float prct = getPrct();

        musicParadise.sfxViewDynamic.volume = 1 - prct;
        
        musicParadiseBoss.sfxViewDynamic.volume = prct;
        musicParadiseBoss.sfxViewDynamic.playbackSpeed = 0.01f;
    }

    private float getPrct()
    {
        float from = 4000;
        float to = 10000;
        float lenght = to - from;
        // Maps camera x from 4000..10000 onto 0..1 and clamps it: x 7000 gives 3000/6000 = 0.5,
        // and x 2000 gives -0.33, clamped to 0.
        float input = ((Actor)CameraFlash.mainCamera).px - from;

        float output = input / lenght;

        return Utils.minMax(output,0,1);
    }

    public void startMusic()
    {
        if (musicParadise == null)
        {
            autoPlayOnLoaded = true;
            return;
        }

        // The skip path goes straight to the boss loop and the bridge-crash cue.
        if (DEBUG_hasSkippedToBoss())
        {
            startBossMusicNormal();

            onCrashBridge();
            return;
        }

        if (VersionInfo.DEBUG_canFastLoad()) return;

        // Fades up from the zero volume set at load.
        musicParadise.fadeTo(1f, 120);
        musicParadise.play();
    }

    private bool DEBUG_hasSkippedToBoss()
    {
        return hasSkipToBridge;
    }

    public void stopMusic()
    {
       musicParadise.fadeToDestroy(60);
    }


    public void glitchMusic()
    {
        // Drags the paradise track toward 0.01 speed and starts the boss track, still muted at
        // 0.01, so it is already running for later cues.
        LogicGlitchMusic logic = new LogicGlitchMusic(musicParadise);
        logic.tween.gotoValue= 0.01f;
        actor.addComponent(logic);


        musicParadiseBoss.play();
        musicParadiseBoss.sfxViewDynamic.volume = 0;
        musicParadiseBoss.sfxViewDynamic.playbackSpeed = 0.01f;
        
    }

    public void glitchMusicWave()
    {
        LogicGlitchMusic logic = new LogicGlitchMusic(musicParadise);
        logic.tween.gotoValue = 0.01f;
        logic.tween.ease = 0.01f;
        logic.speedStart = 0.8f;
        actor.addComponent(logic);
        
    }


    public void glitchMusicBoss()
    {

        // Hard switch: the paradise track is silenced and stopped, and the boss track goes to full
        // volume at position 21000 while its speed ramps from 3 toward 0.02.
        musicParadise.sfxViewDynamic.volume = 0;
        musicParadise.stop();

        musicParadiseBoss.sfxViewDynamic.volume = 1;
        musicParadiseBoss.sfxViewDynamic.position = 21000;

        LogicGlitchMusic logic = new LogicGlitchMusic(musicParadiseBoss);
        logic.tween.gotoValue = 0.02f;
        logic.speedStart = 3;
        actor.addComponent(logic);

    }

    public void slowUpBossMusic()
    {
        

        // Ramps boss speed from 0.01 toward 0.8 from position 35500; it is kept in lSlowDown so
        // startBossMusicNormal can remove it.
        lSlowDown = new LogicGlitchMusic(musicParadiseBoss);
        lSlowDown.tween.gotoValue = 0.8f;
        lSlowDown.tween.ease = 0.01f;
        lSlowDown.speedStart = 0.01f;
        musicParadiseBoss.sfxViewDynamic.position = 35500;
        actor.addComponent(lSlowDown);
    }


    public void startBossMusicNormal()
    {

        // The destroyed check avoids removing a ramp that has already ended.
        if (lSlowDown != null && lSlowDown.destroyed == false) lSlowDown.destroyAndRemoveFromActor();

        logicMusicBossLoop = new LogicMapParadise_MusicBoss(logicMapParadise, musicParadiseBoss);
        logicMusicBossLoop.onDesignByThis = onDesignByThis;
        actor.addComponent(logicMusicBossLoop);

        logicMusicBossLoop.startNormal();
    }

    public void slowDownBossMusic()
    {

        // Ramps boss speed from 0.3 toward 1 at ease 0.05.
        lSlowDown = new LogicGlitchMusic(musicParadiseBoss);
        lSlowDown.tween.gotoValue = 1f;
        lSlowDown.tween.ease = 0.05f;
        lSlowDown.speedStart = 0.3f;
        actor.addComponent(lSlowDown);
    }

    public void slowDownBossMusic2()
    {


        lSlowDown = new LogicGlitchMusic(musicParadiseBoss);
        lSlowDown.tween.gotoValue = 1f;
        lSlowDown.tween.ease = 0.03f;
        lSlowDown.speedStart = 0.01f;
        musicParadiseBoss.sfxViewDynamic.position = 44000;
        actor.addComponent(lSlowDown);
    }


    public void onCrashBridge()
    {
        // If nothing is loaded yet, retries after a 30-step wait.
        if(logicMusicBossLoop == null && musicParadise == null)
        {
            CallbackWaitEffect.addWaitCallFctToActor(this.actor, onCrashBridge, 30);
            return;
        }

        // The music is loaded but the boss loop was never started, so the paradise-to-boss switch
        // happens here. Every path that reaches the last line therefore has a loop.
        bool hasSkippedWithoutParadise = logicMusicBossLoop == null && musicParadise != null;
        if (hasSkippedWithoutParadise)
        {
            this.musicParadise.sfxViewDynamic.volume = 0;
            this.musicParadise.stop();

            this.musicParadiseBoss.sfxViewDynamic.volume = 1;
            this.musicParadiseBoss.play();

            startBossMusicNormal();
        }
        logicMusicBossLoop.onCrashBridge();
    }

}
