// Stands in for the engine's ResolutionManager: the size of the game's screen in Flash pixels.
namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public static class ResolutionManager {
		public const int FLASH_WIDTH = 1280;
		public const int FLASH_HEIGHT = 720;

		public static float getGameWidth() {
			return FLASH_WIDTH;
		}

		public static float getGameHeight() {
			return FLASH_HEIGHT;
		}
	}
}
