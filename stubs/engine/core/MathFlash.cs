// Stands in for the engine's MathFlash: Flash's Math functions in floats.
using System;

public static class MathFlash {
	public const float PI = (float)Math.PI;

	// The same seed each run, so that a run with the same keys plays the same.
	static Random s_random = new Random(1);

	// A number from 0 (included) to 1 (excluded).
	public static float random() {
		return (float)s_random.NextDouble();
	}

	public static float abs(float v) {
		return Math.Abs(v);
	}

	public static float Abs(float v) {
		return Math.Abs(v);
	}

	public static float atan2(float y, float x) {
		return (float)Math.Atan2(y, x);
	}

	public static float ceil(float v) {
		return (float)Math.Ceiling(v);
	}

	public static int ceilInt(float v) {
		return (int)Math.Ceiling(v);
	}

	public static float floor(float v) {
		return (float)Math.Floor(v);
	}

	public static int floorInt(float v) {
		return (int)Math.Floor(v);
	}

	public static float round(float v) {
		return (float)Math.Floor(v + 0.5);
	}

	public static float max(float a, float b) {
		return Math.Max(a, b);
	}

	public static float min(float a, float b) {
		return Math.Min(a, b);
	}

	public static int minInt(int a, int b) {
		return Math.Min(a, b);
	}

	public static float pow(float v, float p) {
		return (float)Math.Pow(v, p);
	}

	public static float sqrt(float v) {
		return (float)Math.Sqrt(v);
	}

	public static float sin(float radians) {
		return (float)Math.Sin(radians);
	}

	public static float cos(float radians) {
		return (float)Math.Cos(radians);
	}
}
