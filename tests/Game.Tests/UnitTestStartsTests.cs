using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests {
	/// <summary>The in-game unit-test starts drive the game by themselves.</summary>
	public class UnitTestStartsTests {
		static int Count(string text, string what) {
			return Regex.Matches(text, Regex.Escape(what)).Count;
		}

		[Fact]
		public void IntroLoops_PartyBotPlays_OnlineStopsAtLicence() {
			// JSB_UnitTestIntro: seizure warning, video, and back to the warning, over and over: the
			// warning is seen idle (fully open) and then opening again from its start, twice.
			string frames = string.Join(",", System.Linq.Enumerable.Range(1, 80).Select(i => (i * 10).ToString()));
			HostRun intro = HostRun.Start("JSB_UnitTestIntro", 800, frames);
			Assert.Equal(0, intro.exitCode);
			int restarts = 0;
			bool idle = false;
			for (int f = 10; f <= 800; f += 10) {
				Match m = Regex.Match(intro.Screen(f), "UI_WARNING_ANIM \\[FlashAnimation\\] frame (\\d+)/(\\d+)");
				if (!m.Success) continue;
				int cur = int.Parse(m.Groups[1].Value);
				if (cur == 50) idle = true;
				else if (idle && cur < 40) { restarts++; idle = false; }
			}
			Assert.True(restarts >= 2, "the warning restarted " + restarts + " times");

			// JSB_UnitTestPartyMode: the bot walks the main menu to party mode and starts it; four
			// bot players then move in the level.
			HostRun party = HostRun.Start("JSB_UnitTestPartyMode", 1300, ChallengeTests.screens(100, 1000, 50) + ",1300");
			Assert.Equal(0, party.exitCode);
			Assert.NotNull(ChallengeTests.firstScreenWith(party, 100, 1000, 50, "txt [TextField] at 0,0 text \"party\""));
			string a = party.Screen(1000), b = party.Screen(1300);
			Assert.Equal(4, Count(a, "HERO_ANIM [FlashAnimation]"));
			Assert.Equal(4, Count(b, "HERO_ANIM [FlashAnimation]"));
			Assert.NotEqual(Regex.Match(a, "HERO_ANIM .*").Value, Regex.Match(b, "HERO_ANIM .*").Value);

			// JSB_UnitTestOnlineInit: the online bot's game is behind the licence check.
			HostRun online = HostRun.Start("JSB_UnitTestOnlineInit", 1000, "1000");
			Assert.Equal(0, online.exitCode);
			Assert.Contains("FX_PIRATED_GAME", online.Screen(1000));

			// JSB_UnitTestLevel: the practice bot waits on the main menu; once a person opens the
			// practice menu, it sends its random choices there.
			HostRun level = HostRun.Start("JSB_UnitTestLevel", 1000, "640,1000",
				"600 down DownArrow", "604 up DownArrow", "620 down DownArrow", "624 up DownArrow", "650 down Return", "654 up Return");
			Assert.Equal(0, level.exitCode);
			Assert.Contains("playlistBtn [ButtonSelect] frame 1/2 at 0,0 SELECTED", level.Screen(640));
			Assert.Contains("UI_MAINMENU_PRACTICE", level.Screen(1000));
		}
	}
}
