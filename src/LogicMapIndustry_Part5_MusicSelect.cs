
/// <summary>
/// Owns three music tracks for one map section: ambience, a happy track with a callback, and a
/// glitched track. setAmbience fades the ambience in. setHappyMusic fades the ambience out to be
/// destroyed and starts the happy track. setGlitchedMusic destroys the happy track and starts the
/// glitched one. The happy track's callback spawns a piano ripple effect on medium beat markers,
/// tinting the crown and nudging the camera. destroy releases all three tracks.
/// </summary>
public class LogicMapIndustry_Part5_MusicSelect
{
    #region VARIABLE

    public LogicMap_Music logicMusicAmbience;
    public LogicMap_Music logicMusicHappy;
    public LogicMap_Music logicMusicGlitched;
    LogicMapIndustry_Part5 logicMap;
    #endregion
    #region INIT

    public LogicMapIndustry_Part5_MusicSelect(LogicMapIndustry_Part5 pLogicMap)
    {
        logicMap = pLogicMap;
        logicMusicAmbience = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_PRE_PARADISE, null);
        // onHappyBeat is given to the happy track on creation and reads that track's last spawn
        // marker.
        logicMusicHappy = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_RAINBOW_ROAD, new Callback(this.onHappyBeat));
        logicMusicGlitched = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_TOWER_BOSS_2_SLOW, null);
    }

    public void destroy()
    {
        logicMusicAmbience.destroyAndRemoveFromActor();
        logicMusicHappy.destroyAndRemoveFromActor();
        logicMusicGlitched.destroyAndRemoveFromActor();
    }


    #endregion
    #region METHOD
    public void setAmbience()
    {
        logicMusicAmbience.fadeIn();
    }
    public LogicMap_Music setHappyMusic(Callback c)
    {
        logicMusicAmbience.fadeToDestroy();
        // The start callback is stored before playIfStopped so it is already set if this call
        // begins playback.
        logicMusicHappy.callbackOnStart = c;
        logicMusicHappy.playIfStopped();
        return logicMusicHappy;
    }
    public LogicMap_Music setGlitchedMusic()
    {
        logicMusicHappy.destroyAndRemoveFromActor();
        logicMusicGlitched.playIfStopped();
        return logicMusicGlitched;
    }
    #endregion
    void onBeat()
    {
        if (logicMap.destroyed) return;
        if (logicMusicHappy.lastMetaSpawn == null) return;
        if (!logicMusicHappy.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG)) return;
    }

    internal void destroyCurrentSong()
    {
        // Both cutscene helpers return quietly when the happy track was never created.
        if (this.logicMusicHappy == null) return;
        this.logicMusicHappy.destroyAndRemoveFromActor();
    }

    internal void fadeVolumeForCutscene()
    {
        if (this.logicMusicHappy == null) return;
        this.logicMusicHappy.fadeVolumeForCutscene();
    }

    void onHappyBeat()
    {
        // Guards run in order: map destroyed, no spawn marker yet, and then only a medium beat
        // marker triggers the piano.
        if (logicMap.destroyed) return;
        if (logicMusicHappy.lastMetaSpawn == null) return;
        if (logicMusicHappy.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_MEDIUM))
        {
            pianoBeat();
        }
    }

    void pianoBeat()
    {
        createPianoFx();
    }
    void createPianoFx()
    {
        GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_RIPPLE_PIANO, 0, 0);
        // The ripple starts at the camera centre at half alpha, with physics added so it can
        // drift.
        fx.px = CameraFlash.mainCamera.px;
        fx.py = CameraFlash.mainCamera.py;
        fx.renderComponent.animView.anim.alpha = 0.5f;
        fx.physicComponent = PhysicComponent.addToActor(fx);
        float scale = 1;

        // The crown's triangleMc gives the ripple its scale and flashes white; without that child
        // the scale stays 1 and no flash is added.
        flash.display.MovieClip bgMc = logicMap.animCrown.getChildByName("triangleMc") as flash.display.MovieClip;
        if (bgMc != null)
        {
            scale *= bgMc.scaleX;
            EffectFadeOut.addToActorWithSpecificMc(logicMap.actor, bgMc.getChildAt(0), 15, 0xffffff);
        }
        // Gravity 0.2 and velocity 0.5 point in the same random direction, so the ripple speeds up
        // outward; at angle 0 gravX is 0.2 and vx is 0.5.
        float angle = MathFlash.random() * 360;
        fx.physicComponent.gravX = 0.2f * MyMath.myCos(angle);
        fx.physicComponent.gravY = 0.2f * MyMath.mySin(angle);
        fx.physicComponent.vx = 0.5f * MyMath.myCos(angle);
        fx.physicComponent.vy = 0.5f * MyMath.mySin(angle);
        fx.renderComponent.animView.setScale(scale);
        LogicRotate.addToActor(fx).rotateSpeed = 2 + MathFlash.random() * 2;
        // The ripple is destroyed once it leaves the camera bounds, and the camera is kicked 5
        // units along the same direction and shaken.
        LogicDestroyOutsideOfCamBounds.addToActor(fx);
        EffectKickBack.addToActor(CameraFlash.mainCamera.actorForTransform, 5 * MyMath.myCos(angle), 5 * MyMath.mySin(angle));
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 5, 5);
    }
    #region EVENT
    #endregion
}
