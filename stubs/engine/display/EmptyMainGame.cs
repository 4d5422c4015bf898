// Stands in for the engine's EmptyMainGame: the game's root display container, initialised and updated by the start.
using flash.display;

namespace Assets.Plugins.FlashDisplay {
	public class EmptyMainGame : DisplayObjectContainer {
		public EmptyMainGame() {
			name = "mainGame";
		}

		public virtual void init() {
		}

		public virtual void update() {
		}
	}
}
