// Stand-in for the keyboard map of Rewired's Input Manager (its XML is not here).
// In its plainest form: each action name of ModelControlActionEnum with the keys that drive it. Axes have keys for
// their negative and positive sides; as in the game's own keyboard fallback, up is negative on MoveY.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired {
	internal static class KeyboardMap {
		internal static readonly Dictionary<string, KeyCode[]> buttons = new Dictionary<string, KeyCode[]> {
			{ "NavigateUp", new[] { KeyCode.UpArrow, KeyCode.W } },
			{ "NavigateDown", new[] { KeyCode.DownArrow, KeyCode.S } },
			{ "NavigateLeft", new[] { KeyCode.LeftArrow, KeyCode.A } },
			{ "NavigateRight", new[] { KeyCode.RightArrow, KeyCode.D } },
			{ "Dash", new[] { KeyCode.Space, KeyCode.Return } },
			{ "Firework", new[] { KeyCode.F } },
			{ "Confirm", new[] { KeyCode.Space, KeyCode.Return } },
			{ "Back", new[] { KeyCode.Escape, KeyCode.Backspace } },
			{ "Start", new[] { KeyCode.Space, KeyCode.Return } },
			{ "AddRemoveSongFromPlaylist", new[] { KeyCode.Q } },
			{ "Pause", new[] { KeyCode.P } },
			{ "Options", new[] { KeyCode.O } },
			{ "Previous", new[] { KeyCode.Z } },
			{ "Next", new[] { KeyCode.X } },
			{ "AnyFaceButton", new[] { KeyCode.Space, KeyCode.Return, KeyCode.Escape, KeyCode.Backspace } },
			{ "InviteFriends", new[] { KeyCode.I } },
			{ "StartOnlineGame", new[] { KeyCode.G } },
			{ "ViewRibbons", new[] { KeyCode.R } },
			{ "PromoSecretInput", new[] { KeyCode.E } },
			{ "JoinGame", new[] { KeyCode.Return } },
			{ "DebugOptions", new[] { KeyCode.F1 } },
			{ "Disconnect", new[] { KeyCode.Delete } }
		};

		internal static readonly Dictionary<string, KeyCode[][]> axes = new Dictionary<string, KeyCode[][]> {
			{ "MoveX", new[] { new[] { KeyCode.LeftArrow, KeyCode.A }, new[] { KeyCode.RightArrow, KeyCode.D } } },
			{ "MoveY", new[] { new[] { KeyCode.UpArrow, KeyCode.W }, new[] { KeyCode.DownArrow, KeyCode.S } } }
		};

		/// <summary>The game pad plugged in here, a second player's keys: the keypad key that stands for each key above.</summary>
		internal static readonly Dictionary<KeyCode, KeyCode> keypadPad = new Dictionary<KeyCode, KeyCode> {
			{ KeyCode.UpArrow, KeyCode.Keypad8 }, { KeyCode.DownArrow, KeyCode.Keypad2 },
			{ KeyCode.LeftArrow, KeyCode.Keypad4 }, { KeyCode.RightArrow, KeyCode.Keypad6 },
			{ KeyCode.Return, KeyCode.KeypadEnter }, { KeyCode.Space, KeyCode.Keypad0 },
			{ KeyCode.Escape, KeyCode.KeypadMinus }, { KeyCode.P, KeyCode.KeypadPlus },
			{ KeyCode.Delete, KeyCode.KeypadMultiply }
		};
	}
}
