/*
 * Gameplay scene for the tutorial that builds the tutorial level logic and preloads square
 * construction assets on start, and unloads the song assets on destroy.
 */
using Assets.Plugins.Eldemex;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class TutorialLevelScene : GameplayScene  {
	public ActorTutorialLevelLogic actorTutorialLevel;

	public TutorialLevelScene() {
	}

	public override void start() {
		base.start();
		actorTutorialLevel = new ActorTutorialLevelLogic();
		SpriteCache.getInstance().preloadBunch(1100, ModelFlaEnum.JSB_MAPFX, FxConstructionSquareWallAnim.getIdSpriteInCollection());
		AnimationManager.preloadAnimationBunch(ModelFlashAnimationEnum.FX_SQUARE_CONSTRUCTION_ANIM_ANIM, 1100);
	}

	public static void startForTutorial() {
		TutorialLevelScene s = new TutorialLevelScene();
		MainGame.instance.gameSceneManager.loadScene(s);
	}

	public static void startStoryMode() {
		// Marks the game as story mode before the tutorial scene is loaded.
		MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.STORY;
		startForTutorial();
	}

	public override void destroy() {
		base.destroy();
		actorTutorialLevel.metaSong.UnloadSongFla();
	}
}
