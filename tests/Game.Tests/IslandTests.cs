using System.Collections.Generic;
using Xunit;

namespace Game.Tests {
	/// <summary>The island chapters, chosen from the chapter select, open the island map (its layout as data): the first plays its intro and jumps into the first level; the hero walks its nodes, springs, jumps the lava plants, plays and wins a level, builds the boat and sails to the volcano, plays the boss and goes on to the volcano's first map.</summary>
	public class IslandTests {
		// Title, the complete-game popup, story mode: the chapter select; on to the island group (its first chapter), then
		// right to the chapter asked for.
		static List<string> ChapterSelect(params string[] keys) {
			List<string> all = new List<string> {
				"1000 down Return", "1004 up Return", "1500 down Return", "1504 up Return", "1900 down Return", "1904 up Return",
				"2500 down X", "2504 up X", "2700 down X", "2704 up X",
			};
			all.AddRange(keys);
			return all;
		}

		static void Press(List<string> keys, int frame, string key, int hold = 10) {
			keys.Add(frame + " down " + key);
			keys.Add((frame + hold) + " up " + key);
		}

		[Fact]
		public void IslandChaptersWalkPlayAndLeadToTheVolcano() {
			// The first island chapter (the paradise boss just beaten): the island's intro drops the hero in, the friend's
			// intro follows; once the floating node has come, the hero walks to the node beside it and jumps on it, into the
			// first level; won, the bridge opens and the hero walks on.
			List<string> keys = ChapterSelect("2900 down Return", "2904 up Return");
			Press(keys, 4700, "LeftArrow");
			Press(keys, 4900, "LeftArrow");
			keys.AddRange(ChallengeTests.collectTriangle(5850, 6750));
			Press(keys, 7100, "LeftArrow");
			HostRun run = HostRun.Start("JSB_DebugBedInit", 7300, "3150,4600,4800,7000,7300", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			string intro = run.Screen(3150);
			Assert.Contains("MAP_VOLCAN_ENTRY [FlashAnimation]", intro);
			Assert.Contains("anim_Intro_Volcan [MovieClip] frame 62/240", intro);
			Assert.DoesNotContain("HERO_ANIM", intro);
			Assert.Contains("anim_Node_ComeInScreen [MovieClip] frame 1/1 at -500,", run.Screen(4600));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -401,-1", run.Screen(4800));
			Assert.Contains("initLevel : volcanEntry_1", run.output);
			string won = run.Screen(7000);
			Assert.Contains("anim_OpenPont [MovieClip] frame 240/240", won);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -601,-1", won);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -801,-1", run.Screen(7300));

			// The second island chapter (the first level just won): the bridge opens, then the spring, the walk over the
			// lava plants to the end of the trail, back to the second level's node and into it.
			keys = ChapterSelect("2900 down RightArrow", "2910 up RightArrow", "3700 down Return", "3704 up Return");
			Press(keys, 5000, "RightArrow");
			Press(keys, 5200, "RightArrow");
			Press(keys, 5400, "UpArrow");
			Press(keys, 5600, "UpArrow");
			Press(keys, 5900, "DownArrow");
			// A press every 100 frames, 20 frames on in a plant's 80-frame rise and fall each time: a jump that meets a risen plant burns and
			// lands back, the next press tries again.
			for (int f = 6100; f <= 8600; f += 100) Press(keys, f, "LeftArrow");
			Press(keys, 8800, "RightArrow");
			Press(keys, 9000, "RightArrow");
			Press(keys, 9200, "Return", 4);
			// The level played to its end checkpoint and won.
			keys.AddRange(ChallengeTests.collectTriangle(10100, 11000));
			// Back on the map: the won level's node does not start again; the next one does.
			Press(keys, 12000, "Return", 4);
			Press(keys, 12200, "LeftArrow");
			Press(keys, 12500, "Return", 4);
			run = HostRun.Start("JSB_DebugBedInit", 12700, "5000,5300,5500,5640,8700,9100,10900,11200,12400", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			string map = run.Screen(5000);
			Assert.Contains("MAP_VOLCAN_ENTRY [FlashAnimation]", map);
			Assert.Contains("anim_OpenPont [MovieClip] frame 240/240", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -601,-1", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -201,-1", run.Screen(5300));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -201,-201", run.Screen(5500));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -200,-3", run.Screen(5640));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -3201,-1", run.Screen(8700));
			string level = run.Screen(9100);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -2801,-1", level);
			Assert.Contains("text \"TERMINATION SHOCK\"", level);
			Assert.Contains("initLevel : volcanEntry_2", run.output);
			won = run.Screen(10900);
			Assert.Contains("nodeIsland14 [MovieClip] frame 2/2 at -2800,0", won);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -2801,-1", won);
			Assert.Contains("anim_BotVoile_Unlock [MovieClip] frame 120/120", run.Screen(11200));
			string next = run.Screen(12400);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -3001,-1", next);
			Assert.Contains("text \"SEVCON\"", next);
			Assert.Equal(run.output.IndexOf("initLevel : volcanEntry_2"), run.output.LastIndexOf("initLevel : volcanEntry_2"));
			Assert.Contains("initLevel : volcanEntry_3", run.output);

			// The third chapter (the three boat parts won): the boat is built; from its node the boat sails to the volcano,
			// throws the hero on the mountain, and the hero walks to the boss.
			keys = ChapterSelect("2900 down RightArrow", "2910 up RightArrow", "3100 down RightArrow", "3110 up RightArrow", "3500 down Return", "3504 up Return");
			Press(keys, 5000, "RightArrow");
			Press(keys, 5300, "DownArrow");
			Press(keys, 5600, "Return", 4);
			Press(keys, 6300, "LeftArrow", 200);
			Press(keys, 7500, "LeftArrow");
			Press(keys, 7700, "LeftArrow");
			Press(keys, 7900, "UpArrow");
			Press(keys, 8200, "Return", 4);
			run = HostRun.Start("JSB_DebugBedInit", 8700, "4800,5500,6200,6500,7400,8100", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			map = run.Screen(4800);
			Assert.Contains("anim_Boat_Assemble [MovieClip] frame 73/650", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -3201,-1", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -3001,149", run.Screen(5500));
			Assert.Contains("FX_BOAT_IDLE_ANIM [FlashAnimation] frame 1/2 at -3551,", run.Screen(6200));
			Assert.Contains("FX_BOAT_LOOKUP [FlashAnimation] frame 2/2 at -4500,", run.Screen(6500));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -4701,-101", run.Screen(7400));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -5101,-301", run.Screen(8100));
			Assert.Contains("initLevel : volcanEntryBoss", run.output);

			// The last chapter: on the boss node; the boss played (the hero keeps still until the end's triangle comes) and won,
			// the way on across the mountain opens the volcano's first map.
			keys = ChapterSelect("2900 down RightArrow", "2910 up RightArrow", "3000 down RightArrow", "3010 up RightArrow", "3100 down RightArrow", "3110 up RightArrow", "3300 down Return", "3304 up Return");
			Press(keys, 5600, "Return", 4);
			keys.AddRange(ChallengeTests.collectTriangle(7300, 8300));
			Press(keys, 8700, "DownArrow");
			for (int f = 9000; f <= 9600; f += 300) Press(keys, f, "LeftArrow");
			run = HostRun.Start("JSB_DebugBedInit", 10000, "5500,8600,9650,10000", keys.ToArray());
			string boss = run.Screen(5500);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -5101,-301", boss);
			Assert.Contains("text \"BARRACUDA\"", boss);
			Assert.Contains("initLevel : volcanEntryBoss", run.output);
			Assert.Contains("anim_BrokeThePilone [MovieClip] frame 296/296", run.Screen(8600));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -5701,-101", run.Screen(9650));
			// Up to there no frame threw (the volcano map's own layout is not checked here).
			Assert.DoesNotContain("Exception", run.output.Substring(0, run.output.IndexOf("--- screen at frame 9650")));
			Assert.Contains("MAP_VOLCAN_PART1 [FlashAnimation]", run.Screen(10000));
		}
	}
}
