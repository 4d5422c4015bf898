using Xunit;

namespace Game.Tests {
	/// <summary>
	/// Job 10: Steam refuses the licence (SteamAPI.Init is false), so choosing an online mode shows the
	/// pirated-game screen, whose back button leads to the challenge menu again.
	/// </summary>
	public class OnlineTests {
		[Fact]
		public void ChoosingGlobalMatchmakingShowsThePiratedGameScreen_BackReturnsToChallengeMenu() {
			HostRun run = HostRun.Start("JSB_ReleaseInit", 3600, "2550,2700,3600",
				"1100 down Return", "1104 up Return", "1700 down Return", "1704 up Return",
				"2100 down DownArrow", "2104 up DownArrow", "2200 down Return", "2204 up Return",
				"2500 down DownArrow", "2504 up DownArrow", "2600 down Return", "2604 up Return",
				"3200 down Escape", "3204 up Escape");
			Assert.Equal(0, run.exitCode);
			Assert.Contains("SteamAPI_Init() failed", run.output);
			string challenge = run.Screen(2550);
			Assert.Contains("UI_MAINMENU_CHALLENGE", challenge);
			Assert.Contains("globalMatchMakingBtn [ButtonSelect] frame 1/2 at 0,0 SELECTED", challenge);
			string pirated = run.Screen(2700);
			Assert.Contains("FX_PIRATED_GAME", pirated);
			Assert.DoesNotContain("UI_MAINMENU_CHALLENGE", pirated);
			string back = run.Screen(3600);
			Assert.Contains("UI_MAINMENU_CHALLENGE", back);
			Assert.DoesNotContain("FX_PIRATED_GAME", back);
		}

		[Fact]
		public void OnlineStartsStopAtTheLicenceCheck() {
			HostRun test = HostRun.Start("JSB_OnlineTestInit", 1200, "1200");
			Assert.Equal(0, test.exitCode);
			Assert.Contains("UI_INTRO_02_PRINOMEX", test.Screen(1200));
			// The online unit test heads for an online challenge and meets the pirated-game screen.
			HostRun unit = HostRun.Start("JSB_UnitTestOnlineInit", 600, "600");
			Assert.Equal(0, unit.exitCode);
			Assert.Contains("FX_PIRATED_GAME", unit.Screen(600));
		}
	}
}
