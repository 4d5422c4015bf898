// Stands in for the engine's Utils: angle, range, random-pick, colour and text helpers.
using System;
using flash.display;
using flash.text;

public static class Utils {
	// Angle in degrees of the vector from (x1, y1) to (x2, y2).
	public static float GetRotation(float x1, float x2, float y1, float y2) {
		return (float)(Math.Atan2(y2 - y1, x2 - x1) * 180.0 / Math.PI);
	}

	// Turns currentAngle (degrees) by factor of the shortest way towards the direction of (x1, y1) seen from (x2, y2).
	public static float GetHomingAngle(float currentAngle, float x1, float y1, float x2, float y2, float factor) {
		return GetHomingAngle2(currentAngle, GetRotation(x2, x1, y2, y1), factor);
	}

	// Turns currentAngle (degrees) by factor of the shortest way towards targetAngle.
	public static float GetHomingAngle2(float currentAngle, float targetAngle, float factor) {
		float diff = (targetAngle - currentAngle) % 360f;
		if (diff > 180f) diff -= 360f;
		if (diff < -180f) diff += 360f;
		return currentAngle + diff * factor;
	}

	public static float getSquaredDistance(float x1, float y1, float x2, float y2) {
		float dx = x2 - x1;
		float dy = y2 - y1;
		return dx * dx + dy * dy;
	}

	public static bool isBetweenOrEqual(float value, float min, float max) {
		return value >= min && value <= max;
	}

	public static float minMax(float value, float min, float max) {
		if (value < min) return min;
		if (value > max) return max;
		return value;
	}

	// A whole number from min to max (both included), picked by rand (0 to 1).
	public static int pickIntBetween(float rand, float min, float max) {
		int result = (int)Math.Floor(min + rand * (max - min + 1));
		if (result > max) result = (int)Math.Floor(max);
		if (result < min) result = (int)Math.Ceiling(min);
		return result;
	}

	// A number from min to max, picked by rand (0 to 1).
	public static float pickNumberBetween(float rand, float min, float max) {
		return min + rand * (max - min);
	}

	public static T pickRandomIn<T>(T[] list) {
		if (list == null || list.Length == 0) return default(T);
		return list[pickIntBetween(MathFlash.random(), 0, list.Length - 1)];
	}

	// Writes the number with a comma between each group of three digits: 1234567 gives "1,234,567".
	public static string PutVirgules(int value) {
		string digits = Math.Abs((long)value).ToString();
		string result = "";
		for (int i = 0; i < digits.Length; i++) {
			if (i > 0 && (digits.Length - i) % 3 == 0) result += ",";
			result += digits[i];
		}
		return value < 0 ? "-" + result : result;
	}

	public static uint rgbToUint(int r, int g, int b) {
		return (uint)(((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF));
	}

	// Tints the object with the colour 0xRRGGBB (white leaves it as drawn).
	public static void setColorUnity(DisplayObject d, uint rgb) {
		setColorUnity255(d, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF, d.transform.colorTransform.color.a);
	}

	// Same tint from channels given apart, each 0 to 255, with the alpha a (0 to 1).
	public static void setColorUnity(DisplayObject d, float r, float g, float b, float a) {
		setColorUnity255(d, r, g, b, a);
	}

	public static void setColorUnity255(DisplayObject d, float r, float g, float b, float a = 1f) {
		d.transform.colorTransform.color = new UnityEngine.Color(r / 255f, g / 255f, b / 255f, a);
		d.transform.mustUpdateConcatened = true;
	}

	public static void resetColor(DisplayObject d) {
		setColorUnity255(d, 255f, 255f, 255f, 1f);
	}

	// Removes the object from its parent, if it has one.
	public static void LazyRemoveFromParent(DisplayObject d) {
		if (d != null && d.parent != null) d.parent.removeChild(d);
	}

	// Caps the font size of the text field.
	public static void SetMaxSizeOfTxtField(TextField txt, int maxSize) {
		if (txt.size > maxSize) txt.size = maxSize;
	}
}
