// Stands in for the engine's KeyManager: keyboard state by Flash key code (Keyboard.*), read from UnityEngine.Input.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class KeyManager {
	// Default keys of the actions: arrows and their WASD twins, confirm and back.
	public static VectorFlash<int> LEFT_AND_A = new VectorFlash<int> { Keyboard.LEFT, Keyboard.A };
	public static VectorFlash<int> RIGHT_AND_D = new VectorFlash<int> { Keyboard.RIGHT, Keyboard.D };
	public static VectorFlash<int> UP_AND_W = new VectorFlash<int> { Keyboard.UP, Keyboard.W };
	public static VectorFlash<int> DOWN_AND_S = new VectorFlash<int> { Keyboard.DOWN, Keyboard.S };
	public static VectorFlash<int> UI_OK = new VectorFlash<int> { Keyboard.ENTER, Keyboard.SPACE };
	public static VectorFlash<int> UI_BACK = new VectorFlash<int> { Keyboard.ESCAPE, Keyboard.BACKSPACE };

	public static bool lastInputWasMouse;
	// The host feeds no mouse: the pointer stays where it is.
	public static Point mousePos = new Point();

	static flash.display.DisplayObject s_stage;
	static Dictionary<int, KeyCode[]> s_keyCodes = new Dictionary<int, KeyCode[]>();
	static KeyCode[] s_allKeyCodes = (KeyCode[])Enum.GetValues(typeof(KeyCode));

	public static void init(flash.display.DisplayObject stage) {
		s_stage = stage;
	}

	// Called once a frame after the game has read the keys; the key state itself is kept by UnityEngine.Input.
	public static void update() {
	}

	// Held down now.
	public static bool IsKeyDown(int key) {
		KeyCode[] codes = toKeyCodes(key);
		for (int i = 0; i < codes.Length; i++) {
			if (Input.GetKey(codes[i])) return true;
		}
		return false;
	}

	// Went down this frame.
	public static bool IsKeyPressed(int key) {
		KeyCode[] codes = toKeyCodes(key);
		for (int i = 0; i < codes.Length; i++) {
			if (Input.GetKeyDown(codes[i])) return true;
		}
		return false;
	}

	// Went up this frame.
	public static bool IsKeyReleased(int key) {
		KeyCode[] codes = toKeyCodes(key);
		for (int i = 0; i < codes.Length; i++) {
			if (Input.GetKeyUp(codes[i])) return true;
		}
		return false;
	}

	public static bool IsKeyDownAtLeast(VectorFlash<int> keys) {
		for (int i = 0; i < keys.Count; i++) {
			if (IsKeyDown(keys[i])) return true;
		}
		return false;
	}

	public static bool IsKeyPressedAtLeast(VectorFlash<int> keys) {
		for (int i = 0; i < keys.Count; i++) {
			if (IsKeyPressed(keys[i])) return true;
		}
		return false;
	}

	public static bool IsKeyReleasedAtLeast(VectorFlash<int> keys) {
		for (int i = 0; i < keys.Count; i++) {
			if (IsKeyReleased(keys[i])) return true;
		}
		return false;
	}

	// Some key went down this frame.
	public static bool IsAnyKeyPressed() {
		for (int i = 0; i < s_allKeyCodes.Length; i++) {
			if (s_allKeyCodes[i] != KeyCode.None && Input.GetKeyDown(s_allKeyCodes[i])) return true;
		}
		return false;
	}

	public static bool hasPressedAKeyThisFrame {
		get { return IsAnyKeyPressed(); }
	}

	public static bool IsMouseDown() {
		return Input.GetMouseButtonDown(0);
	}

	public static Point GetMousePos() {
		return mousePos;
	}

	// The Unity keys that a Flash key code stands for (none when UnityEngine.KeyCode lacks it).
	static KeyCode[] toKeyCodes(int key) {
		KeyCode[] codes;
		if (s_keyCodes.TryGetValue(key, out codes)) return codes;
		List<KeyCode> list = new List<KeyCode>();
		foreach (string name in unityNames(key)) {
			KeyCode code;
			if (Enum.TryParse<KeyCode>(name, out code)) list.Add(code);
		}
		codes = list.ToArray();
		s_keyCodes[key] = codes;
		return codes;
	}

	static string[] unityNames(int key) {
		if (key >= 65 && key <= 90) return new string[] { ((char)key).ToString() };
		if (key >= 48 && key <= 57) return new string[] { "Alpha" + (char)key };
		if (key >= Keyboard.NUMPAD_0 && key <= Keyboard.NUMPAD_9) return new string[] { "Keypad" + (key - Keyboard.NUMPAD_0) };
		switch (key) {
			case Keyboard.BACKSPACE: return new string[] { "Backspace" };
			case Keyboard.TAB: return new string[] { "Tab" };
			case Keyboard.ENTER: return new string[] { "Return", "KeypadEnter" };
			case Keyboard.SHIFT: return new string[] { "LeftShift", "RightShift" };
			case Keyboard.CONTROL: return new string[] { "LeftControl", "RightControl" };
			case Keyboard.CAPS_LOCK: return new string[] { "CapsLock" };
			case Keyboard.ESCAPE: return new string[] { "Escape" };
			case Keyboard.SPACE: return new string[] { "Space" };
			case Keyboard.PAGE_UP: return new string[] { "PageUp" };
			case Keyboard.PAGE_DOWN: return new string[] { "PageDown" };
			case Keyboard.END: return new string[] { "End" };
			case Keyboard.HOME: return new string[] { "Home" };
			case Keyboard.LEFT: return new string[] { "LeftArrow" };
			case Keyboard.UP: return new string[] { "UpArrow" };
			case Keyboard.RIGHT: return new string[] { "RightArrow" };
			case Keyboard.DOWN: return new string[] { "DownArrow" };
			case Keyboard.INSERT: return new string[] { "Insert" };
			case Keyboard.DELETE: return new string[] { "Delete" };
			case Keyboard.NUMPAD_MULTIPLY: return new string[] { "KeypadMultiply" };
			case Keyboard.NUMPAD_ADD: return new string[] { "KeypadPlus" };
			case Keyboard.NUMPAD_SUBTRACT: return new string[] { "KeypadMinus" };
			case Keyboard.NUMPAD: return new string[] { "Numlock" };
		}
		if (key >= 112 && key <= 123) return new string[] { "F" + (key - 111) };
		return new string[0];
	}
}
