// Stand-in for Rewired's Player.
// Its actions are read from the controllers it holds through KeyboardMap (standing in for the Input Manager's XML).
using System.Collections.Generic;
using UnityEngine;

namespace Rewired {
	public sealed class Player {
		public readonly int id;
		public readonly string name;
		public readonly ControllerHelper controllers;

		/// <summary>ReInput.time.unscaledTime when each axis was last away from 0.</summary>
		private readonly Dictionary<string, float> axisLastActive = new Dictionary<string, float>();

		internal Player(int id, string name) {
			this.id = id;
			this.name = name;
			controllers = new ControllerHelper(this);
		}

		/// <summary>True while a key mapped to the action is held (for an axis, while it is away from 0).</summary>
		public bool GetButton(string actionName) {
			return IsActionHeld(actionName, false);
		}

		/// <summary>True on the frame the action goes from not held to held.</summary>
		public bool GetButtonDown(string actionName) {
			return IsActionHeld(actionName, false) && !IsActionHeld(actionName, true);
		}

		public bool GetAnyButton() {
			foreach (Controller controller in controllers.All()) {
				if (controller.GetAnyButton()) return true;
			}
			return false;
		}

		/// <summary>-1 to 1: the positive side's keys minus the negative side's; a button action gives 1 while held.</summary>
		public float GetAxis(string actionName) {
			return AxisValue(actionName);
		}

		/// <summary>Seconds since the axis was last away from 0; 0 while it is.</summary>
		public float GetAxisTimeInactive(string actionName) {
			ReInput.Tick();
			if (AxisValue(actionName) != 0f) return 0f;
			float last;
			if (!axisLastActive.TryGetValue(actionName, out last)) return ReInput.time.unscaledTime;
			return ReInput.time.unscaledTime - last;
		}

		/// <summary>The controllers of this player driving the action now.</summary>
		public IList<InputActionSourceData> GetCurrentInputSources(string actionName) {
			List<InputActionSourceData> sources = new List<InputActionSourceData>();
			foreach (Controller controller in controllers.All()) {
				if (ControllerDrives(controller, actionName, false)) sources.Add(new InputActionSourceData(controller));
			}
			return sources;
		}

		internal void RecordAxes() {
			foreach (string axis in KeyboardMap.axes.Keys) {
				if (AxisValue(axis) != 0f) axisLastActive[axis] = ReInput.time.unscaledTime;
			}
		}

		private bool IsActionHeld(string actionName, bool previousFrame) {
			foreach (Controller controller in controllers.All()) {
				if (ControllerDrives(controller, actionName, previousFrame)) return true;
			}
			return false;
		}

		private static bool ControllerDrives(Controller controller, string actionName, bool previousFrame) {
			KeyCode[] keys;
			if (KeyboardMap.buttons.TryGetValue(actionName, out keys)) return AnyHeld(controller, keys, previousFrame);
			KeyCode[][] sides;
			if (KeyboardMap.axes.TryGetValue(actionName, out sides)) return AnyHeld(controller, sides[0], previousFrame) != AnyHeld(controller, sides[1], previousFrame);
			return false;
		}

		private float AxisValue(string actionName) {
			float value = 0f;
			KeyCode[][] sides;
			KeyCode[] keys;
			foreach (Controller controller in controllers.All()) {
				if (KeyboardMap.axes.TryGetValue(actionName, out sides)) {
					if (AnyHeld(controller, sides[0], false)) value -= 1f;
					if (AnyHeld(controller, sides[1], false)) value += 1f;
				} else if (KeyboardMap.buttons.TryGetValue(actionName, out keys) && AnyHeld(controller, keys, false)) {
					value += 1f;
				}
			}
			return System.Math.Max(-1f, System.Math.Min(1f, value));
		}

		private static bool AnyHeld(Controller controller, KeyCode[] keys, bool previousFrame) {
			foreach (KeyCode key in keys) {
				if (controller.IsHeld(key, previousFrame)) return true;
			}
			return false;
		}

		/// <summary>The controllers a player holds: the keyboard when hasKeyboard, and its joysticks.</summary>
		public sealed class ControllerHelper {
			private readonly Player owner;
			private readonly List<Joystick> joysticks = new List<Joystick>();

			public bool hasKeyboard;

			internal ControllerHelper(Player owner) {
				this.owner = owner;
			}

			public int joystickCount {
				get { return joysticks.Count; }
			}

			public IList<Joystick> Joysticks {
				get { return joysticks.AsReadOnly(); }
			}

			public void AddController<T>(int controllerId, bool removeFromOtherPlayers) where T : Controller {
				AddController(ReInput.controllers.GetController(TypeOf(typeof(T)), controllerId), removeFromOtherPlayers);
			}

			public void AddController(ControllerType controllerType, int controllerId, bool removeFromOtherPlayers) {
				AddController(ReInput.controllers.GetController(controllerType, controllerId), removeFromOtherPlayers);
			}

			/// <summary>Nothing happens for a controller that is not connected.</summary>
			public void AddController(Controller controller, bool removeFromOtherPlayers) {
				if (controller == null) return;
				if (removeFromOtherPlayers) {
					foreach (Player player in ReInput.players.AllPlayers) {
						if (player != owner) player.controllers.Remove(controller);
					}
				}
				if (controller is Keyboard) {
					hasKeyboard = true;
				} else if (controller is Joystick && !joysticks.Contains((Joystick)controller)) {
					joysticks.Add((Joystick)controller);
				}
			}

			public Controller GetController(ControllerType controllerType, int controllerId) {
				foreach (Controller controller in All()) {
					if (controller.type == controllerType && controller.id == controllerId) return controller;
				}
				return null;
			}

			/// <summary>The held controller used most lately, or null when none has been used.</summary>
			public Controller GetLastActiveController() {
				ReInput.Tick();
				Controller last = null;
				foreach (Controller controller in All()) {
					if (controller.lastTimeActive >= 0f && (last == null || controller.lastTimeActive > last.lastTimeActive)) last = controller;
				}
				return last;
			}

			internal bool Has(ControllerType controllerType, int controllerId) {
				return GetController(controllerType, controllerId) != null;
			}

			internal IEnumerable<Controller> All() {
				if (hasKeyboard) yield return ReInput.controllers.Keyboard;
				foreach (Joystick joystick in joysticks) yield return joystick;
			}

			private void Remove(Controller controller) {
				if (controller is Keyboard) {
					hasKeyboard = false;
				} else if (controller is Joystick) {
					joysticks.Remove((Joystick)controller);
				}
			}

			private static ControllerType TypeOf(System.Type type) {
				if (type == typeof(Keyboard)) return ControllerType.Keyboard;
				return ControllerType.Joystick;
			}
		}
	}
}
