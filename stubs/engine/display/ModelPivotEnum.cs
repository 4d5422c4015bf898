// Stands in for the engine's ModelPivotEnum: the depth layers of enemies, back to front.
namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public static class ModelPivotEnum {
		public const int LAYER_ENEMY_MONSTER_BACK = 1;
		public const int LAYER_ENEMY_MONSTER = 2;
		public const int LAYER_ENEMY_MONSTER_FRONT = 3;
	}
}
