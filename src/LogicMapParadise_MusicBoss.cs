
/// <summary>
/// Drives the boss section once startNormal is called. startNormal sets the position and normal
/// speed and adds a beat timer whose callback flashes the screen, kicks the camera and advances the
/// map's credit and meteor effects. update reads the playback position each frame. Past
/// POSITION_ON_DESIGN_BY it fires the design callback once, at 92563 it stops the beats, and at
/// 100600 it stops the music and tells the tree logic. startNormal must run before the first
/// update, since update reads logicBeatSfx.
/// </summary>
public class LogicMapParadise_MusicBoss : ActorComponent
{
    //Data
    JukeboxDynamicMusicComponent musicParadiseBoss;

    //Logic
    LogicSpawnCreator songEnemyCreator;



    public static int POSITION_LAST_PART_END = 259030;
    public static int POSITION_LAST_PART_LOOP_START = 251530;
    public static int POSITION_LAST_PART_SKIP_TO_LOOP = 228840;
    public static int POSITION_ON_DESIGN_BY = 82680;
    public static int ONE_BEAT_IN_MS = 473;
    bool isInLastPart = false;


    private LogicCallbackOnBeatOnSfx logicBeatSfx;
    private LogicMapParadise logic;
    public Callback onDesignByThis;

    public LogicMapParadise_MusicBoss(LogicMapParadise pLogic, JukeboxDynamicMusicComponent pMusicParadiseBoss)
    {
        musicParadiseBoss = pMusicParadiseBoss;
        logic = pLogic;
    }


    public void startNormal()
    {
        musicParadiseBoss.sfxViewDynamic.position = 37800;
        musicParadiseBoss.sfxViewDynamic.playbackSpeed = 1;
        logicBeatSfx = new LogicCallbackOnBeatOnSfx(musicParadiseBoss);
        logicBeatSfx.beat = ONE_BEAT_IN_MS;
        logicBeatSfx.nextBeat = 40000d;
        logicBeatSfx.callback = new Callback(onBeat);
        actor.addComponent(logicBeatSfx);
    }

    private void onBeat()
    {
        EffectFlashColor.create2(0xff2071, 60, 0.1f);
        EffectKickBack.addToActor(CameraFlash.mainCamera.actorForTransform, 0, 15);
        logic.logicMusicByFx.switchAndDance();
        logic.logicDesignByFx.onBeat();
        logic.logicMeteor.createRainDropEvery2Shot();
    }



    public override void update()
    {
        base.update();
        
        float p = musicParadiseBoss.sfxViewDynamic.position;

        checkForDeisgnByThisGlitch(p);

        // The enabled check keeps this from repeating after beats stop.
        if(logicBeatSfx.enabled == true && p >= 92563f)
        {
            logicBeatSfx.enabled = false;
        }

        // isPlaying is false after stop, so the end notification fires once.
        if(musicParadiseBoss.sfxViewDynamic.isPlaying && p >= 100600f)
        {
            musicParadiseBoss.stop();
            logic.logicBreakTree.onEndMusic();
        }

    }

    private void checkForDeisgnByThisGlitch(float position)
    {
        if (position <= POSITION_ON_DESIGN_BY) return;
        if (onDesignByThis == null) return;
        onDesignByThis.call();
        // Nulling after the call makes the callback one-shot.
        onDesignByThis = null;
    }


    public void putMusicTo(float pos)
    {
        musicParadiseBoss.sfxViewDynamic.position = pos;
        // The beat timer is resynced after every jump so beats line up with the new position.
        logicBeatSfx.resetBeatToMusicPosition();
    }

    public void onCrashBridge()
    {
        // After jumping to 51900, speed ramps from 0 toward 1.
        putMusicTo(51900);
        LogicGlitchMusic logic = actor.addComponent(new LogicGlitchMusic(musicParadiseBoss)) as LogicGlitchMusic;
        logic.speedStart = 0;
        logic.tween.gotoValue = 1;
        logic.tween.ease = 0.03f;
    }
}
