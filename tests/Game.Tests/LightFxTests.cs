using Xunit;

namespace Game.Tests {
	/// <summary>
	/// The lighting devices. The stand-in finds no device, so LightFXManager stays unavailable:
	/// its per-frame update, colour and hit calls do nothing and the game runs on as before.
	/// </summary>
	public class LightFxTests {
		[Fact]
		public void NoDevice_LevelWithPlayersRunsOn() {
			// Initialize at the start, Update on every frame from the first; four bot players in a
			// party level for a while.
			HostRun run = HostRun.Start("JSB_UnitTestPartyMode", 2400, "2400");
			Assert.Equal(0, run.exitCode);
			Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(run.Screen(2400), "HERO_ANIM \\[FlashAnimation\\]").Count);
			Assert.DoesNotContain("LFX", run.output);
		}
	}
}
