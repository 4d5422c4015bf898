/*
 * Hosts a challenge session. startChallenge sets the game type to ARCADE, which
 * LogicChallengeStartLevel.start checks before starting a run, and then loads this scene. start
 * creates the challenge actor and preloads the square-wall construction sprite and animation in
 * bunches of 500. destroy unloads the song's assets when a song is set.
 */
using UnityEngine;
using Assets.Plugins.Eldemex;

/// <summary>
/// Scene for challenge levels.
/// </summary>
public class ChallengeLevelScene : GameplayScene
{
	public ActorChallengeLevelLogic actorChallengeLevel;

	public ChallengeLevelScene()
	{
	}

	public override void start()
	{
		base.start();
		actorChallengeLevel = new ActorChallengeLevelLogic();
		SpriteCache.getInstance().preloadBunch(500, ModelFlaEnum.JSB_MAPFX, FxConstructionSquareWallAnim.getIdSpriteInCollection());
		AnimationManager.preloadAnimationBunch(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SQUARE_CONSTRUCTION_ANIM_ANIM, 500);
	}

	public static void startChallenge()
	{
		MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.ARCADE;

		ChallengeLevelScene scene = new ChallengeLevelScene();
		MainGame.instance.gameSceneManager.loadScene(scene);
	}

	public override void destroy()
	{
		base.destroy();
		if (actorChallengeLevel.metaSong != null)
		{
			actorChallengeLevel.metaSong.UnloadSongFla();
		}
	}
}
