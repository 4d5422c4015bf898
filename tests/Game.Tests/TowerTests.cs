using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests {
	/// <summary>The tower chapters: the first one's map (its three levels behind their gates, the trail to the first
	/// tower boss), played through its levels and bosses to the next map, the second tower boss, its fake game over and the
	/// last boss; the third tower chapter opens that next map.</summary>
	public class TowerTests {
		static readonly string[] toTowerGroup = {
			// Title, the complete-game popup, story mode: the chapter select; five groups on, to the tower's.
			"1000 down Return", "1004 up Return", "1500 down Return", "1504 up Return", "1900 down Return", "1904 up Return",
			"2500 down X", "2504 up X", "2800 down X", "2804 up X", "3100 down X", "3104 up X", "3400 down X", "3404 up X", "3700 down X", "3704 up X",
		};

		static void press(List<string> keys, int frame, string key, int held = 0) {
			keys.Add(frame + " down " + key);
			keys.Add((frame + (held > 0 ? held : key == "Return" ? 4 : 10)) + " up " + key);
		}

		[Fact]
		public void TowerMapsLeadThroughTheirLevelsToTheLastBoss() {
			List<string> keys = new List<string>(toTowerGroup);
			press(keys, 4100, "Return");
			// The chapter opens part 3 after its boss: the friend's rescue plays, then the tower's map.
			// Each level node from the trail below it: right (down and right after the first), up, in, then the
			// level's end: to the middle, up, and up and down across the path of the triangle.
			for (int level = 0; level < 3; level++) {
				int f = 9430 + level * 3800;
				if (level > 0) press(keys, f - 300, "DownArrow");
				press(keys, f, "RightArrow");
				press(keys, f + 300, "UpArrow");
				press(keys, f + 600, "Return");
				keys.AddRange(new[] { (f + 1800) + " down RightArrow", (f + 1888) + " up RightArrow", (f + 1890) + " down UpArrow", (f + 1930) + " up UpArrow" });
				for (int g = f + 1930, i = 0; g < f + 2400; g += 80, i++) {
					string key = i % 2 == 0 ? "DownArrow" : "UpArrow";
					keys.Add(g + " down " + key);
					keys.Add((g + 80) + " up " + key);
				}
			}
			// Down to the trail, six nodes right along the trail to the boss node; in: the goodbye, then in again.
			press(keys, 21130, "DownArrow");
			for (int f = 21380; f < 22730; f += 250) press(keys, f, "RightArrow");
			press(keys, 23130, "Return");
			press(keys, 25930, "Return");
			// The boss's end, after its ramp-down: up and right onto the path of the triangle.
			keys.AddRange(new[] { "27840 down UpArrow", "27900 up UpArrow", "27910 down RightArrow", "27970 up RightArrow" });
			// Then down and up across the triangle's orbit round the screen's centre, whose radii are drawn at random: 22 frames
			// each way, a beat that does not divide the orbit's 360 frames, so each round the hero crosses it elsewhere.
			for (int g = 27920, i = 0; g < 29390; g += 22, i++) press(keys, g, i % 2 == 0 ? "DownArrow" : "UpArrow", 22);
			// The next map: right to the crown's node and its button; after the crown, up to the boss node and in.
			press(keys, 30290, "RightArrow");
			press(keys, 30590, "Return");
			press(keys, 34190, "UpArrow");
			press(keys, 34590, "Return");
			// The fake game over: five presses.
			for (int f = 37790; f < 38290; f += 100) press(keys, f, "Return");
			HostRun run = HostRun.Start("JSB_DebugBedInit", 39290, "9330,9980,12830,21030,23030,30290,34490,37290", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			string map = run.Screen(9330);
			Assert.Contains("MAP_INDUSTRY_PART4 [FlashAnimation]", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -1,-1", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 299,-301", run.Screen(9980));
			Assert.Contains("initLevel : industryPart4_1", run.output);
			// Won: the node completed, its gate open.
			map = run.Screen(12830);
			Assert.Contains("nodeLevel1 [MovieClip] frame 2/2 at 300,-300", map);
			Assert.Contains("anim_Gate1 [MovieClip] frame 74/74", map);
			Assert.Contains("nodeLevel2 [MovieClip] frame 1/1 at 600,-300", map);
			Assert.Contains("initLevel : industryPart4_2", run.output);
			Assert.Contains("initLevel : industryPart4_3", run.output);
			// All three won: the trail to the boss is built.
			map = run.Screen(21030);
			Assert.Contains("nodeLevel1 [MovieClip] frame 2/2", map);
			Assert.Contains("nodeLevel3 [MovieClip] frame 2/2", map);
			Assert.Contains("anim_TrailToFinalBoss [MovieClip] frame 479/479", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 2699,-1", run.Screen(23030));
			Assert.Contains("initLevel : towerBoss_1", run.output);
			map = run.Screen(30290);
			Assert.Contains("MAP_INDUSTRY_PART5 [FlashAnimation]", map);
			Assert.Contains("animTower [MovieClip] frame 701/701", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -1,-1", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 299,-901", run.Screen(34490));
			Assert.Contains("initLevel : towerBoss_2", run.output);
			Assert.Contains("UI_GAMEOVER_FAKETILLITSOVER", run.Screen(37290));
			Assert.Contains("initLevel : towerBoss_3", run.output);

			// The tower chapter of the second tower boss opens that boss's map.
			keys = new List<string>(toTowerGroup);
			press(keys, 4000, "RightArrow");
			press(keys, 4300, "RightArrow");
			press(keys, 4700, "Return");
			run = HostRun.Start("JSB_DebugBedInit", 9000, "9000", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("MAP_INDUSTRY_PART5 [FlashAnimation]", run.Screen(9000));
		}

		[Fact]
		public void ViewFollowsTheHeroAfterTheTowerMapsIntro() {
			List<string> keys = new List<string>(toTowerGroup);
			press(keys, 4100, "Return");
			// After the map's intro cutscene, three nodes right along the trail, out of the start's camera spot.
			for (int f = 9430; f < 10100; f += 300) press(keys, f, "RightArrow");
			HostRun run = HostRun.Start("JSB_DebugBedInit", 10400, "10400", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			string map = run.Screen(10400);
			Assert.Contains("anim_PlantUpTunnel [MovieClip] frame 225/225", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 899,-1", map);
			// The view has moved with the hero: the hero near the middle of the 1280-wide screen.
			Match view = Regex.Match(map, "gameVisualContainer \\[FlashAnimation\\] frame \\S+ at (-?[0-9.]+),");
			Assert.InRange(float.Parse(view.Groups[1].Value), -300f, -200f);
		}
	}
}
