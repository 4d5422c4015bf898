using System;
using System.IO;
using Xunit;

namespace Game.Tests {
	/// <summary>
	/// Achievements go through the game's AchievementManager to Steam's user stats. Steam refuses the
	/// licence here, so the debug start skips clearing them and an unlock reaches Steam, which stores nothing.
	/// </summary>
	public class AchievementTests {
		[Fact]
		public void DebugStartSkipsClearingWithoutSteam_AnUnlockReachesSteamWhichStoresNothing() {
			HostRun run = HostRun.Start("JSB_DebugInit", 600, "600");
			Assert.Equal(0, run.exitCode);
			Assert.Contains("UI_MAINMENU_02", run.Screen(600));
			Assert.DoesNotContain("ClearAchievement", run.output);

			StringWriter log = new StringWriter();
			TextWriter stdout = Console.Out;
			Console.SetOut(log);
			try {
				AchievementManager.UnlockAchievement(ModelAchievementEnum.ACH_STORY_0);
			} finally {
				Console.SetOut(stdout);
			}
			Assert.Contains("SteamUserStats.SetAchievement ACH_STORY_0: no Steam session, not stored", log.ToString());
		}
	}
}
