// Stands in for the engine's flash.display.Graphics: the lines drawn by code into a clip (kept, not drawn).
using System.Collections.Generic;

namespace flash.display {
	public class Graphics {
		public List<Point> lines = new List<Point>();
		public uint lineColor;
		public float lineThickness;
		public float lineAlpha = 1f;
		Point pen = new Point();

		public void lineStyle(uint thickness, uint color, float alpha) {
			lineThickness = thickness;
			lineColor = color;
			lineAlpha = alpha;
		}

		public void moveTo(float x, float y) {
			pen = new Point(x, y);
		}

		// Keeps the segment from the pen to (x, y) as two points.
		public void lineTo(float x, float y) {
			lines.Add(pen);
			pen = new Point(x, y);
			lines.Add(pen);
		}

		public void clear() {
			lines.Clear();
		}
	}
}
