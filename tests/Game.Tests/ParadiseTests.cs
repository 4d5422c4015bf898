using System.Collections.Generic;
using Xunit;

namespace Game.Tests {
	/// <summary>Charts: the first paradise chapter, chosen from the chapter select, loads its map's song (a level's chart) and opens the map.
	/// The paradise boss, chosen with the arrows, woken from its node; its end opens the new-game map, whose boss node starts
	/// paradise_Boss, and winning that opens the volcano entry map.
	/// In the fight the friend drifts off the island and swims back; climbed out by the return node, it follows the hero.</summary>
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

		[Fact]
		public void ParadiseBossesStartFromTheirNodesAndLeadOnToTheVolcano() {
			List<string> keys = new List<string> {
				// Title, the complete-game popup, story mode: the chapter select.
				"1000 down Return", "1004 up Return", "1500 down Return", "1504 up Return", "1900 down Return", "1904 up Return",
			};
			void press(int frame, string key, int held = 4) { keys.Add(frame + " down " + key); keys.Add((frame + held) + " up " + key); }
			void walk(int frame, int nodes) { for (int i = 0; i < nodes; i++) press(frame + 60 * i, "RightArrow"); }
			// Right steps through the tutorial's chapters, on into the paradise group: its second chapter, the boss.
			walk(2700, 4);
			press(2940, "Return");
			// After the paradise map's opening: to the slide and down it, to the plant and open it, to the boss node and wake the boss.
			walk(5000, 7);
			press(6000, "Return");
			walk(7000, 2);
			press(7300, "Return");
			walk(8000, 11);
			press(8800, "Return");
			// The boss's end opens the new-game map: to its boss node (2), into paradise_Boss.
			press(16500, "RightArrow");
			press(16700, "Return");
			// To the middle, then up and down across the path of the triangle that ends the level.
			press(17600, "RightArrow", 88);
			for (int f = 17690, i = 0; f < 18500; f += 80, i++) press(f, i % 2 == 0 ? "UpArrow" : "DownArrow", 80);
			HostRun run = HostRun.Start("JSB_DebugBedInit", 22200, "2930,8790,12000,12500,16600,22200", keys.ToArray());
			string select = run.Screen(2930);
			Assert.Contains("FX_STORY_SELECT [FlashAnimation] frame 21/", select);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 100,0", select);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 6299,-1", run.Screen(8790));
			// The boss's appear cutscene breaks the bridge and throws the hero down to node 8.
			string fight = run.Screen(12000);
			Assert.Contains("MAP_PARADISE [FlashAnimation]", fight);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 2399,-1", fight);
			// The friend drifts off, swims back and climbs out by the return node: the hero is put there, the friend follows.
			string back = run.Screen(12500);
			Assert.Contains("HERO_NAME [FlashAnimation] frame 2/2 at 1199,199", back);
			Assert.Contains("FX_FRIEND_WALK_SAD [FlashAnimation]", back);
			string newGame = run.Screen(16600);
			Assert.DoesNotContain("MAP_PARADISE [FlashAnimation]", newGame);
			Assert.Contains("MAP_PARADISE_NEWGAME [FlashAnimation]", newGame);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 599,-1", newGame);
			Assert.Contains("initLevel : paradise_Boss", run.output);
			// Won, the level opens the volcano entry map.
			Assert.DoesNotContain("UI_INGAME_ANIM", run.Screen(22200));
			Assert.Contains("MAP_VOLCAN_ENTRY [FlashAnimation]", run.Screen(22200));
			Assert.Equal(0, run.exitCode);
		}
	}
}
