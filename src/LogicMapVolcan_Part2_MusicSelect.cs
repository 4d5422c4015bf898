
/// <summary>
/// Keeps an ambience track and an intense track for this map section and switches between them. The
/// constructor fades the ambience in and gives it the beat callback. The intense track gets no
/// callback and is played only by startIntense, at volume 0.75. fadeOutAmbience and
/// fadeIntenseToAmbience fade the outgoing track to zero over 120. stopMusic and fadeToDestroy act
/// only on the ambience, and destroy releases both tracks.
/// </summary>
public class LogicMapVolcan_Part2_MusicSelect
{

    public LogicMap_Music logicMusicAmbience;
    public LogicMap_Music logicMusicIntense;

    public LogicMapVolcan_Part2_MusicSelect(Callback cOnBeat)
    {
        logicMusicAmbience = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_VOLCANO, cOnBeat);
        logicMusicAmbience.fadeIn();

        logicMusicIntense = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INTENSE, null);
    }

    internal void fadeToDestroy()
    {
        logicMusicAmbience.fadeToDestroy();
    }

    public void fadeOutAmbience()
    {
        logicMusicAmbience.fadeTo(0.0f, 120);
    }

    public void startIntense()
    {        
        logicMusicIntense.playIfStopped();
        logicMusicIntense.setVolume(0.75f);
        logicMusicIntense.musicComponent.fadeTo(0.75f, 1);       
    }

    public void fadeIntenseToAmbience()
    {
        logicMusicIntense.fadeTo(0.0f, 120);
        logicMusicAmbience.fadeIn();
    }

    internal void destroy()
    {
        logicMusicAmbience.destroyAndRemoveFromActor();
        logicMusicIntense.destroyAndRemoveFromActor();
    }

    internal void stopMusic()
    {
        logicMusicAmbience.stopMusic();
    }

    internal bool isAllLoaded()
    {
        if (!logicMusicAmbience.isAssetLoaded)
            return false;

        if (!logicMusicIntense.isAssetLoaded)
            return false;

        return true;
    }
}
