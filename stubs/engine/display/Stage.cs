// Stands in for the engine's stage: the root of the display list, with its background colour.
namespace flash.display {
	public class Stage : DisplayObjectContainer {
		// Background colour, 0xRRGGBB.
		public uint color;
	}
}
