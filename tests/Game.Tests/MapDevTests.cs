using System.Collections.Generic;
using Xunit;

namespace Game.Tests {
	/// <summary>The map-development start plays cavern_3; the cavern map opens after it and is walked up to its elevator.</summary>
	public class MapDevTests {
		static void press(List<string> keys, int frame, string key) {
			keys.Add(frame + " down " + key);
			keys.Add((frame + 4) + " up " + key);
		}

		[Fact]
		public void CavernLevelThenCavernMapUpToTheElevator() {
			// The level's end triangle.
			List<string> keys = ChallengeTests.collectTriangle(700, 1300);
			// On the map: down off the cavern_3 node, right into the friend's scene, any key out of it; right and up the
			// three springs of the middle path (the friend leaves, the hero is walked on to the next node).
			string[] middle = { "DownArrow", "RightArrow", "Return", "RightArrow", "RightArrow", "UpArrow", "RightArrow", "RightArrow", "RightArrow", "UpArrow",
				"RightArrow", "RightArrow", "RightArrow", "UpArrow" };
			int[] middleAt = { 1950, 2050, 2700, 2800, 2860, 2920, 3020, 3080, 3140, 3200, 3300, 3360, 3420, 3480 };
			for (int i = 0; i < middle.Length; i++) press(keys, middleAt[i], middle[i]);
			// Ten nodes right (one jump) to the cavern_4 node, and Return on it.
			for (int i = 0; i < 10; i++) press(keys, 3900 + 70 * i, "RightArrow");
			press(keys, 4630, "Return");
			// Once its way opens: back left, up the spring, left to the cage (three hits), onto the friend, right to the
			// cavern_5 node, Return.
			string[] cage = { "LeftArrow", "LeftArrow", "LeftArrow", "UpArrow", "LeftArrow", "LeftArrow", "LeftArrow", "LeftArrow", "LeftArrow", "LeftArrow",
				"RightArrow" };
			int[] cageAt = { 5200, 5270, 5340, 5410, 5510, 5580, 5650, 5800, 5950, 6700, 6900 };
			for (int i = 0; i < cage.Length; i++) press(keys, cageAt[i], cage[i]);
			press(keys, 7000, "Return");
			// The top path: fifteen nodes right (five jumps), up to the last cage, three hits on it.
			int f = 9400;
			for (int i = 1; i <= 15; i++) {
				press(keys, f, "RightArrow");
				f += i == 4 || i == 6 || i == 8 || i == 11 || i == 13 ? 90 : 70;
			}
			press(keys, f, "UpArrow");
			for (int i = 0; i < 3; i++) press(keys, f + 80 + 150 * i, "LeftArrow");
			// In the elevator: two birds right.
			press(keys, 13060, "RightArrow");
			press(keys, 13130, "RightArrow");
			HostRun run = HostRun.Start("JSB_MapDevInit", 13300, "1300,2750,4600,4650,5500,6800,7000,9400,10650,11000,13050,13200", keys.ToArray());

			Assert.Equal(0, run.exitCode);
			Assert.Contains("initLevel : cavern_3", run.output);
			string map = run.Screen(1300);
			Assert.Contains("MAP_CAVERN [FlashAnimation] frame 2/2", map);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -3451,649", map);
			Assert.Contains("FX_FRIENDSECTION_LOVE_LOOP_OUT_IDLE", run.Screen(2750));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -2851,849", run.Screen(2750));
			string node4 = run.Screen(4600);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 1149,249", node4);
			Assert.Contains("nodeCavernMiddle25 [MovieClip] frame 1/1", node4);
			// The missing song's level is counted won at once (the game's own rule); its node is completed and the way on opens.
			Assert.Contains("nodeCavernMiddle25 [MovieClip] frame 2/2", run.Screen(4650));
			string up = run.Screen(5500);
			Assert.Contains("animTriangleUnlockWay [MovieClip] frame 384/384", up);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 549,49", up);
			string friend = run.Screen(6800);
			Assert.Contains("FX_FIRSTTRIANGLE_CAGE_GETBUMPON", friend);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -51,-151", friend);
			Assert.Contains("nodeCavernFirstTriangleCage1 [MovieClip] frame 2/2", run.Screen(7000));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 949,-401", run.Screen(9400));
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 3949,-601", run.Screen(10650));
			Assert.Contains("FX_BOSS_OUT", run.Screen(11000));
			string elevator = run.Screen(13050);
			Assert.Contains("FX_ELEVATOR_CAVERN [FlashAnimation] frame 2/2 at 0,-320", elevator);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -300,0", elevator);
			Assert.DoesNotContain("MAP_CAVERN [", elevator);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at 300,0", run.Screen(13200));
		}

		[Fact]
		public void FarewellOnMiddleNode12PlaysOnlyOnce() {
			List<string> keys = ChallengeTests.collectTriangle(700, 1300);
			// The same way up to middle node 12, then back left off it: the farewell plays, then the hero is walked on
			// through node 12 and up its spring to node 15; then one node left.
			string[] middle = { "DownArrow", "RightArrow", "Return", "RightArrow", "RightArrow", "UpArrow", "RightArrow", "RightArrow", "RightArrow", "UpArrow",
				"RightArrow", "RightArrow", "RightArrow", "LeftArrow", "LeftArrow" };
			int[] middleAt = { 1950, 2050, 2700, 2800, 2860, 2920, 3020, 3080, 3140, 3200, 3300, 3360, 3420, 3480, 4000 };
			for (int i = 0; i < middle.Length; i++) press(keys, middleAt[i], middle[i]);
			HostRun run = HostRun.Start("JSB_MapDevInit", 4100, "3600,4000,4100", keys.ToArray());

			Assert.Equal(0, run.exitCode);
			Assert.Contains("FX_FRIENDSECTION_LOVE_TRANSITION", run.Screen(3600));
			// Leaving node 12 again neither replays the farewell and its dark hole nor takes the hero's control away.
			string after = run.Screen(4000);
			Assert.DoesNotContain("FX_FRIENDSECTION_LOVE_TRANSITION", after);
			Assert.DoesNotContain("FX_DARK_HOLE_TRANSITION_ITS_OVER", after);
			Assert.Contains("HERO_ANIM [FlashAnimation] frame 1/2 at -1051,249", run.Screen(4100));
		}
	}
}
