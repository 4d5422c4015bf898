// Stand-in for UnityEngine.Input and KeyCode (Unity is not here): key state comes from the host's key
// file through SetKey; a key pressed or released this frame answers GetKeyDown/GetKeyUp for that frame.
// There is no mouse and no axis input.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadMultiply = 268, KeypadMinus, KeypadPlus, KeypadEnter,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Numlock = 300, CapsLock,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt
	}

	public static class Input {
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		private static int changedFrame = -1;
		public static string inputString = "";

		/// <summary>Presses or releases a key (the host feeds its key file through this).</summary>
		public static void SetKey(KeyCode key, bool pressed) {
			ClearIfNewFrame();
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}

		private static void ClearIfNewFrame() {
			if (changedFrame != Time.frameCount) {
				down.Clear();
				up.Clear();
				changedFrame = Time.frameCount;
			}
		}

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			ClearIfNewFrame();
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			ClearIfNewFrame();
			return up.Contains(key);
		}

		/// <summary>The named axis: the host feeds keys only (no mouse, no sticks), so every axis rests at 0.</summary>
		public static float GetAxis(string axisName) {
			return 0f;
		}

		public static float GetAxisRaw(string axisName) {
			return 0f;
		}

		/// <summary>The host feeds no mouse, so no button goes down.</summary>
		public static bool GetMouseButtonDown(int button) {
			return false;
		}
	}
}
