// Stands in for the engine's Point: a 2D point or vector in Flash's style.
using System;

public class Point {
	public float x;
	public float y;

	public Point() {
	}

	public Point(float x, float y) {
		this.x = x;
		this.y = y;
	}

	public float length {
		get { return (float)Math.Sqrt(x * x + y * y); }
	}

	public float Length {
		get { return length; }
	}

	public Point clone() {
		return new Point(x, y);
	}

	public void copyFrom(Point p) {
		x = p.x;
		y = p.y;
	}

	// Scales the point so that its length becomes thickness (Flash's normalize).
	public void normalize(float thickness) {
		float len = length;
		if (len == 0) return;
		x = x / len * thickness;
		y = y / len * thickness;
	}
}
