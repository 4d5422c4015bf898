
/// <summary>
/// Owns the broken-paradise ambiance music: the constructor creates it, sets its start position to
/// 10000 and plays it if stopped; isAllMusicLoaded reports whether its asset is loaded, and destroy
/// removes it.
/// </summary>
public class LogicMap_ParadiseNew_MusicSelect{
	public LogicMap_Music logicMusic;
	private LogicMapParadiseNewGame logicMap;

	public LogicMap_ParadiseNew_MusicSelect(LogicMapParadiseNewGame pLogicMap){
		this.logicMap = pLogicMap;
		this.logicMusic = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_PARADISE_BROKEN, null);
		this.logicMusic.positionAtStart = 10000;
		this.logicMusic.playIfStopped();
	}

	public void destroy(){
		logicMusic.destroyAndRemoveFromActor();
	}

	internal bool isAllMusicLoaded(){
		return logicMusic.isAssetLoaded;
	}
}
