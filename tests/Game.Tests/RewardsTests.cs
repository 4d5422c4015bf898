using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests {
	/// <summary>Rewards: the beat points of a playlist result unlock a song, shown by the unlock popup back on the song list.</summary>
	public class RewardsTests {
		[Fact]
		public void PlaylistResultBeatPointsUnlockASongWithItsPopup() {
			string home = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			// A first start writes the save; the player then has 1990 beat points, 10 short of the 2000 that unlock a song.
			HostRun first = HostRun.StartInHome(home, "JSB_ReleaseInit", 300, "300");
			Assert.Equal(0, first.exitCode);
			string save = Path.Combine(home, ".local", "share", "game-save", "save.json");
			string data = File.ReadAllText(save);
			// The save's keys come in no fixed order: bp may be followed by a comma or close its object.
			Assert.Matches("\"bp\":0[,}]", data);
			File.WriteAllText(save, Regex.Replace(data, "\"bp\":0(?=[,}])", "\"bp\":1990"));

			// The playlist's first song played as in PartyTests: its result brings beat points, then the song list.
			List<string> keys = new List<string>(PartyTests.toPracticeScreen);
			keys.AddRange(new[] { "2700 down Return", "2704 up Return", "2800 down Q", "2804 up Q", "2900 down Return", "2904 up Return" });
			keys.AddRange(ChallengeTests.collectTriangle(3350, 7000));
			HostRun run = HostRun.StartInHome(home, "JSB_ReleaseInit", 7800, "2790," + ChallengeTests.screens(5000, 7800, 50), keys.ToArray());
			Assert.Equal(0, run.exitCode);
			// Not enough points before the song: no popup on the song list.
			Assert.Contains("UI_MAINMENU_PRACTICEMODE", run.Screen(2790));
			Assert.DoesNotContain("UI_POPUPUNLOCKREWARD", run.Screen(2790));
			Assert.NotNull(ChallengeTests.firstScreenWith(run, 5000, 7800, 50, "UI_PLAYLISTENDRESULT"));
			string popup = ChallengeTests.firstScreenWith(run, 5000, 7800, 50, "UI_POPUPUNLOCKREWARD");
			Assert.NotNull(popup);
			Assert.Contains("UI_MAINMENU_PRACTICEMODE", popup);
			Assert.DoesNotContain("UI_PLAYLISTENDRESULT", popup);
			Assert.Contains("text \"obtain 2000 bp\"", popup);
			Assert.Contains("shortSongNameTxt [TextField] at 0,0 text \"HYPE\"", popup);
			// The popup goes; the unlock is saved so it is not shown again.
			Assert.DoesNotContain("UI_POPUPUNLOCKREWARD", run.Screen(7800));
			Assert.Contains("\"allShownUnlockedSong\":\"extra8[SUS]\"", File.ReadAllText(save));
		}

		[Fact]
		public void AfterTheStoryTheMainMenuShowsTheCompletedGameThenAPartyLevelUp() {
			string home = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			// The save of a player who has completed the story and a track without dashing (the first party level).
			HostRun first = HostRun.StartInHome(home, "JSB_ReleaseInit", 300, "300");
			Assert.Equal(0, first.exitCode);
			string save = Path.Combine(home, ".local", "share", "game-save", "save.json");
			string data = File.ReadAllText(save);
			Assert.Contains("\"hasCompletedStoryMode\":false", data);
			Assert.Contains("\"hasCompleted1TrackWithoutDashing\":\"0\"", data);
			File.WriteAllText(save, data.Replace("\"hasCompletedStoryMode\":false", "\"hasCompletedStoryMode\":true")
				.Replace("\"hasCompleted1TrackWithoutDashing\":\"0\"", "\"hasCompleted1TrackWithoutDashing\":\"1\""));

			// On the main menu the completed-game popup waits for a key; once it is gone the level-up popup follows.
			HostRun run = HostRun.StartInHome(home, "JSB_ReleaseInit", 2700, "2390," + ChallengeTests.screens(2400, 2700, 1),
				OptionsTests.Keys((2400, "Return")));
			Assert.Equal(0, run.exitCode);
			Assert.Contains("UI_POPUPCOMPLETEGAME", run.Screen(2390));
			Assert.DoesNotContain("UI_PARTYLVLUP", run.Screen(2390));
			string levelUp = ChallengeTests.firstScreenWith(run, 2400, 2700, 1, "UI_PARTYLVLUP");
			Assert.NotNull(levelUp);
			Assert.DoesNotContain("UI_POPUPCOMPLETEGAME", levelUp);
			Assert.Contains("UI_MAINMENU_02", levelUp);
		}
	}
}
