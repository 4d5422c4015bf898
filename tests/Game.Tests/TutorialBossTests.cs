using System.Collections.Generic;
using Xunit;

namespace Game.Tests {
	/// <summary>The tutorial map's boss level, chosen from the chapter select, played to its end; then the map goes on to the next map, paradise, whose opening plays before the hero walks.</summary>
	public class TutorialBossTests {
		[Fact]
		public void BossLevelPlaysToItsEndAndTheNextMapOpens() {
			List<string> keys = new List<string> {
				// Title, the complete-game popup, story mode: the chapter select.
				"1000 down Return", "1004 up Return", "1500 down Return", "1504 up Return", "1900 down Return", "1904 up Return",
				// Next chapter group and back: the last chapter of the tutorial group, the boss.
				"2500 down X", "2504 up X", "2900 down Z", "2904 up Z", "3300 down Return", "3304 up Return",
				// On the tutorial map: left, up to the boss node, into its level.
				"5000 down LeftArrow", "5010 up LeftArrow", "5300 down UpArrow", "5310 up UpArrow", "5700 down Return", "5704 up Return",
				// After the boss and its other forms (the still hero falls once, hit by what the boss throws, and the level replays from
				// its start), to the middle, then up and down across the path of the triangle that ends the level.
				"10154 down RightArrow", "10242 up RightArrow", "10244 down UpArrow", "10284 up UpArrow",
			};
			for (int f = 10284, i = 0; f < 10754; f += 80, i++) {
				string key = i % 2 == 0 ? "DownArrow" : "UpArrow";
				keys.Add(f + " down " + key);
				keys.Add((f + 80) + " up " + key);
			}
			// After the paradise map's opening: one node right.
			keys.AddRange(new[] { "14854 down RightArrow", "14864 up RightArrow" });
			HostRun run = HostRun.Start("JSB_DebugBedInit", 15254, "5650,10854,13254,15254", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 999,-201", run.Screen(5650));
			Assert.Contains("initLevel : tuto_boss", run.output);
			string map = run.Screen(10854);
			Assert.Contains("MAP_TUTORIAL_ANIM", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 999,-201", map);
			string next = run.Screen(13254);
			Assert.DoesNotContain("MAP_TUTORIAL_ANIM", next);
			Assert.Contains("MAP_PARADISE [FlashAnimation]", next);
			Assert.Contains("nodeParadise4 [MovieClip] frame 1/1 at 1200,0", next);
			string walked = run.Screen(15254);
			Assert.Contains("anim_OpenParadise [MovieClip] frame 1571/1571", walked);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 299,-1", walked);
		}
	}
}
