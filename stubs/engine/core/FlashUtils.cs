// Stands in for the engine's FlashUtils: Flash-style parsing, string, class-name, time and formula helpers.
using System;
using System.Globalization;
using flash.display;
using UnityEngine;

public static class FlashUtils {
	// The value that "random" stands for in formulas (set before a seeded expansion).
	static float s_parserRandom;

	// Game time since the start, in milliseconds.
	public static float myGetTime() {
		return Time.time * 1000f;
	}

	// This frame's length in milliseconds.
	public static float myGetDeltaTimeInMs() {
		return Time.deltaTime * 1000f;
	}

	public static string myGetQualifiedClassName(object obj) {
		return obj == null ? "null" : obj.GetType().FullName;
	}

	// The leading whole number of the text (0 when there is none).
	public static int myParseInt(object value) {
		string s = value == null ? "" : value.ToString().Trim();
		int end = 0;
		if (end < s.Length && (s[end] == '-' || s[end] == '+')) end++;
		while (end < s.Length && char.IsDigit(s[end])) end++;
		long result;
		if (!long.TryParse(s.Substring(0, end), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result)) return 0;
		return (int)result;
	}

	public static uint myParseUInt(object value) {
		string s = value == null ? "" : value.ToString().Trim();
		uint result;
		if (uint.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out result)) return result;
		return (uint)myParseFloat(s);
	}

	// The number the whole text writes, or NaN.
	public static float myParseFloat(this object value) {
		string s = value == null ? "" : value.ToString().Trim();
		float result;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) return result;
		return float.NaN;
	}

	public static bool myParseBool(this object value) {
		if (value is bool) return (bool)value;
		string s = value == null ? "" : value.ToString().Trim().ToLowerInvariant();
		return s == "true" || s == "1";
	}

	public static string myReplace(string str, string find, string replaceWith) {
		if (str == null || string.IsNullOrEmpty(find)) return str;
		return str.Replace(find, replaceWith ?? "");
	}

	public static VectorFlash<string> mySplit(string str, string separator) {
		return new VectorFlash<string>((str ?? "").Split(new string[] { separator }, StringSplitOptions.None));
	}

	// True when the text holds a letter beyond the Latin alphabets (e.g. Cyrillic, Greek, Asian scripts).
	public static bool checkIfStringHasForeignCharacters(string str) {
		if (str == null) return false;
		for (int i = 0; i < str.Length; i++) {
			if (str[i] > 0x024F) return true;
		}
		return false;
	}

	public static Point localToGlobal(DisplayObject displayObject, Point p) {
		return displayObject.localToGlobal(p);
	}

	public static void SetParserRandom(float value) {
		s_parserRandom = value;
	}

	// Works out an arithmetic formula: numbers, + - * / %, brackets and "random" (the parser random); NaN when it can't.
	public static float getResultOfFormula(string str) {
		if (str == null) return float.NaN;
		int pos = 0;
		double result = parseSum(str, ref pos);
		skipSpaces(str, ref pos);
		if (pos != str.Length) return float.NaN;
		return (float)result;
	}

	static double parseSum(string s, ref int pos) {
		double v = parseProduct(s, ref pos);
		while (true) {
			skipSpaces(s, ref pos);
			if (pos >= s.Length) return v;
			char c = s[pos];
			if (c == '+') { pos++; v += parseProduct(s, ref pos); }
			else if (c == '-') { pos++; v -= parseProduct(s, ref pos); }
			else return v;
		}
	}

	static double parseProduct(string s, ref int pos) {
		double v = parseFactor(s, ref pos);
		while (true) {
			skipSpaces(s, ref pos);
			if (pos >= s.Length) return v;
			char c = s[pos];
			if (c == '*') { pos++; v *= parseFactor(s, ref pos); }
			else if (c == '/') { pos++; v /= parseFactor(s, ref pos); }
			else if (c == '%') { pos++; v %= parseFactor(s, ref pos); }
			else return v;
		}
	}

	static double parseFactor(string s, ref int pos) {
		skipSpaces(s, ref pos);
		if (pos >= s.Length) return double.NaN;
		char c = s[pos];
		if (c == '-') { pos++; return -parseFactor(s, ref pos); }
		if (c == '+') { pos++; return parseFactor(s, ref pos); }
		if (c == '(') {
			pos++;
			double v = parseSum(s, ref pos);
			skipSpaces(s, ref pos);
			if (pos < s.Length && s[pos] == ')') pos++;
			else return double.NaN;
			return v;
		}
		if (char.IsLetter(c)) {
			int start = pos;
			while (pos < s.Length && char.IsLetter(s[pos])) pos++;
			string word = s.Substring(start, pos - start).ToLowerInvariant();
			if (word == "random") return s_parserRandom;
			return double.NaN;
		}
		int numStart = pos;
		while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '.')) pos++;
		double n;
		if (!double.TryParse(s.Substring(numStart, pos - numStart), NumberStyles.Float, CultureInfo.InvariantCulture, out n)) return double.NaN;
		return n;
	}

	static void skipSpaces(string s, ref int pos) {
		while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++;
	}
}
