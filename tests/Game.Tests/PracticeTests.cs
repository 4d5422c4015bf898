using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests {
	/// <summary>Practice: a song chosen on the song list, the party difficulty chosen in the popup, the song played.</summary>
	public class PracticeTests {
		[Fact]
		public void ChosenSongIsPlayedAtTheChosenDifficulty() {
			List<string> keys = new List<string>(PartyTests.toPracticeScreen);
			// Down to the second song, confirm adds it, Q opens the difficulty popup, left selects party, confirm plays.
			keys.AddRange(new[] {
				"2600 down DownArrow", "2604 up DownArrow", "2700 down Return", "2704 up Return", "2800 down Q", "2804 up Q",
				"2900 down LeftArrow", "2904 up LeftArrow", "2920 down Return", "2924 up Return",
			});
			HostRun run = HostRun.Start("JSB_ReleaseInit", 4200, "2690,2890,2910," + ChallengeTests.screens(3000, 4200, 60), keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("Song_Txt [TextField] at 0,0 text \"MILKY WAYS\"", run.Screen(2690));
			Assert.Contains("UI_MAINMENU_PRACTICE_DIFFPOPUP", run.Screen(2890));
			Assert.Matches(new Regex("normalBtn \\[ButtonSelect\\][^\\n]* SELECTED"), run.Screen(2890));
			Assert.Matches(new Regex("partyBtn \\[ButtonSelect\\][^\\n]* SELECTED"), run.Screen(2910));
			// The song plays: its end checkpoint comes in from the right and goes past the hero.
			string song = ChallengeTests.firstScreenWith(run, 3000, 4200, 60, "FX_CHECKPOINT_ANIM");
			Assert.NotNull(song);
			Assert.Contains("HERO_ANIM", song);
			Assert.DoesNotContain("UI_MAINMENU_PRACTICEMODE", run.Screen(4200));
		}
	}
}
