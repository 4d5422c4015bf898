// Stands in for the engine's Rectangle: Flash's axis-aligned rectangle (x, y top-left, width, height).

namespace Assets.Plugins.jalvelixEngine.utils {
	public class Rectangle {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rectangle() {
		}

		public Rectangle(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		// Moving an edge keeps the opposite edge where it is, as in Flash.
		public float left {
			get { return x; }
			set { width += x - value; x = value; }
		}

		public float right {
			get { return x + width; }
			set { width = value - x; }
		}

		public float top {
			get { return y; }
			set { height += y - value; y = value; }
		}

		public float bottom {
			get { return y + height; }
			set { height = value - y; }
		}

		public bool contains(float px, float py) {
			return px >= x && px < x + width && py >= y && py < y + height;
		}

		public Rectangle clone() {
			return new Rectangle(x, y, width, height);
		}
	}
}
