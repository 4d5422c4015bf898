using System.Collections.Generic;
using Xunit;

namespace Game.Tests {
	/// <summary>After the tutorial, the story map: walking node to node, entering a level, playing it to its end, back on the map with the level completed.</summary>
	public class StoryMapTests {
		[Fact]
		public void MapWalkEnterAndCompleteALevel() {
			List<string> keys = new List<string>(TutorialTests.keys);
			keys.AddRange(new[] {
				// Four nodes right, to the first song's node, and into its level.
				"12400 down RightArrow", "12410 up RightArrow", "12700 down RightArrow", "12710 up RightArrow",
				"13000 down RightArrow", "13010 up RightArrow", "13300 down RightArrow", "13310 up RightArrow",
				"13700 down Return", "13704 up Return",
				// After the last checkpoint, to the middle, then up and down across the path of the triangle that ends the level.
				"16600 down RightArrow", "16688 up RightArrow", "16690 down UpArrow", "16730 up UpArrow",
			});
			for (int f = 16730, i = 0; f < 18300; f += 80, i++) {
				string key = i % 2 == 0 ? "DownArrow" : "UpArrow";
				keys.Add(f + " down " + key);
				keys.Add((f + 80) + " up " + key);
			}
			// Back on the map: on to the next node.
			keys.AddRange(new[] { "20600 down RightArrow", "20610 up RightArrow" });
			HostRun run = HostRun.Start("JSB_ReleaseInit", 21000, "12300,13600,15000,20500,21000", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -1,-1", run.Screen(12300));
			string node = run.Screen(13600);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 799,-1", node);
			Assert.Contains("nodeIntro2 [MovieClip] frame 1/1 at 800,0", node);
			Assert.Contains("text \"CHRONOS\"", node);
			Assert.Contains("initLevel : tuto_1", run.output);
			Assert.Contains("ENEMY_BOMB_ANIM [FlashAnimation]", run.Screen(15000));
			string map = run.Screen(20500);
			Assert.Contains("MAP_TUTORIAL_ANIM", map);
			Assert.Contains("nodeIntro2 [MovieClip] frame 2/2 at 800,0", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 799,-1", map);
			string next = run.Screen(21000);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 999,-1", next);
			Assert.Contains("text \"MILKY WAYS\"", next);
		}

		[Fact]
		public void ThreeDeathsInALevelAreGameOverAndBackToTheMap() {
			List<string> keys = new List<string>(TutorialTests.keys);
			keys.AddRange(new[] {
				"12400 down RightArrow", "12410 up RightArrow", "12700 down RightArrow", "12710 up RightArrow",
				"13000 down RightArrow", "13010 up RightArrow", "13300 down RightArrow", "13310 up RightArrow",
				"13700 down Return", "13704 up Return",
				// Into the bombs on the right, again after each rewind, until no life is left.
				"14300 down RightArrow", "18000 up RightArrow",
				// The game over screen: five presses say it is not over.
				"20000 down Return", "20004 up Return", "20030 down Return", "20034 up Return", "20060 down Return", "20064 up Return",
				"20090 down Return", "20094 up Return", "20120 down Return", "20124 up Return",
			});
			HostRun run = HostRun.Start("JSB_ReleaseInit", 21000, "19900,21000", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("UI_GAMEOVER_ANIM [FlashAnimation] frame 340/340", run.Screen(19900));
			string map = run.Screen(21000);
			Assert.DoesNotContain("UI_GAMEOVER_ANIM", map);
			Assert.Contains("nodeIntro2 [MovieClip] frame 1/1 at 800,0", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 799,-1", map);
		}
	}
}
