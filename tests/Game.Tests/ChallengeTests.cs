using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests {
	/// <summary>Challenge mode from the main menu: the local challenge, the song vote, the level, its triangle and the results with ribbons.</summary>
	public class ChallengeTests {
		// The release start to the main menu, then down to challengeModeBtn and confirm.
		internal static readonly string[] toChallengeMenu = {
			"1100 down Return", "1104 up Return", "1700 down Return", "1704 up Return",
			"2010 down DownArrow", "2014 up DownArrow", "2030 down Return", "2034 up Return",
		};

		// After the level's last checkpoint the hero goes to (640, 440) and sweeps down and up by 70 px on the line
		// x = 640, which the triangle's orbit round the screen's centre crosses below the centre.
		internal static List<string> collectTriangle(int from, int to) {
			List<string> keys = new List<string> {
				from + " down RightArrow", (from + 88) + " up RightArrow", (from + 90) + " down DownArrow", (from + 106) + " up DownArrow",
			};
			for (int f = from + 120; f < to; f += 28) {
				keys.Add(f + " down DownArrow");
				keys.Add((f + 14) + " up DownArrow");
				keys.Add((f + 14) + " down UpArrow");
				keys.Add((f + 28) + " up UpArrow");
			}
			return keys;
		}

		internal static string screens(int from, int to, int step) {
			List<string> list = new List<string>();
			for (int f = from; f <= to; f += step) list.Add(f.ToString());
			return string.Join(",", list);
		}

		// The first screen from..to (step apart) that holds the text, or null.
		internal static string firstScreenWith(HostRun run, int from, int to, int step, string text) {
			for (int f = from; f <= to; f += step) {
				string s = run.Screen(f);
				if (s.Contains(text)) return s;
			}
			return null;
		}

		[Fact]
		public void LocalChallengeVotesPlaysAndShowsResults() {
			List<string> keys = new List<string>(toChallengeMenu);
			keys.Add("2400 down Return");
			keys.Add("2404 up Return");
			// The hero sweeps from the level's start, so the triangle is met whatever the voted song's length.
			keys.AddRange(collectTriangle(3700, 7000));
			HostRun run = HostRun.Start("JSB_ReleaseInit", 7400, "2390," + screens(2900, 3700, 100) + "," + screens(4400, 7400, 40), keys.ToArray());
			Assert.Equal(0, run.exitCode);
			string menu = run.Screen(2390);
			Assert.Contains("UI_MAINMENU_CHALLENGE", menu);
			Assert.Matches(new Regex("localCouchBtn \\[ButtonSelect\\][^\\n]* SELECTED"), menu);
			// Three songs are put to the vote.
			string vote = firstScreenWith(run, 2900, 3700, 100, "songMc3");
			Assert.NotNull(vote);
			Assert.Contains("songMc1", vote);
			Assert.Contains("songMc2", vote);
			// The voted song is played to its end, the triangle collected, the results shown with the player's card.
			string result = firstScreenWith(run, 4400, 7400, 40, "UI_CHALLENGERESULT");
			Assert.NotNull(result);
			Assert.Contains("Player1ResultView", result);
			Assert.Contains("ribbonRankMc", result);
			Assert.Contains("text \"player one\"", result);
		}
	}
}
