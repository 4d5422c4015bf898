using System.Collections.Generic;
using Xunit;

namespace Game.Tests {
	/// <summary>The industry chapters: the boat, the entry map's wheel and level, the conveyor to part 1 and its three
	/// levels, the trash run and the helicopter of part 2, part 3's landing and its boss node; each chapter opens its map, and
	/// the last leads on to the tower (part 4).</summary>
	public class IndustryTests {
		// Title, the complete-game popup, story mode, the industry group, its chapter n (Right n times), confirm.
		static List<string> toChapter(int n) {
			List<string> keys = new List<string> { "1000 down Return", "1004 up Return", "1500 down Return", "1504 up Return", "1900 down Return", "1904 up Return" };
			int f = 2700;
			for (int i = 0; i < 4; i++, f += 100) press(keys, f, "X", 4);
			for (int i = 0; i < n; i++, f += 100) press(keys, f, "RightArrow", 4);
			press(keys, f + 100, "Return", 4);
			return keys;
		}

		static void press(List<string> keys, int frame, string key, int held = 6) {
			keys.Add(frame + " down " + key);
			keys.Add((frame + held) + " up " + key);
		}

		static void pressEvery(List<string> keys, int from, int step, int count, string key) {
			for (int i = 0; i < count; i++) press(keys, from + i * step, key);
		}

		[Fact]
		public void IndustryChaptersWalkPlayAndLeadOnToTheTower() {
			List<string> keys = toChapter(0);
			// The boat is steered right to the ledge, which throws the hero onto the first node; three nodes right, onto the
			// wheel, off it at its top, along the upper trail to the level's node, into its level, and its triangle.
			press(keys, 3800, "RightArrow", 1400);
			pressEvery(keys, 5250, 150, 4, "RightArrow");
			press(keys, 5780, "UpArrow");
			pressEvery(keys, 6100, 150, 7, "RightArrow");
			press(keys, 7200, "Return");
			keys.AddRange(ChallengeTests.collectTriangle(8500, 11000));
			// After the conveyor's cutscene: onto the conveyor, which carries the hero to part 1.
			pressEvery(keys, 12000, 200, 2, "RightArrow");
			// Part 1, after the friend's intro: eight nodes right and up to the first level; then the second and the third.
			pressEvery(keys, 13700, 150, 8, "RightArrow");
			press(keys, 14900, "UpArrow");
			press(keys, 15100, "Return");
			keys.AddRange(ChallengeTests.collectTriangle(16300, 19000));
			foreach (int f in new[] { 20000, 25400 }) {
				press(keys, f, "DownArrow");
				press(keys, f + 150, "RightArrow");
				press(keys, f + 300, "UpArrow");
				press(keys, f + 500, "Return");
				keys.AddRange(ChallengeTests.collectTriangle(f + 1700, f + 4400));
			}
			// The water is down and the helicopter has landed: along to the spring, up, left onto the first wheel, off it at
			// its top, right onto the second wheel, whose spin throws the hero into part 2.
			pressEvery(keys, 30700, 150, 3, "RightArrow");
			press(keys, 31150, "UpArrow");
			pressEvery(keys, 31350, 150, 2, "LeftArrow");
			pressEvery(keys, 31580, 60, 6, "UpArrow");
			pressEvery(keys, 32050, 150, 2, "RightArrow");
			// The same way in, then a saw hit: left standing, the hero is carried by the belt into the saw; the run rewinds to
			// its first piece and goes on, walked piece to piece and up to the secured node, to the helicopter.
			List<string> sawn = new List<string>(keys);
			pressEvery(sawn, 35390, 60, 16, "RightArrow");
			pressEvery(sawn, 36330, 50, 4, "UpArrow");
			// Part 2: the trash run, piece to piece against the conveyor, then up from the last piece to the secured node.
			pressEvery(keys, 33670, 60, 15, "RightArrow");
			pressEvery(keys, 34510, 50, 4, "UpArrow");
			// The helicopter, checkpoint to checkpoint: up and left, right along the top, down the shaft, left along the bottom.
			press(keys, 35000, "LeftArrow", 52);
			press(keys, 35000, "UpArrow", 61);
			press(keys, 35100, "RightArrow", 299);
			press(keys, 35450, "RightArrow", 59);
			press(keys, 35450, "DownArrow", 45);
			press(keys, 35550, "DownArrow", 114);
			press(keys, 35700, "LeftArrow", 289);
			// Part 3, after its intro: the helicopter to the landing pad; after the rescue, along the top to the boss node.
			press(keys, 37100, "LeftArrow", 121);
			press(keys, 37300, "UpArrow", 40);
			pressEvery(keys, 42100, 150, 3, "RightArrow");
			press(keys, 42600, "Return");
			HostRun run = HostRun.Start("JSB_DebugBedInit", 43000, "5000,5600,7100,12100,12800,15000,19800,20400,30500,32900,34900,36000,36500,42550", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 2599,-1", run.Screen(5000));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 3199,-1", run.Screen(5600));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 5199,-401", run.Screen(7100));
			Assert.Contains("initLevel : industryEntry_1", run.output);
			// Won: the level's node is complete and the conveyor's node, closed until then, is reached.
			string entry = run.Screen(12100);
			Assert.Contains("nodePart2_7 [MovieClip] frame 2/2", entry);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 5399,-401", entry);
			Assert.Contains("MAP_INDUSTRY_PART1 [FlashAnimation]", run.Screen(12800));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 1599,-201", run.Screen(15000));
			Assert.Contains("initLevel : industryPart1_1", run.output);
			string part1 = run.Screen(19800);
			Assert.Contains("nodeLevel1 [MovieClip] frame 2/2", part1);
			Assert.Contains("anim_StatesWaterLevel [MovieClip] frame 211/690", part1);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 1799,-201", run.Screen(20400));
			Assert.Contains("initLevel : industryPart1_2", run.output);
			Assert.Contains("initLevel : industryPart1_3", run.output);
			string landed = run.Screen(30500);
			Assert.Contains("nodeLevel3 [MovieClip] frame 2/2", landed);
			Assert.Contains("FX_HELICO_HAPPY_IDLE", landed);
			Assert.Contains("MAP_INDUSTRY_PART2 [FlashAnimation]", run.Screen(32900));
			Assert.Contains("FX_HELICO_FLY_SWITCH_ANIM [FlashAnimation] frame 2/2 at 760,", run.Screen(34900));
			Assert.Contains("FX_HELICO_FLY_SWITCH_ANIM [FlashAnimation] frame 2/2 at 1055.3,873.25", run.Screen(36000));
			Assert.Contains("MAP_INDUSTRY_PART3 [FlashAnimation]", run.Screen(36500));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 599,-1", run.Screen(42550));
			Assert.Contains("initLevel : industryPart3_2", run.output);

			HostRun saw = HostRun.Start("JSB_DebugBedInit", 36800, "33790,33800,35250,36780", sawn.ToArray());
			Assert.Equal(0, saw.exitCode);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -557,-1", saw.Screen(33790));
			Assert.DoesNotContain("HERO_ANIM", saw.Screen(33800));
			string rewound = saw.Screen(35250);
			Assert.Contains("FX_SPEED_LINE_END_ANIM", rewound);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 499,-1", rewound);
			Assert.Contains("FX_HELICO_FLY_SWITCH_ANIM [FlashAnimation] frame 2/2 at 760,", saw.Screen(36780));

			// Each later chapter opens its map; the last, after part 3's boss, goes on to the tower.
			string[] opens = { null, "MAP_INDUSTRY_ENTRY [FlashAnimation]", "MAP_INDUSTRY_PART1 [FlashAnimation]", "MAP_INDUSTRY_PART2 [FlashAnimation]", "MAP_INDUSTRY_PART2 [FlashAnimation]" };
			string[] shows = { null, "HERO_ANIM [FlashAnimation] frame 1/2 at 5199,-401", "HERO_ANIM [FlashAnimation] frame 1/2 at 1999,-201", "FX_HELICO_FLY_SWITCH_ANIM [FlashAnimation] frame 2/2 at 760,", "FX_HELICO_FLY_SWITCH_ANIM [FlashAnimation] frame 2/2 at 760," };
			for (int n = 1; n <= 4; n++) {
				HostRun chapter = HostRun.Start("JSB_DebugBedInit", 5000, "5000", toChapter(n).ToArray());
				Assert.Equal(0, chapter.exitCode);
				Assert.Contains(opens[n], chapter.Screen(5000));
				Assert.Contains(shows[n], chapter.Screen(5000));
			}
			HostRun last = HostRun.Start("JSB_DebugBedInit", 9330, "3900,6000,9330", toChapter(5).ToArray());
			Assert.Equal(0, last.exitCode);
			Assert.Contains("MAP_INDUSTRY_PART3 [FlashAnimation]", last.Screen(3900));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 599,-1", last.Screen(3900));
			// The friend's rescue plays, in time with the music, before the way on.
			Assert.Contains("FX_INDUSTRY_PART3_FRIEND_RESCUE [FlashAnimation] frame 2072/3331", last.Screen(6000));
			Assert.Contains("MAP_INDUSTRY_PART4 [FlashAnimation]", last.Screen(9330));
		}
	}
}
