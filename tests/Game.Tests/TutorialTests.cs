using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests {
	/// <summary>A new game from the main menu plays the tutorial level (song clock, hazards, triangles) to its end, then opens the map.</summary>
	public class TutorialTests {
		// Main menu, story mode; the hero walks to the first triangle and then stays on the right edge, where each next
		// triangle slides in; at the end it goes to the path of the last triangle.
		public static readonly string[] keys = {
			"1100 down Return", "1104 up Return", "1700 down Return", "1704 up Return", "2100 down Return", "2104 up Return",
			"3000 down RightArrow",
			"11000 up RightArrow", "11010 down LeftArrow", "11010 down DownArrow", "11024 up DownArrow", "11157 up LeftArrow",
		};

		[Fact]
		public void NewGamePlaysTheTutorialToItsEndAndOpensTheMap() {
			HostRun run = HostRun.Start("JSB_ReleaseInit", 11700, "2400,3400,11600", keys);
			Assert.Equal(0, run.exitCode);
			Assert.Contains("initLevel : tuto_0", run.output);
			Assert.Matches(@"FX_TUTORIAL_TRIANGLE_TO_COLLECT_ANIM \[FlashAnimation\] frame \d+/\d+ at 740,0", run.Screen(2400));
			// Once the first triangle is taken the music runs: its bombs go through their frames in time with it, short of their last.
			string bombs = run.Screen(3400);
			foreach (string place in new[] { "0,0", "-240,-160" }) {
				Match m = Regex.Match(bombs, @"ENEMY_BOMB_ANIM \[FlashAnimation\] frame (\d+)/(\d+) at " + place);
				Assert.True(m.Success, bombs);
				Assert.True(int.Parse(m.Groups[1].Value) > 1 && int.Parse(m.Groups[1].Value) < int.Parse(m.Groups[2].Value), m.Value);
			}
			string map = run.Screen(11600);
			Assert.Contains("MAP_TUTORIAL_ANIM [FlashAnimation]", map);
			Assert.DoesNotContain("ENEMY_BOMB_ANIM", map);
		}
	}
}
