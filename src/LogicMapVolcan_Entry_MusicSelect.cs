/// <summary>
/// Holds three LogicMap_Music tracks for the volcano entry map: ambience, boat gameplay and
/// intense. Callers move between them with the fade and play methods. Only the boat track gets a
/// beat callback, which flashes the screen, kicks the camera and bumps the lava, all scaled by that
/// track's current volume.
/// </summary>
public class LogicMapVolcan_Entry_MusicSelect
{
    public LogicMap_Music logicMusicAmbience;
    public LogicMap_Music logicMusicBoat;
    public LogicMap_Music logicMusicIntense;
    LogicMapVolcan_Entry logicMap;

    public LogicMapVolcan_Entry_MusicSelect(LogicMapVolcan_Entry pLogicMap)
    {
        logicMap = pLogicMap;
        logicMusicAmbience = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_ISLAND, null);
        logicMusicBoat = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_BOAT_GAMEPLAY, new Callback(onBeatBoatGameplay));
        logicMusicIntense = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INTENSE, null);
    }
    /// <summary>
    /// Returns false at the first track not yet loaded.
    /// </summary>
    public bool isAllLoaded()
    {
        if (logicMusicAmbience.isAssetLoaded == false) { return false; }
        if (logicMusicBoat.isAssetLoaded == false) { return false; }
        if (logicMusicIntense.isAssetLoaded == false) { return false; }
        return true;
    }

    public void destroy()
    {
        logicMusicAmbience.destroyAndRemoveFromActor();
        logicMusicBoat.destroyAndRemoveFromActor();
        logicMusicIntense.destroyAndRemoveFromActor();
    }

    public void setAmbience()
    {
        logicMusicAmbience.fadeIn();
    }

    /// <summary>
    /// The ambience is faded out to destruction, not just to silence. The boat track starts only if
    /// stopped, with c run on start, and is returned to the caller.
    /// </summary>
    public LogicMap_Music setHappyMusic(Callback c)
    {
        logicMusicAmbience.fadeToDestroy();
        logicMusicBoat.callbackOnStart = c;
        logicMusicBoat.playIfStopped();
        return logicMusicBoat;
    }

    public void startBossGuitar()
    {
        // Only the intense track stops; the other two are left playing.
        logicMusicIntense.stopMusic();
    }

    public void startIntense()
    {
        // Volume is set to 0.75 before playing, and the fade to 0.75 over 120 keeps it there.
        logicMusicIntense.musicComponent.sfxViewDynamic.volume = 0.75f;
        logicMusicIntense.playIfStopped();
        logicMusicIntense.fadeTo(0.75f, 120);
    }

    public void startBoatGameplayMusic()
    {
        logicMusicBoat.playIfStopped();
        logicMusicAmbience.fadeTo(0, 120);
    }

    public void backToPlayer()
    {

    }
    public void getInVolcan()
    {
    }

    private void onBeatBoatGameplay()
    {
        // Beats are ignored after the map is destroyed, before the boat track has spawned
        // anything, or while its volume is below 0.1.
        if (logicMap.destroyed)
        {
            return;
        }
        if (logicMusicBoat.lastMetaSpawn == null)
        {
            return;
        }
        float vol = logicMusicBoat.musicComponent.sfxViewDynamic.volume;
        if (vol < 0.1f)
        {
            return;
        }
        // Both checks run separately, so a spawn matching both kinds would trigger both effects.
        if (logicMusicBoat.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG))
        {
            onBeatVolcanBig();
        }
        if (logicMusicBoat.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_MEDIUM))
        {
            onBeatVolcanMedium();
        }
    }

    private void onBeatVolcanBig()
    {
        float vol = logicMusicBoat.musicComponent.sfxViewDynamic.volume;
        // The flash alpha and kickback scale with volume. At volume 0.5 this gives alpha 0.05 and
        // kickback floorInt(10) = 10; at 0.12 the kickback is floorInt(2.4) = 2.
        EffectFlashColor.create2(0xffffff, 60, 0.1f * vol);
        CameraFlash.mainCamera.kickback(270, MathFlash.floorInt(20 * vol));
        logicMap.fxWater.bump();
    }

    private void onBeatVolcanMedium()
    {
        float vol = logicMusicBoat.musicComponent.sfxViewDynamic.volume;
        CameraFlash.mainCamera.kickback(90, MathFlash.floorInt(20 * vol));
        logicMap.fxWater.bump();
    }

    internal void fadeVolumeForCutscene()
    {
        // The null guard lets cutscene frame callbacks call this safely even when the ambience was
        // never created.
        if (logicMusicAmbience == null) { return; }
        logicMusicAmbience.fadeVolumeForCutscene();
    }

    internal void fadeVolumeBack()
    {
        if (logicMusicAmbience == null) { return; }
        logicMusicAmbience.fadeVolumeBackToNormal();
    }

    internal void fadeOutBoatGameplay()
    {
        logicMusicBoat.fadeTo(0, 300);
    }
}
