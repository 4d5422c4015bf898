using Xunit;

namespace Game.Tests {
	/// <summary>The beat points live in a secure number; the debug start's F4 brings up the cheat-detected screen.</summary>
	public class CheatDetectionTests {
		[Fact]
		public void SecureBeatPointsReadBack_F4ShowsCheatScreen() {
			// JSB_DebugInit gives 1000 points, F3 adds 100; the challenge menu's bank reads them back
			// through the secure number's check. F4 then kills everything and shows the cheat screen,
			// which throws on purpose so the caller goes no further: that one exception is the only one.
			HostRun run = HostRun.Start("JSB_DebugInit", 1300, "1000,1100,1300",
				"600 down F3", "604 up F3", "620 down DownArrow", "624 up DownArrow", "650 down Return", "654 up Return",
				"1050 down F4", "1054 up F4");
			string bank = run.Screen(1000);
			Assert.Contains("UI_MAINMENU_CHALLENGE", bank);
			Assert.Contains("numTxt [TextField] at 0,0 text \"1,100\"", bank);
			Assert.DoesNotContain("UI_CHEAT_DETECTED", bank);

			Assert.Equal(1, run.exitCode);
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.output, "System.Exception: Cheat Detected !"));
			Assert.Contains("at DebugShortcut.update()", run.output);
			string cheat = run.Screen(1100);
			Assert.Contains("UI_CHEAT_DETECTED", cheat);
			Assert.DoesNotContain("UI_MAINMENU_CHALLENGE", cheat);
			// The screen's text is a growing stream of binary digits; particles drift in from the edges.
			string later = run.Screen(1300);
			Assert.Matches("txt \\[TextField\\] at 0,0 text \"[01D3TCAH]{100,}", later);
			Assert.Contains("HERO_PARTICULE_CIRCLE", later);
		}
	}
}
