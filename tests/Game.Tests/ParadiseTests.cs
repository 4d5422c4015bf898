using Xunit;

namespace Game.Tests {
	/// <summary>Charts: the first paradise chapter, chosen from the chapter select, loads its map's song (a level's chart) and opens the map.</summary>
	public class ParadiseTests {
		[Fact]
		public void FirstParadiseChapterLoadsItsMap() {
			HostRun run = HostRun.Start("JSB_DebugBedInit", 4500, "2800,4500",
				// Title, the complete-game popup, story mode: the chapter select.
				"1000 down Return", "1004 up Return", "1500 down Return", "1504 up Return", "1900 down Return", "1904 up Return",
				// On to the paradise group, and into its first chapter.
				"2700 down X", "2704 up X", "2900 down Return", "2904 up Return");
			Assert.Equal(0, run.exitCode);
			Assert.Contains("mapParadise_0 [MovieClip]", run.Screen(2800));
			Assert.DoesNotContain("No file found", run.output);
			string map = run.Screen(4500);
			Assert.DoesNotContain("UI_LOADING_WITH_TIPS", map);
			Assert.Contains("MAP_PARADISE_ENTRY [FlashAnimation] frame 2/2", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 5399,-1", map);
			Assert.Contains("UI_MAP_ANIM [FlashAnimation] frame 2/2", map);
		}
	}
}
