using Xunit;

namespace Game.Tests {
	/// <summary>The release start goes through the save, warning, splash and title to the main menu.</summary>
	public class StartTests {
		[Fact]
		public void ReleaseStartReachesMainMenuAndKeysMoveSelection() {
			HostRun run = HostRun.Start("JSB_ReleaseInit", 2200, "2000,2200",
				"1100 down Return", "1104 up Return", "1700 down Return", "1704 up Return",
				"2100 down DownArrow", "2104 up DownArrow");
			Assert.Equal(0, run.exitCode);
			string menu = run.Screen(2000);
			Assert.Contains("UI_MAINMENU_02", menu);
			Assert.Contains("storyModeBtn [ButtonSelect] frame 1/2 at 0,0 SELECTED", menu);
			Assert.Contains("challengeModeBtn [ButtonSelect] frame 1/2 at 0,0 SELECTED", run.Screen(2200));
		}
	}
}
