/// <summary>
/// Picks and starts the volcano part-one ambient music from story progress: once the first
/// checkpoint is complete it uses the ambient track, fading it in only when that completion is not
/// new; otherwise it plays the entry track with a fade-in. destroy releases the track, after which
/// isAllMusicLoaded must not be called.
/// </summary>
public class LogicMap_Volcan_Part1_MusicSelect
{
	public LogicMap_Music musicBridge;

	public LogicMap_Music currentMusic;

	private LogicMapVolcan_Part1 logicMap;

	private Callback onBeat;

	public LogicMap_Volcan_Part1_MusicSelect(LogicMapVolcan_Part1 pLogicMap, Callback i_OnBeat)
	{
		this.logicMap = pLogicMap;
		this.onBeat = i_OnBeat;
		MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART1_1);
		if (metaLevelFromOnModel.isCompleted())
		{
			this.currentMusic = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_VOLCANO, this.onBeat);
			if (!metaLevelFromOnModel.isNewlyCompleted())
			{
				this.currentMusic.fadeIn();
			}
		}
		else
		{
			this.currentMusic = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_VOLCANO_PART1_ENTER, this.onBeat);
			this.currentMusic.fadeIn();
		}
	}

	private void PlayBridge()
	{
	}

	public void DEPRECATED_CheckSkipForBridge()
	{
	}

	public void destroy()
	{
		if (this.currentMusic != null)
		{
			this.currentMusic.destroyAndRemoveFromActor();
			this.currentMusic = null;
		}
	}

	internal bool isAllMusicLoaded()
	{
		return this.currentMusic.isAssetLoaded;
	}
}
