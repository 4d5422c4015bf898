/*
 * Gameplay scene for promo event checkpoints: static entry points mark the game type as PROMO and
 * load this scene, whose start builds the promo level logic and preloads square construction
 * assets, and whose destroy unloads the song assets.
 */
using Assets.Plugins.Eldemex;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class PromoEventLevelScene : GameplayScene  {
	public ActorPromoEventLevelLogic actorNormalLevel;
	protected ModelStoryCheckpoint modelSong;

	public PromoEventLevelScene(ModelStoryCheckpoint pModelSong) {
		modelSong = pModelSong;
	}

	public override void start() {
		base.start();
		actorNormalLevel = getLevelLogicActor();
		SpriteCache.getInstance().preloadBunch(1100, ModelFlaEnum.JSB_MAPFX, FxConstructionSquareWallAnim.getIdSpriteInCollection());
		AnimationManager.preloadAnimationBunch(ModelFlashAnimationEnum.FX_SQUARE_CONSTRUCTION_ANIM_ANIM, 1100);
	}

	protected ActorPromoEventLevelLogic getLevelLogicActor() {
		return new ActorPromoEventLevelLogic(modelSong);
	}

	public static void startPromoEventModeFromBeginning() {
		// Story progress is wiped so the run begins from PROMO_1.
		MetaGameProgress.instance.metaStoryProgress.clear();
		startFromModelSong(ModelStoryCheckpointEnum.PROMO_1);
	}

	public static void startFromModelSongProgress(MetaSongProgress metaLevel) {
		startFromModelSong(metaLevel.modelSong);
	}

	public static void startFromModelSong(ModelStoryCheckpoint modelSong) {
		startPromoEventLevel(modelSong);
	}

	public static void DEBUG_startFromModelSong(ModelStoryCheckpoint modelSong) {
		// Until all checkpoints are loaded, retries itself through a wait callback on the dummy
		// actor with 10f, then starts normally.
		if (!ModelStoryCheckpointEnum.isAllLoaded()) {
			CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback<ModelStoryCheckpoint>(DEBUG_startFromModelSong, modelSong), 10f);
			return;
		}
		startFromModelSong(modelSong);
	}

	static PromoEventLevelScene startPromoEventLevel(ModelStoryCheckpoint modelSong) {
		PromoEventLevelScene s = new PromoEventLevelScene(modelSong);
		// The game type is set before loadScene is called.
		MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.PROMO;
		MainGame.instance.gameSceneManager.loadScene(s);
		return s;
	}

	public override void destroy() {
		base.destroy();
		this.actorNormalLevel.metaSong.UnloadSongFla();
	}
}
