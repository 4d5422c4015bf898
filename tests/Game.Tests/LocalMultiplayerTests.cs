using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests {
	/// <summary>A second player joins with the pad played on the keypad, on the main menu and in a level, plays with it, and leaves by holding disconnect.</summary>
	public class LocalMultiplayerTests {
		[Fact]
		public void SecondPlayerJoinsNavigatesAndLeavesOnTheMainMenu() {
			var keys = new System.Collections.Generic.List<string>(OptionsTests.Keys((2000, "KeypadEnter"), (2150, "Keypad2")));
			keys.Add("2300 down KeypadMultiply");
			keys.Add("2500 up KeypadMultiply");
			HostRun run = HostRun.Start("JSB_ReleaseInit", 2700, "1999,2100,2200,2700", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("P2View [MovieClip] frame 1/", run.Screen(1999));
			// Joined: the second slot shows and the join prompt moves on to the third player.
			Assert.Contains("P2View [MovieClip] frame 30/30", run.Screen(2100));
			Assert.Contains("joinMc [MovieClip] frame 31/", run.Screen(2100));
			Assert.Contains("storyModeBtn [ButtonSelect] frame 1/2 at 0,0 SELECTED", run.Screen(2100));
			// The second player's down moves the menu too.
			Assert.Contains("challengeModeBtn [ButtonSelect] frame 1/2 at 0,0 SELECTED", run.Screen(2200));
			// Held disconnect fills the leave gauge and the player leaves: the slot hides again.
			Assert.Contains("P2View [MovieClip] frame 1/", run.Screen(2700));
			Assert.Contains("joinMc [MovieClip] frame 1/", run.Screen(2700));
		}

		[Fact]
		public void SecondPlayerJoinsTheTutorialPlaysAndLeaves() {
			var keys = new System.Collections.Generic.List<string>(OptionsTests.Keys((2000, "Return"), (2700, "KeypadEnter")));
			keys.AddRange(new[] { "2850 down Keypad6", "2900 up Keypad6", "3000 down KeypadMultiply", "3400 up KeypadMultiply" });
			HostRun run = HostRun.Start("JSB_ReleaseInit", 3200, "2690,2800,2950,3200", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Equal(new[] { "0,0" }, Heroes(run.Screen(2690)));
			// The second hero comes in at the left and the keypad moves it right; the first hero stays.
			Assert.Equal(new[] { "0,0", "-440,0" }, Heroes(run.Screen(2800)));
			Assert.Equal(new[] { "0,0", "-190,0" }, Heroes(run.Screen(2950)));
			// Holding disconnect takes the second hero out of the level.
			Assert.Equal(new[] { "0,0" }, Heroes(run.Screen(3200)));
		}

		/// <summary>Where the heroes are on the screen, in display order (their animation frames vary with the placeholder art).</summary>
		static string[] Heroes(string screen) {
			return Regex.Matches(screen, @"HERO_ANIM \[FlashAnimation\] frame \d+/\d+ at (\S+)").Select(m => m.Groups[1].Value).ToArray();
		}
	}
}
