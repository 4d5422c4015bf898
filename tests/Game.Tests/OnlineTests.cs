using System.Collections.Generic;
using Xunit;

namespace Game.Tests {
	/// <summary>
	/// Steam refuses the licence (SteamAPI.Init is false), so choosing an online mode shows the
	/// pirated-game screen, whose back button leads to the challenge menu again.
	/// </summary>
	public class OnlineTests {
		[Theory]
		[InlineData(1, "globalMatchMakingBtn")]
		[InlineData(2, "friendsBtn")]
		[InlineData(3, "localWirelessBtn")]
		public void ChoosingAnOnlineModeShowsThePiratedGameScreen_BackReturnsToChallengeMenu(int downs, string button) {
			List<string> keys = new List<string> {
				"1100 down Return", "1104 up Return", "1700 down Return", "1704 up Return",
				"2100 down DownArrow", "2104 up DownArrow", "2200 down Return", "2204 up Return",
			};
			for (int i = 0; i < downs; i++) {
				keys.Add((2500 + 30 * i) + " down DownArrow");
				keys.Add((2504 + 30 * i) + " up DownArrow");
			}
			keys.Add("2640 down Return");
			keys.Add("2644 up Return");
			keys.Add("3300 down Escape");
			keys.Add("3304 up Escape");
			HostRun run = HostRun.Start("JSB_ReleaseInit", 3700, "2620,2740,3700", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("SteamAPI_Init() failed", run.output);
			string challenge = run.Screen(2620);
			Assert.Contains("UI_MAINMENU_CHALLENGE", challenge);
			Assert.Contains(button + " [ButtonSelect] frame 1/2 at 0,0 SELECTED", challenge);
			string pirated = run.Screen(2740);
			Assert.Contains("FX_PIRATED_GAME", pirated);
			Assert.DoesNotContain("UI_MAINMENU_CHALLENGE", pirated);
			string back = run.Screen(3700);
			Assert.Contains("UI_MAINMENU_CHALLENGE", back);
			Assert.DoesNotContain("FX_PIRATED_GAME", back);
		}

		[Fact]
		public void OnlineStartsStopAtTheLicenceCheck() {
			// The online test start (no save): title, main menu, challenge menu, global matchmaking.
			HostRun test = HostRun.Start("JSB_OnlineTestInit", 2100, "1850,2100",
				"1100 down Return", "1104 up Return", "1400 down DownArrow", "1404 up DownArrow",
				"1500 down Return", "1504 up Return", "1800 down DownArrow", "1804 up DownArrow",
				"1900 down Return", "1904 up Return");
			Assert.Equal(0, test.exitCode);
			Assert.Contains("globalMatchMakingBtn [ButtonSelect] frame 1/2 at 0,0 SELECTED", test.Screen(1850));
			Assert.Contains("FX_PIRATED_GAME", test.Screen(2100));
			// The online unit test heads for an online challenge and meets the pirated-game screen.
			HostRun unit = HostRun.Start("JSB_UnitTestOnlineInit", 600, "600");
			Assert.Equal(0, unit.exitCode);
			Assert.Contains("FX_PIRATED_GAME", unit.Screen(600));
		}
	}
}
