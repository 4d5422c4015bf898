// Stands in for the engine's CameraFlashContainers: the game world's layers (back to front) inside the container the camera moves.
using flash.display;

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class CameraFlashContainers {
		public static CameraFlashContainers instance;

		public FlashAnimation container;
		public DisplayObjectContainer mapBackVisual;
		public DisplayObjectContainer backgroundVisual;
		public DisplayObjectContainer backFxVisual;
		public DisplayObjectContainer fake3dVisual;
		public DisplayObjectContainer enemyVisual;
		public DisplayObjectContainer enemy2Visual;
		public DisplayObjectContainer heroVisual;
		public DisplayObjectContainer ammoVisual;
		public DisplayObjectContainer foreFxVisual;
		public DisplayObjectContainer fore2FxVisual;

		public CameraFlashContainers() {
			instance = this;
			container = new FlashAnimation(new ModelFlashAnimation("gameVisualContainer"));
			container.isPlaceholder = false;
			mapBackVisual = layer("mapBackVisual");
			backgroundVisual = layer("backgroundVisual");
			backFxVisual = layer("backFxVisual");
			fake3dVisual = layer("fake3dVisual");
			enemyVisual = layer("enemyVisual");
			enemy2Visual = layer("enemy2Visual");
			heroVisual = layer("heroVisual");
			ammoVisual = layer("ammoVisual");
			foreFxVisual = layer("foreFxVisual");
			fore2FxVisual = layer("fore2FxVisual");
		}

		DisplayObjectContainer layer(string layerName) {
			DisplayObjectContainer c = new DisplayObjectContainer();
			c.name = layerName;
			container.addChild(c);
			return c;
		}
	}
}
