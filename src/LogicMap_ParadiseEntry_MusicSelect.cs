/*
 * Wraps the pre-paradise ambiance music for the entry map. It creates the music on construction,
 * plays it only if it is stopped, reports whether its asset has loaded, and removes it on destroy.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMap_ParadiseEntry_MusicSelect
{
	public LogicMap_Music logicMusic;

	private LogicMapParadise_Entry logicMap;

	public LogicMap_ParadiseEntry_MusicSelect(LogicMapParadise_Entry pLogicMap)
	{
		this.logicMap = pLogicMap;
		this.logicMusic = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_PRE_PARADISE, null);
	}

	public void StartMusic()
	{
		this.logicMusic.playIfStopped();
	}

	public void destroy()
	{
		this.logicMusic.destroyAndRemoveFromActor();
	}

	internal bool isAllMusicLoaded()
	{
		return this.logicMusic.isAssetLoaded;
	}
}
