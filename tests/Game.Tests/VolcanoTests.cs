using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests {
	/// <summary>The volcano: each volcano chapter opens its map; the hero walks node to node, plays and wins the first
	/// level (the next node opens, the progress is saved); the second part's level, the elevator down and back up, the boss
	/// node's level; the exit, once the boss is beaten, leads on to the industry map.</summary>
	public class VolcanoTests {
		static void Press(List<string> keys, string key, params int[] frames) {
			foreach (int f in frames) {
				keys.Add(f + " down " + key);
				keys.Add((f + 4) + " up " + key);
			}
		}

		// The debug bed's title, complete-game popup and story mode, then the volcano group and its chapter.
		static List<string> ToChapter(int chapter) {
			List<string> keys = new List<string>();
			Press(keys, "Return", 1000, 1500, 1900);
			Press(keys, "X", 2500, 2600, 2700);
			for (int i = 0; i < chapter; i++) Press(keys, "RightArrow", 2800 + i * 100);
			Press(keys, "Return", 3300);
			return keys;
		}

		// Where the hero stands on that screen.
		static string Hero(string screen) {
			return Regex.Match(screen, @"HERO_ANIM \[FlashAnimation\][^\n]* at (-?[\d.]+,-?[\d.]+)").Groups[1].Value;
		}

		// At each frame the hero stands at heroX,399 and the view keeps him on the 1280x720 screen.
		static void AssertHeroOnScreen(HostRun run, params (int frame, int heroX)[] stops) {
			foreach (var (frame, heroX) in stops) {
				string screen = run.Screen(frame);
				Assert.Equal(heroX + ",399", Hero(screen));
				Match view = Regex.Match(screen, @"gameVisualContainer [^\n]* at (-?[\d.]+),(-?[\d.]+)");
				float x = heroX + float.Parse(view.Groups[1].Value, CultureInfo.InvariantCulture), y = 399 + float.Parse(view.Groups[2].Value, CultureInfo.InvariantCulture);
				Assert.True(x >= 0 && x <= 1280 && y >= 0 && y <= 720, "hero off screen at " + x + "," + y + " (frame " + frame + ")");
			}
		}

		[Fact]
		public void VolcanoChaptersOpenWalkPlayAndLeadOnToIndustry() {
			// The first chapter, from the release start (the debug bed keeps no save) with a save whose story is complete, so that
			// story mode opens the chapter select.
			string home = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Assert.Equal(0, HostRun.StartInHome(home, "JSB_ReleaseInit", 300, "300").exitCode);
			string save = Path.Combine(home, ".local", "share", "game-save", "save.json");
			File.WriteAllText(save, File.ReadAllText(save).Replace("\"hasCompletedStoryMode\":false", "\"hasCompletedStoryMode\":true"));
			List<string> keys = new List<string>();
			Press(keys, "Return", 1100, 1700, 2400, 2600);
			Press(keys, "X", 3200, 3300, 3400);
			Press(keys, "Return", 3600);
			// Left along the entry path, up its two springs, up to the lantern's node, into its level; then the triangle.
			Press(keys, "LeftArrow", 4600, 4680, 4910, 4990, 5070, 5300, 5380, 5460, 5540, 5620, 5700, 5780, 5860);
			Press(keys, "UpArrow", 4760, 5150, 5940);
			Press(keys, "Return", 6140);
			keys.AddRange(ChallengeTests.collectTriangle(6700, 7700));
			// Once the big shroom is lit: down, left, and over the jump it opened.
			Press(keys, "DownArrow", 8900);
			Press(keys, "LeftArrow", 8960, 9060);
			HostRun run = HostRun.StartInHome(home, "JSB_ReleaseInit", 9300, "4500,4700,6100,8800,9300", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("MAP_VOLCAN_PART1 [FlashAnimation]", run.Screen(4500));
			Assert.Equal("-1,-1", Hero(run.Screen(4500)));
			Assert.Equal("-301,-1", Hero(run.Screen(4700)));
			Assert.Equal("-1951,-601", Hero(run.Screen(6100)));
			Assert.Contains("initLevel : volcanPart1_1", run.output);
			string won = run.Screen(8800);
			Assert.Contains("nodeLantern [MovieClip] frame 2/2", won);
			Assert.Contains("anim_BigShroom [MovieClip] frame 800/800", won);
			Assert.Equal("-2401,-401", Hero(run.Screen(9300)));
			Assert.Contains("\"lastCompletedSong\":\"volcanPart1_1\"", File.ReadAllText(save));

			// The third chapter: the rock breaks under the second level's node and floats to the second part. There: its
			// level, the elevator down and back up, the plant's chase and the boss node's level.
			keys = ToChapter(2);
			Press(keys, "RightArrow", 5500);
			Press(keys, "Return", 5700);
			keys.AddRange(ChallengeTests.collectTriangle(6500, 7500));
			Press(keys, "RightArrow", 7900, 8100, 8300, 10300, 15200, 15350, 15500, 16200, 16700, 16850, 17200, 17350);
			Press(keys, "LeftArrow", 15650);
			Press(keys, "UpArrow", 16570, 17000, 17500);
			Press(keys, "Return", 17700);
			run = HostRun.Start("JSB_DebugBedInit", 18400, "3600,5450,5650,7880,9600,10390,15150,17650", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("MAP_VOLCAN_PART1 [FlashAnimation]", run.Screen(3600));
			Assert.Equal("-6551,-901", Hero(run.Screen(3600)));
			Assert.Contains("MAP_VOLCAN_PART2 [FlashAnimation]", run.Screen(5450));
			Assert.Equal("699,399", Hero(run.Screen(5450)));
			Assert.Equal("899,399", Hero(run.Screen(5650)));
			Assert.Contains("initLevel : volcanPart2_1", run.output);
			string broken = run.Screen(7880);
			Assert.Contains("anim_TriangleUnlockElevator [MovieClip] frame 200/200", broken);
			Assert.Contains("anim_ElevatorFall [MovieClip] frame 150/150", broken);
			Assert.Equal("899,399", Hero(broken));
			Assert.Contains("FX_ELEVATOR_BG_VOLCAN [FlashAnimation]", run.Screen(9600));
			Assert.Equal("-200,-100", Hero(run.Screen(9600)));
			Assert.Equal("0,-100", Hero(run.Screen(10390)));
			Assert.Contains("MAP_VOLCAN_PART2 [FlashAnimation]", run.Screen(15150));
			Assert.Equal("2000,0", Hero(run.Screen(15150)));
			Assert.Equal("3049,-601", Hero(run.Screen(17650)));
			Assert.Contains("initLevel : volcanPart2_2", run.output);

			// The last chapter, the boss beaten: the exit, its cutscene (the hero's fall played to its end), the industry map.
			run = HostRun.Start("JSB_DebugBedInit", 8500, ChallengeTests.screens(3500, 8500, 250), ToChapter(5).ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("MAP_VOLCAN_EXIT [FlashAnimation]", run.Screen(3500));
			Assert.NotNull(ChallengeTests.firstScreenWith(run, 3500, 8500, 250, "playerFallFromVolcan [MovieClip] frame 2330/2330"));
			Assert.Contains("MAP_INDUSTRY_ENTRY [FlashAnimation]", run.Screen(8500));

			// The other chapters open their maps, the hero where the chapter starts.
			foreach (var (chapter, map, hero) in new[] { (1, "MAP_VOLCAN_PART1", "-1951,-601"), (3, "MAP_VOLCAN_PART2", "899,399"), (4, "MAP_VOLCAN_PART2", "2000,0") }) {
				run = HostRun.Start("JSB_DebugBedInit", 4800, "4800", ToChapter(chapter).ToArray());
				Assert.Equal(0, run.exitCode);
				Assert.Contains(map + " [FlashAnimation]", run.Screen(4800));
				Assert.Equal(hero, Hero(run.Screen(4800)));
			}
		}

		[Fact]
		public void AfterTheRockIntroTheViewFollowsTheHero() {
			// The third chapter's second part plays the hero's jump onto the rock (its 520 frames); once it ends the hero walks
			// between the part's two nodes, and the view keeps the hero on the 1280x720 screen, no longer pinned to the clip.
			List<string> keys = ToChapter(2);
			Press(keys, "RightArrow", 5500, 5900);
			Press(keys, "LeftArrow", 5700);
			HostRun run = HostRun.Start("JSB_DebugBedInit", 6050, "5450,5650,5850,6050", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("anim_PlayerJumpOnRock [MovieClip] frame 520/520", run.Screen(5450));
			AssertHeroOnScreen(run, (5450, 699), (5650, 899), (5850, 699), (6050, 899));
		}

		[Fact]
		public void AfterTheElevatorRockBreaksTheViewFollowsTheHero() {
			// The fourth chapter opens the second part with its level just won: the rock breaks and the elevator falls (its
			// 150 frames); then the hero walks on past the rock, and the view keeps him on the 1280x720 screen.
			List<string> keys = ToChapter(3);
			Press(keys, "RightArrow", 4900, 5100);
			HostRun run = HostRun.Start("JSB_DebugBedInit", 5250, "4800,5050,5250", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("anim_ElevatorFall [MovieClip] frame 150/150", run.Screen(4800));
			AssertHeroOnScreen(run, (4800, 899), (5050, 1099), (5250, 1299));
		}
	}
}
