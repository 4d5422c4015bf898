using System.Collections.Generic;
using Xunit;

namespace Game.Tests {
	/// <summary>Job 2: after the tutorial, the story map: walking node to node, entering a level, playing it to its end, back on the map with the level completed.</summary>
	public class StoryMapTests {
		[Fact]
		public void MapWalkEnterAndCompleteALevel() {
			List<string> keys = new List<string>(TutorialTests.keys);
			keys.AddRange(new[] {
				// Four nodes right, to the first song's node, and into its level.
				"12400 down RightArrow", "12410 up RightArrow", "12700 down RightArrow", "12710 up RightArrow",
				"13000 down RightArrow", "13010 up RightArrow", "13300 down RightArrow", "13310 up RightArrow",
				"13700 down Return", "13704 up Return",
				// After the last checkpoint, to the path of the triangle that ends the level.
				"15500 down RightArrow", "15500 down DownArrow", "15514 up DownArrow", "15565 up RightArrow",
				// Back on the map: on to the next node.
				"18000 down RightArrow", "18010 up RightArrow",
			});
			HostRun run = HostRun.Start("JSB_ReleaseInit", 18400, "12300,13600,15000,17000,18400", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -1,-1", run.Screen(12300));
			string node = run.Screen(13600);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 799,-1", node);
			Assert.Contains("nodeIntro2 [MovieClip] frame 1/1 at 800,0", node);
			Assert.Contains("text \"CHRONOS\"", node);
			Assert.Contains("initLevel : tuto_1", run.output);
			Assert.Contains("ENEMY_BOMB_ANIM [FlashAnimation] frame 194/195 at 640,360", run.Screen(15000));
			string map = run.Screen(17000);
			Assert.Contains("MAP_TUTORIAL_ANIM", map);
			Assert.Contains("nodeIntro2 [MovieClip] frame 2/2 at 800,0", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 799,-1", map);
			string next = run.Screen(18400);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 999,-1", next);
			Assert.Contains("text \"MILKY WAYS\"", next);
		}
	}
}
