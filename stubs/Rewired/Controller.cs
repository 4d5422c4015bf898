// Stand-in for Rewired's Controller, Keyboard and Joystick.
// The keyboard reads the keys the host feeds to UnityEngine.Input; the one joystick plugged in here is played on the keypad.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rewired {
	public abstract class Controller {
		public readonly int id;
		public readonly ControllerType type;
		public readonly string name;

		/// <summary>ReInput.time.unscaledTime when an element of it was last held; -1 before any.</summary>
		internal float lastTimeActive = -1f;

		protected Controller(int id, ControllerType type, string name) {
			this.id = id;
			this.type = type;
			this.name = name;
		}

		/// <summary>True when one of its buttons went down this frame.</summary>
		public abstract bool GetAnyButtonDown();

		public abstract bool GetAnyButton();

		public float GetLastTimeActive() {
			ReInput.Tick();
			return lastTimeActive;
		}

		/// <summary>Whether the element for this key code is held now, and whether it was held the frame before.</summary>
		internal abstract bool IsHeld(KeyCode key, bool previousFrame);

		/// <summary>Whether the key is held now, or the frame before (worked out from this frame's presses and releases).</summary>
		protected static bool KeyHeld(KeyCode key, bool previousFrame) {
			bool held = UnityEngine.Input.GetKey(key);
			if (!previousFrame) return held;
			bool down = UnityEngine.Input.GetKeyDown(key);
			return held ? !down : (UnityEngine.Input.GetKeyUp(key) && !down);
		}
	}

	public sealed class Keyboard : Controller {
		private static readonly KeyCode[] allKeys = (KeyCode[])Enum.GetValues(typeof(KeyCode));

		internal Keyboard() : base(0, ControllerType.Keyboard, "Keyboard") {
		}

		public override bool GetAnyButtonDown() {
			foreach (KeyCode key in allKeys) {
				if (key != KeyCode.None && UnityEngine.Input.GetKeyDown(key)) return true;
			}
			return false;
		}

		public override bool GetAnyButton() {
			foreach (KeyCode key in allKeys) {
				if (key != KeyCode.None && UnityEngine.Input.GetKey(key)) return true;
			}
			return false;
		}

		internal override bool IsHeld(KeyCode key, bool previousFrame) {
			return KeyHeld(key, previousFrame);
		}
	}

	/// <summary>A game pad, played on keys of its own: for each key of KeyboardMap, the key of this pad that stands for it.</summary>
	public sealed class Joystick : Controller {
		public bool supportsVibration;
		public int vibrationMotorCount;
		private float[] motorLevels = new float[0];
		private float[] motorEnds = new float[0];

		private readonly Dictionary<KeyCode, KeyCode> keys;

		internal Joystick(int id, string name, int motorCount, Dictionary<KeyCode, KeyCode> keys) : base(id, ControllerType.Joystick, name) {
			this.keys = keys;
			vibrationMotorCount = motorCount;
			supportsVibration = motorCount > 0;
			motorLevels = new float[motorCount];
			motorEnds = new float[motorCount];
		}

		public override bool GetAnyButtonDown() {
			foreach (KeyCode key in keys.Values) {
				if (UnityEngine.Input.GetKeyDown(key)) return true;
			}
			return false;
		}

		public override bool GetAnyButton() {
			foreach (KeyCode key in keys.Values) {
				if (UnityEngine.Input.GetKey(key)) return true;
			}
			return false;
		}

		internal override bool IsHeld(KeyCode key, bool previousFrame) {
			KeyCode own;
			return keys.TryGetValue(key, out own) && KeyHeld(own, previousFrame);
		}

		/// <summary>Sets one motor to a level (0 to 1) for a time in seconds.</summary>
		public void SetVibration(int motorIndex, float motorLevel, float duration) {
			if (motorIndex < 0 || motorIndex >= vibrationMotorCount) return;
			motorLevels[motorIndex] = Math.Max(0f, Math.Min(1f, motorLevel));
			motorEnds[motorIndex] = ReInput.time.unscaledTime + duration;
		}

		/// <summary>Sets the left (motor 0) and right (motor 1) motors, each for its own time in seconds.</summary>
		public void SetVibration(float leftMotorLevel, float rightMotorLevel, float leftMotorDuration, float rightMotorDuration) {
			SetVibration(0, leftMotorLevel, leftMotorDuration);
			SetVibration(1, rightMotorLevel, rightMotorDuration);
		}
	}
}
