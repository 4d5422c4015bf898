using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests {
	/// <summary>The options screen from the main menu (settings, controls, casual mode, credits) and the debug panel of the debug start.</summary>
	public class OptionsTests {
		// The keys that reach the main menu of the release start (shown by frame 2000).
		public static readonly string[] toMainMenu = { "1100 down Return", "1104 up Return", "1700 down Return", "1704 up Return" };

		/// <summary>Presses (down, up four frames later) at the given frames, after the keys to the main menu.</summary>
		public static string[] Keys(params (int frame, string key)[] presses) {
			List<string> keys = new List<string>(toMainMenu);
			foreach (var p in presses) {
				keys.Add(p.frame + " down " + p.key);
				keys.Add((p.frame + 4) + " up " + p.key);
			}
			return keys.ToArray();
		}

		/// <summary>The line that follows the first line holding the mark, in the screen.</summary>
		public static string LineAfter(string screen, string mark) {
			string[] lines = screen.Split('\n');
			int i = Array.FindIndex(lines, l => l.Contains(mark));
			Assert.True(i >= 0 && i + 1 < lines.Length, "no " + mark + " in:\n" + screen);
			return lines[i + 1];
		}

		[Fact]
		public void OptionsFromMainMenuChangeSettingsAndShowEachPanel() {
			HostRun run = HostRun.Start("JSB_ReleaseInit", 2900, "2200,2440,2500,2640,2750,2900", Keys(
				(2000, "O"), (2300, "Return"), (2350, "LeftArrow"), (2400, "Escape"),
				(2450, "DownArrow"), (2550, "DownArrow"), (2580, "Return"), (2610, "Return"), (2650, "Escape"),
				(2700, "DownArrow"), (2800, "Escape")));
			Assert.Equal(0, run.exitCode);
			Assert.Contains("settingsBtn [ButtonSelect] frame 1/1 at 0,0 SELECTED", run.Screen(2200));
			Assert.Contains("sliderMc [MovieClip] frame 21/", LineAfter(run.Screen(2200), "text \"music\""));
			// Left on the music slider lowers the volume a step.
			Assert.Contains("sliderMc [MovieClip] frame 20/", LineAfter(run.Screen(2440), "text \"music\""));
			Assert.Contains("UI_OPTIONS_CONTROLS_SIMPLE_ANIM", run.Screen(2500));
			// OK on casual mode focuses its panel, OK again turns assist mode on.
			Assert.Contains("checkboxMc [MovieClip] frame 2/", LineAfter(run.Screen(2640), "assistModeBtn"));
			Assert.Contains("UI_OPTIONS_CREDITS_ANIM", run.Screen(2750));
			Assert.DoesNotContain("UI_OPTIONSNEW_ANIM", run.Screen(2900));
			Assert.Contains("UI_MAINMENU_02", run.Screen(2900));
		}

		[Fact]
		public void DebugStartOpensTheDebugPanelAndTogglesAnEntry() {
			HostRun run = HostRun.Start("JSB_DebugInit", 800, "500,800",
				"300 down F1", "304 up F1", "600 down Return", "604 up Return", "700 down Return", "704 up Return");
			Assert.Equal(0, run.exitCode);
			Assert.Contains("UI_OPTIONS_PANELDEBUG", run.Screen(500));
			Assert.Contains("checkboxMc [MovieClip] frame 1/", LineAfter(run.Screen(500), "livesBtn"));
			Assert.Contains("checkboxMc [MovieClip] frame 2/", LineAfter(run.Screen(800), "livesBtn"));
		}
	}
}
