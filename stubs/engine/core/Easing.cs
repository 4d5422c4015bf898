// Stands in for the engine's Easing: Penner's easing equations (t time, b start, c change, d duration).
using System;

public static class Easing {
	public static float easeInCubic(float t, float b, float c, float d) {
		t /= d;
		return c * t * t * t + b;
	}

	// a amplitude (0: the change itself), p period (0: d * 0.45).
	public static double easeInOutElastic(double t, double b, double c, double d, double a, double p) {
		if (t == 0) return b;
		t /= d / 2;
		if (t == 2) return b + c;
		if (p == 0) p = d * (0.3 * 1.5);
		double s;
		if (a == 0 || a < Math.Abs(c)) {
			a = c;
			s = p / 4;
		} else {
			s = p / (2 * Math.PI) * Math.Asin(c / a);
		}
		if (t < 1) {
			t -= 1;
			return -0.5 * (a * Math.Pow(2, 10 * t) * Math.Sin((t * d - s) * (2 * Math.PI) / p)) + b;
		}
		t -= 1;
		return a * Math.Pow(2, -10 * t) * Math.Sin((t * d - s) * (2 * Math.PI) / p) * 0.5 + c + b;
	}
}
