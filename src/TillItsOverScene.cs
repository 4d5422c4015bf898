/*
 * Normal level scene fixed to the TOWER_BOSS_3 checkpoint that swaps in its own level logic
 * through the overridden factory.
 */
using Assets.Plugins.Eldemex;

class TillItsOverScene : NormalLevelScene {

	public TillItsOverScene() : base (ModelStoryCheckpointEnum.TOWER_BOSS_3) {

	}

	protected override ActorNormalLevelLogic getLevelLogicActor() {
		return new ActorTillItsOverLevelLogic();
	}

	public static TillItsOverScene startLevel() {
		TillItsOverScene s = new TillItsOverScene();
		MainGame.instance.gameSceneManager.loadScene(s);
		return s;
	}
}
