using System.Collections.Generic;
using Xunit;

namespace Game.Tests {
	/// <summary>Bosses: each boss track's chart brings its boss; the boss shows, its attacks spawn and the level ends as
	/// its code says (the tutorial boss from the tutorial map, the last one from its chapter, the others from the playlist).</summary>
	public class BossTests {
		// The hero stays still: each boss is played key-less up to its level's end.
		static void AssertBossLevel(HostRun run, int from, int to, string boss, string end, params string[] attacks) {
			Assert.Equal(0, run.exitCode);
			Assert.NotNull(ChallengeTests.firstScreenWith(run, from, to, 50, boss));
			foreach (string attack in attacks) Assert.NotNull(ChallengeTests.firstScreenWith(run, from, to, 50, attack));
			Assert.NotNull(ChallengeTests.firstScreenWith(run, from, to, 50, end));
		}

		[Fact]
		public void EachBossShowsAttacksAndItsLevelEnds() {
			// Title, the complete-game popup, story mode: the chapter select.
			string[] toStorySelect = { "1000 down Return", "1004 up Return", "1500 down Return", "1504 up Return", "1900 down Return", "1904 up Return" };
			// The tutorial group's last chapter, then on the tutorial map up to the boss node and into its level.
			List<string> keys = new List<string>(toStorySelect) {
				"2500 down X", "2504 up X", "2900 down Z", "2904 up Z", "3300 down Return", "3304 up Return",
				"5000 down LeftArrow", "5010 up LeftArrow", "5300 down UpArrow", "5310 up UpArrow", "5700 down Return", "5704 up Return",
			};
			HostRun run = HostRun.Start("JSB_DebugBedInit", 10000, ChallengeTests.screens(6100, 10000, 50), keys.ToArray());
			Assert.Contains("initLevel : tuto_boss", run.output);
			// Its attacks: the shockwaves of its punches, the charging beam, the heads' beams, the Eldemex head's own laser.
			AssertBossLevel(run, 6100, 10000, "BOSS_1_INTRO_ANIM", "FX_TUTORIAL_TRIANGLE_TO_COLLECT_ANIM",
				"ENEMY_BOMB_SHOCKWAVE_PART_ANIM", "FX_LINECHARGING_ANIM", "ENEMY_BEAM_ANIM", "BOSS_1_LASER_ANIM [");
			// The boss's other forms: its landing after its intro (the still hero, hit by what it throws, falls once and the level
			// replays from its start), its arm, its spin, its falling head, its Eldemex head, its laser, the Eldemex face the laser
			// ends in, the boss back from that head, shooting its arm, and its ending played to its last frame.
			foreach (string form in new[] { "BOSS_1_LAND_ANIM", "BOSS_1_ARM_ANIM", "BOSS_1_AROUNDTHEWORLD_ANIM", "BOSS_1_HEADONLY_ANIM [FlashAnimation] frame 1/2",
				"BOSS_1_HEADONLY_ANIM [FlashAnimation] frame 2/2 at -0,0", "BOSS_1_LAZER_ANIM_ANIM", "faceMc [MovieClip] frame 60/60",
				"BOSS_1_IDLE_TO_SHOOTARM_2_ANIM", "BOSS_1_ENDING_ANIM [FlashAnimation] frame 455/455" }) {
				Assert.NotNull(ChallengeTests.firstScreenWith(run, 6100, 10000, 50, form));
			}

			// The last chapter of the tower group: the boss's fake game over, five presses, then the last boss through its three
			// phases (its first foreground, the round one, the last attacks) to its death; its end is the ending, then the credits.
			keys = new List<string>(toStorySelect);
			for (int f = 2500; f < 4300; f += 300) {
				keys.Add(f + " down X");
				keys.Add((f + 4) + " up X");
			}
			keys.AddRange(new[] { "4300 down Z", "4304 up Z", "4600 down Return", "4604 up Return" });
			for (int f = 5500; f < 6000; f += 100) {
				keys.Add(f + " down Return");
				keys.Add((f + 4) + " up Return");
			}
			run = HostRun.Start("JSB_DebugBedInit", 21200, ChallengeTests.screens(13100, 21200, 50), keys.ToArray());
			Assert.Contains("initLevel : towerBoss_3", run.output);
			AssertBossLevel(run, 13100, 21200, "BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_INTRO_TILLITS_OVER_ANIM", "UI_CREDITSPARTY", "BOSS_FINAL_BOSS_2_AMMO_ANIM",
				"BOSS_FINAL_BOSS_2_FOREGROUND_INTRO_3_ANIM", "ENEMY_BOMB_SHOCKWAVE_PART_ANIM");
			// The heroes come back at full power and their laser hits the boss, in its last phase too; it dies before the ending.
			foreach (string form in new[] { "BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT", "BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_IDLE",
				"BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT_3", "BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_DYING" }) {
				Assert.NotNull(ChallengeTests.firstScreenWith(run, 13100, 21200, 50, form));
			}

			// The other boss tracks from the playlist (their maps are not laid out yet): the song's place in the list,
			// its boss and its attacks (the volcano's boss big after its laser's fall, the close-to-me tears, the final boss's
			// flower jump and spectrum, the destroy-annihilate egg).
			(int place, string boss, string[] attacks)[] songs = {
				// The new-game boss's parts: its tower of four floors, its triangles (the split played to its end, their shards, the drink,
				// the transform), its roll and its cannon, up to its end.
				(4, "BOSS_NEWGAME_PART1_HOVER_LOOP_ANIM", new[] { "ENEMY_ROUND_SPIKES_ANIM", "BOSS_NEWGAME_TOWER_FLOOR_ANIM [FlashAnimation] frame 1/2 at 0,-670",
					"BOSS_NEWGAME_PART3_TRIANGLE_DIVIDED_ANIM [FlashAnimation] frame 525/525", "BOSS_NEWGAME_TRIANGLE_ANIM", "BOSS_NEWGAME_PART3_TRIANGLE_DRINK_ANIM",
					"BOSS_NEWGAME_PART3_TRIANGLE_TRANSFORM2_ANIM", "BOSS_NEWGAME_PART4_ROLLONWALL_ANIM", "BOSS_NEWGAME_PART4_CANON_ANIM", "BOSS_NEWGAME_CANON_TO_END_NOT_STORY" }),
				(9, "BOSS_BARRACUDA_IDLE_ANIM", new[] { "BOSS_BARRACUDA_ATK_5_AMMO_ANIM" }),
				(13, "FX_BOSS_VOLCAN_INTRO_2_ANIM", new[] { "FX_SUBSTEP_WATER_PINK_ANIM", "FX_BOSS_VOLCAN_LAVA_PLATFORM_ANIMATED_ANIM", "FX_BOSS_VOLCAN_INTRO_BOSS_ANIM",
					"FX_BOSS_VOLCAN_WIGGLE_BOSS_ANIM", "FX_BOSS_VOLCAN_WIGGLE_BOSS_FAST_ANIM", "FX_BOSS_VOLCAN_JUMP_BURST_WATER_BOSS_ANIM",
					"FX_BOSS_VOLCAN_JUMP_BURST_WATER_BOSS_FROM_WATER_ANIM", "FX_BOSS_VOLCAN_JUMP_SPAWN_LAVA_ANIM", "FX_BOSS_VOLCAN_IDLE_ANIM" }),
				(18, "BOSS_CLOSETOME_IDLE", new[] { "ENEMY_ROUND_SPIKES_ANIM", "BOSS_CLOSETOME_TEARS_ANIM", "BOSS_CLOSETOME_ATK_INTRO_ANIM",
					"BOSS_CLOSETOME_ATK_HEAD_ANIM", "_SELECTED_ANIM", "BOSS_CLOSETOME_TIRED_ANIM [FlashAnimation] frame 4/4", "headMc [MovieClip]" }),
				(22, "BOSS_FINAL_BOSS_1_CANNON_ANIM", new[] { "ENEMY_BEAM_ANIM", "BOSS_FINAL_BOSS_1_FLOWER_JUMP_ANIM", "FX_SPECTRUM_BAR_SIDE_4_ANIM", "BOSS_FINAL_BOSS_1_RAMP_DOWN_ANIM" }),
				(23, "BOSS_FINAL_BOSS_2_HEAD_CRYING_ANIM", new[] { "BOSS_FINAL_BOSS_2_AMMO_ANIM", "FX_EGG_OPEN_ANIM" }),
			};
			foreach (var song in songs) {
				// The main menu's playlist button, down the song list to the song, add it, play the playlist the normal way.
				keys = new List<string> {
					"1000 down Return", "1004 up Return", "1500 down Return", "1504 up Return",
					"1900 down DownArrow", "1904 up DownArrow", "1930 down DownArrow", "1934 up DownArrow", "1980 down Return", "1984 up Return",
				};
				for (int i = 0; i < song.place; i++) {
					keys.Add((2700 + i * 10) + " down DownArrow");
					keys.Add((2704 + i * 10) + " up DownArrow");
				}
				keys.AddRange(new[] { "2950 down Return", "2954 up Return", "3050 down Q", "3054 up Q", "3150 down Return", "3154 up Return" });
				// The new-game boss's level is longer than the still hero's lives: the debug panel's infinite lives first (F1, its first entry).
				bool newGame = song.place == 4;
				if (newGame) keys.AddRange(new[] { "2100 down F1", "2104 up F1", "2200 down Return", "2204 up Return", "2250 down Return", "2254 up Return",
					"2300 down Escape", "2304 up Escape", "2350 down Escape", "2354 up Escape" });
				int end = newGame ? 7800 : 4700;
				run = HostRun.Start("JSB_DebugBedInit", end, ChallengeTests.screens(3200, end, 50), keys.ToArray());
				AssertBossLevel(run, 3200, end, song.boss, "FX_TUTORIAL_TRIANGLE_TO_COLLECT_ANIM", song.attacks);
			}
		}
	}
}
