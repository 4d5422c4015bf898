/*
 * Gameplay scene for a story checkpoint, plus static entry points that choose which scene to load
 * or rebuild story progress before continuing. start creates the level logic through an
 * overridable factory, and destroy unloads that logic's song assets.
 */
using Assets.Plugins.Eldemex;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class NormalLevelScene : GameplayScene  {
	public ActorNormalLevelLogic actorNormalLevel;
	protected ModelStoryCheckpoint modelSong;

	public NormalLevelScene(ModelStoryCheckpoint pModelSong) {
		this.modelSong = pModelSong;
	}

	public override void start() {
		base.start();
		actorNormalLevel = getLevelLogicActor();
		// Only competition builds preload the square construction sprites and animation here.
		if (VersionInfo.isVersionType(VersionInfo.VersionType.COMPETITION)) {
			SpriteCache.getInstance().preloadBunch(1100, ModelFlaEnum.JSB_MAPFX, FxConstructionSquareWallAnim.getIdSpriteInCollection());
			AnimationManager.preloadAnimationBunch(ModelFlashAnimationEnum.FX_SQUARE_CONSTRUCTION_ANIM_ANIM, 1100);
		}
	}

	/// <summary>
	/// Overridden by TillItsOverScene to swap in its own level logic.
	/// </summary>
	protected virtual ActorNormalLevelLogic getLevelLogicActor() {
		return new ActorNormalLevelLogic(modelSong);
	}

	public static void startFromModelSongProgress(MetaSongProgress metaLevel) {
		startFromModelSong(metaLevel.modelSong);
	}

	public static void startFromModelSong(ModelStoryCheckpoint modelSong) {
		NormalLevelScene scene = new NormalLevelScene(modelSong);
		MainGame.instance.gameSceneManager.loadScene(scene);
	}

	public static void startFromModelSong(ModelSoundTrack modelSoundtrack) {
		// TILL_ITS_OVER has a scene of its own; every other soundtrack maps to its checkpoint.
		if (modelSoundtrack.isEquals(ModelSoundTrackEnum.TILL_ITS_OVER)) {
			TillItsOverScene.startLevel();
			return;
		}
		startFromModelSong(ModelStoryCheckpointEnum.getFromSoundtrack(modelSoundtrack));
	}

	public static void continueMainGame() {
		MainGame.instance.StartStoryMode();
	}

	public static void StartFromChapter(ModelChapter modelChapter) {
		StartFromCheckpoint(modelChapter.modelSong);
	}

	internal static void StartFromCheckpoint(ModelStoryCheckpoint modelCheckpoint, bool withCutscene = true, bool wasGameOver = false) {
		// Song group state is cleared before progress is rebuilt up to the chosen checkpoint.
		MetaGameProgress.instance.metaStoryProgress.metaSongGroup.clear();

		if (modelCheckpoint.id != ModelStoryCheckpointEnum.TUTORIAL.id) {
			MetaGameProgress.instance.metaStoryProgress.completeUpToSong(modelCheckpoint, withCutscene);
		}
		else {
			// The tutorial gets a flash with color 0 instead of a progress rebuild.
			EffectFlashColor.create(0, 30);
		}

		if (withCutscene == false) {
			// Without a cutscene, the checkpoint is recorded as the last entered song directly.
			MetaGameProgress.instance.metaStoryProgress.lastEnteredSong = modelCheckpoint;
		}


		if (wasGameOver) {
			MetaGameProgress.instance.metaStoryProgress.metaResultLastGame = MetaGameResult.createGameOver(modelCheckpoint, MetaGameProgress.instance);
		}

		// This fake checkpoint overrides lastEnteredSong afterwards, so it wins even when
		// withCutscene is false.
		if (modelCheckpoint.id == ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_CHAPTER_BARRACUDA.id) {
			MetaGameProgress.instance.metaStoryProgress.lastEnteredSong = ModelStoryCheckpointEnum.VOLCAN_ENTRY_BARRACUDA;
		}

		continueMainGame();
		}

	public override void destroy() {
		base.destroy();
		// Skipped when the level logic has no meta song.
		if (this.actorNormalLevel.metaSong != null) {
			this.actorNormalLevel.metaSong.UnloadSongFla();
		}
	}
}
