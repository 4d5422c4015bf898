using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests {
	/// <summary>The playlist (songs chosen on the practice screen, played, results with beat points) and party mode from the main menu.</summary>
	public class PartyTests {
		// The release start to the main menu, then down to playlistBtn and confirm: the practice screen.
		internal static readonly string[] toPracticeScreen = {
			"1100 down Return", "1104 up Return", "1700 down Return", "1704 up Return",
			"2010 down DownArrow", "2014 up DownArrow", "2030 down DownArrow", "2034 up DownArrow",
			"2080 down Return", "2084 up Return",
		};

		[Fact]
		public void PlaylistSongIsPlayedThenResultsThenBackToTheSongList() {
			List<string> keys = new List<string>(toPracticeScreen);
			// Confirm adds the first song to the playlist, Q plays the playlist, confirm takes the normal way.
			keys.AddRange(new[] { "2700 down Return", "2704 up Return", "2800 down Q", "2804 up Q", "2900 down Return", "2904 up Return" });
			// The hero sweeps from the level's start, so the triangle is met whatever the song's length (up to 40 s).
			keys.AddRange(ChallengeTests.collectTriangle(3350, 7000));
			HostRun run = HostRun.Start("JSB_ReleaseInit", 7600, "2790,2890," + ChallengeTests.screens(3400, 7600, 40), keys.ToArray());
			Assert.Equal(0, run.exitCode);
			string list = run.Screen(2790);
			Assert.Contains("UI_MAINMENU_PRACTICEMODE", list);
			Assert.Contains("text \"CHRONOS\"", list);
			Assert.Contains("orderTxt [TextField] at 0,0 text \"1\"", list);
			Assert.Matches(new Regex("normalBtn \\[ButtonSelect\\][^\\n]* SELECTED"), run.Screen(2890));
			// The song ends, the triangle is collected and the playlist's last results show the beat points.
			string result = ChallengeTests.firstScreenWith(run, 3400, 7600, 40, "numTxt [TextField]");
			Assert.NotNull(result);
			Assert.Contains("UI_PLAYLISTENDRESULT", result);
			Assert.Contains("Player1ResultView", result);
			Assert.Matches(new Regex("numTxt \\[TextField\\] at 0,0 text \"[1-9][0-9]*\""), result);
			// With the playlist done the song list comes back.
			Assert.Contains("UI_MAINMENU_PRACTICEMODE", run.Screen(7600));
			Assert.DoesNotContain("UI_PLAYLISTENDRESULT", run.Screen(7600));
		}

		[Fact]
		public void PartyFromMainMenuPlaysSongAfterSong() {
			List<string> keys = new List<string> {
				"1100 down Return", "1104 up Return", "1700 down Return", "1704 up Return",
				"2010 down DownArrow", "2014 up DownArrow", "2030 down DownArrow", "2034 up DownArrow",
				"2050 down DownArrow", "2054 up DownArrow", "2080 down Return", "2084 up Return",
				"2300 down Return", "2304 up Return",
			};
			HostRun run = HostRun.Start("JSB_ReleaseInit", 5400, "2290," + ChallengeTests.screens(2320, 5400, 30), keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Matches(new Regex("startPartyBtn \\[ButtonSelect\\][^\\n]* SELECTED"), run.Screen(2290));
			Assert.NotNull(ChallengeTests.firstScreenWith(run, 2320, 2500, 30, "text \"party\""));
			// Each song shows its progress bar, gone between songs; the next song follows with no results between
			// (a song's chart may run up to 40 s).
			int songs = 0;
			bool inSong = false;
			for (int f = 2320; f <= 5400; f += 30) {
				bool progress = run.Screen(f).Contains("progressIntroMc");
				if (progress && !inSong) songs++;
				inSong = progress;
				Assert.DoesNotContain("RESULT", run.Screen(f));
			}
			Assert.True(songs >= 2, "songs played: " + songs);
		}
	}
}
