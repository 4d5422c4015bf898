// Stands in for the engine's FlashSprite: a named empty container (a layer of the screen).
using flash.display;

namespace Assets.Plugins.FlashDisplay {
	public class FlashSprite : DisplayObjectContainer {
		public FlashSprite(string pName) {
			name = pName;
		}
	}
}
