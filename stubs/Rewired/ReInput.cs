// Stand-in for Rewired's ReInput.
// The players, the controllers (the keyboard, and one game pad played on the keypad), Rewired's clock and the connect and
// disconnect events. It updates once a frame, through its own behaviour in Unity's player loop or at the first query
// of a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rewired {
	public static class ReInput {
		public static readonly PlayerHelper players = new PlayerHelper();
		public static readonly ControllerHelper controllers = new ControllerHelper();
		public static readonly TimeHelper time = new TimeHelper();

		public static event Action<ControllerStatusChangedEventArgs> ControllerConnectedEvent;
		public static event Action<ControllerStatusChangedEventArgs> ControllerDisconnectedEvent;

		private static int lastFrame = -1;
		private static GameObject updater;

		/// <summary>Ready once its behaviour is in the player loop (made on first use).</summary>
		public static bool isReady {
			get {
				Tick();
				return updater != null;
			}
		}

		/// <summary>Advances the clock and marks the controllers held this frame as active; once a frame.</summary>
		internal static void Tick() {
			if (updater == null) {
				updater = new GameObject("Rewired Input Manager");
				updater.AddComponent<ReInputUpdater>();
				UnityEngine.Object.DontDestroyOnLoad(updater);
			}
			int frame = Time.frameCount;
			if (frame == lastFrame) return;
			if (lastFrame >= 0) time.unscaledTime += (frame - lastFrame) * Time.unscaledDeltaTime;
			lastFrame = frame;
			foreach (Controller controller in controllers.Controllers) {
				if (controller.GetAnyButton()) controller.lastTimeActive = time.unscaledTime;
			}
			foreach (Player player in players.AllPlayers) player.RecordAxes();
		}

		public sealed class TimeHelper {
			/// <summary>Seconds of real time since Rewired started, not slowed by Time.timeScale.</summary>
			public float unscaledTime { get; internal set; }
		}

		public sealed class PlayerHelper {
			/// <summary>Four players, as many as the game has slots; player 0 has the keyboard from the start.</summary>
			private readonly List<Player> playerList = new List<Player>();
			private readonly Player systemPlayer = new Player(9999, "SYSTEM");

			internal PlayerHelper() {
				for (int i = 0; i < 4; i++) playerList.Add(new Player(i, "Player" + i));
				playerList[0].controllers.hasKeyboard = true;
			}

			public Player SystemPlayer {
				get { return systemPlayer; }
			}

			public Player GetSystemPlayer() {
				return systemPlayer;
			}

			/// <summary>Null when there is no player of that index.</summary>
			public Player GetPlayer(int playerId) {
				if (playerId == systemPlayer.id) return systemPlayer;
				if (playerId < 0 || playerId >= playerList.Count) return null;
				return playerList[playerId];
			}

			internal IEnumerable<Player> AllPlayers {
				get {
					foreach (Player player in playerList) yield return player;
					yield return systemPlayer;
				}
			}
		}

		public sealed class ControllerHelper {
			private readonly Keyboard keyboard = new Keyboard();
			private readonly List<Joystick> joysticks = new List<Joystick> { new Joystick(0, "Keypad", 2, KeyboardMap.keypadPad) };

			public Keyboard Keyboard {
				get { return keyboard; }
			}

			public IList<Joystick> Joysticks {
				get { return joysticks.AsReadOnly(); }
			}

			/// <summary>The keyboard, then every joystick.</summary>
			public IList<Controller> Controllers {
				get {
					List<Controller> all = new List<Controller>();
					all.Add(keyboard);
					all.AddRange(joysticks);
					return all;
				}
			}

			public Controller GetController(ControllerType controllerType, int controllerId) {
				foreach (Controller controller in Controllers) {
					if (controller.type == controllerType && controller.id == controllerId) return controller;
				}
				return null;
			}

			public bool IsControllerAssignedToPlayer(ControllerType controllerType, int controllerId, int playerId) {
				Player player = players.GetPlayer(playerId);
				return player != null && player.controllers.Has(controllerType, controllerId);
			}

			/// <summary>Whether any player, the system player included, holds a controller of that type and the controller's id.</summary>
			public bool IsControllerAssigned(ControllerType controllerType, Controller controller) {
				foreach (Player player in players.AllPlayers) {
					if (player.controllers.Has(controllerType, controller.id)) return true;
				}
				return false;
			}
		}
	}

	/// <summary>Rewired's own behaviour in the scene: it updates Rewired every frame.</summary>
	internal class ReInputUpdater : MonoBehaviour {
		private void Update() {
			ReInput.Tick();
		}
	}
}
