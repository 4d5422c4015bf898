/*
 * Wraps the cavern ambience music and forwards its beats to the ambience gameplay. onBeatCavern
 * drops a beat if the map is destroyed, if there is no last spawn, or if the dynamic volume is
 * below 0.1.
 */
using UnityEngine;

public class LogicMap_Cavern_MusicSelect
{
    public LogicMap_Music logicMusicAmbience;
    LogicMapCavern logicMap;

    public LogicMap_Cavern_MusicSelect(LogicMapCavern pLogicMap)
    {
        logicMap = pLogicMap;
        logicMusicAmbience = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_CAVERN, new Callback(onBeatCavern));
    }


    void onBeatCavern()
    {
        // The music can call back after the map is destroyed, so beats are ignored then.
        if (logicMap.destroyed)
            return;
        if (logicMusicAmbience.lastMetaSpawn == null)
            return;
        float volume = logicMusicAmbience.musicComponent.sfxViewDynamic.volume;
        // Beats are skipped while the music is nearly silent. Example: a volume of 0.05 forwards
        // nothing.
        if (volume < 0.1f) {
            return;
        }
        logicMap.logicAmbienceGameplay.onBeat(logicMusicAmbience.lastMetaSpawn);

    }

    public void destroy()
    {
        logicMusicAmbience.destroyAndRemoveFromActor();
    }

    public void setAmbience()
    {
        logicMusicAmbience.fadeIn();
    }

    internal bool isAllMusicLoaded()
    {
        // Loading is reported through the single ambience track's asset flag.
        if (!logicMusicAmbience.isAssetLoaded) {
            return false;
        }
        return true;
    }
}
