using Xunit;

namespace Game.Tests {
	/// <summary>With story mode complete (the debug bed start), story mode opens the chapter select; a chapter chosen there starts its level.</summary>
	public class StorySelectTests {
		[Fact]
		public void StorySelectOpensAndStartsTheChosenChapter() {
			HostRun run = HostRun.Start("JSB_DebugBedInit", 3300, "2700,3300",
				// Title, the complete-game popup, then story mode.
				"1000 down Return", "1004 up Return", "1500 down Return", "1504 up Return", "1900 down Return", "1904 up Return",
				// The first chapter.
				"2800 down Return", "2804 up Return");
			Assert.Equal(0, run.exitCode);
			string select = run.Screen(2700);
			Assert.Contains("UI_MAINMENU_STORYSELECT_ANIM [FlashAnimation] frame 1/2", select);
			Assert.Contains("mapTuto_0 [MovieClip]", select);
			Assert.Contains("initLevel : tuto_0", run.output);
			Assert.DoesNotContain("UI_MAINMENU_STORYSELECT_ANIM", run.Screen(3300));
		}
	}
}
