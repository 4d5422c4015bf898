using System.Collections.Generic;
using Xunit;

namespace Game.Tests {
	/// <summary>The ending chapter, chosen from the chapter select: the ending video, then the credits party; it holds while the credits roll, back leaves it for the title.</summary>
	public class CreditsTests {
		[Fact]
		public void EndingChapterPlaysTheCreditsPartyAndBackLeavesIt() {
			List<string> keys = new List<string> {
				// Title, the complete-game popup, story mode: the chapter select.
				"1000 down Return", "1004 up Return", "1500 down Return", "1504 up Return", "1900 down Return", "1904 up Return",
			};
			// Six chapter groups on, to the ending, and into its first chapter.
			for (int f = 2500; f < 4300; f += 300) {
				keys.Add(f + " down X");
				keys.Add((f + 4) + " up X");
			}
			keys.AddRange(new[] { "4600 down Return", "4604 up Return", "6500 down Escape", "6504 up Escape" });
			HostRun run = HostRun.Start("JSB_DebugBedInit", 7000, "4500,6400,7000", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("UI_MAINMENU_STORYSELECT_ANIM [FlashAnimation] frame 10/11", run.Screen(4500));
			string credits = run.Screen(6400);
			Assert.Contains("UI_CREDITSPARTY [FlashAnimation] frame 1300/1600", credits);
			Assert.Contains("creditsMc [MovieClip] frame 1/1 at -780,0", credits);
			string title = run.Screen(7000);
			Assert.DoesNotContain("UI_CREDITSPARTY", title);
			Assert.Contains("UI_INTRO_02_PRINOMEX", title);
		}
	}
}
