/// <summary>
/// Scene for the last boss level: startFromModelSong hands a new scene to the scene manager, whose
/// loadScene calls start to create the level logic. Destroy unloads the song asset only when that
/// logic holds song metadata.
/// </summary>
public class LastBossLevelScene : GameplayScene {

	public LastBossLevelLogic actorLastBossLevel;
    protected ModelStoryCheckpoint modelSong;

	public LastBossLevelScene(ModelStoryCheckpoint pModelSong):base() {
        modelSong = pModelSong;
    }

	public override void start() {
		base.start();
		actorLastBossLevel = getLevelLogicActor ();
	}

	protected LastBossLevelLogic getLevelLogicActor() {
		return new LastBossLevelLogic (modelSong);
	}

	static public void startFromModelSongProgress(MetaSongProgress metaLevel) {
		startFromModelSong (metaLevel.modelSong);
	}

	static public void startFromModelSong(ModelStoryCheckpoint modelSong) {
		LastBossLevelScene demoScene = new LastBossLevelScene (modelSong);
		MainGame.instance.gameSceneManager.loadScene (demoScene);
	}

    public override void destroy() {
        base.destroy();

        if ( actorLastBossLevel.metaSong != null )
            actorLastBossLevel.metaSong.UnloadSongFla();
    }
}
