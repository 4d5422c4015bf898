using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests {
	/// <summary>The view after a restart in a playlist level, the chosen language on the screens, and the map-loading start.</summary>
	public class RestartLanguageAndMapLoaderTests {
		static Match View(string screen) {
			Match m = Regex.Match(screen, "gameVisualContainer \\[FlashAnimation\\] frame \\S+ at (-?[0-9.]+),(-?[0-9.]+)");
			Assert.True(m.Success, "no game view in:\n" + screen);
			return m;
		}

		[Fact]
		public void RestartInAPlaylistLevelLeavesTheViewWhereTheLevelStarted() {
			List<string> keys = new List<string>(PartyTests.toPracticeScreen);
			// One song in the playlist, played; then pause, down to the restart button, and yes in the popup.
			keys.AddRange(new[] { "2700 down Return", "2704 up Return", "2800 down Q", "2804 up Q", "2900 down Return", "2904 up Return", "3400 down P", "3404 up P" });
			for (int f = 3500; f <= 3580; f += 20) keys.AddRange(new[] { f + " down DownArrow", (f + 4) + " up DownArrow" });
			keys.AddRange(new[] { "3600 down Return", "3604 up Return", "3800 down Return", "3804 up Return" });
			HostRun run = HostRun.Start("JSB_ReleaseInit", 4300, "3390,3700,4300", keys.ToArray());
			Assert.Equal(0, run.exitCode);
			Assert.Contains("UI_POPUPNEW_ANIM", run.Screen(3700));
			string before = run.Screen(3390), after = run.Screen(4300);
			Assert.DoesNotContain("UI_POPUPNEW_ANIM", after);
			// The view is back where it was (give or take the camera's shake), and the hero is made again where it stood.
			Match v0 = View(before), v1 = View(after);
			Assert.InRange(float.Parse(v1.Groups[1].Value) - float.Parse(v0.Groups[1].Value), -20f, 20f);
			Assert.InRange(float.Parse(v1.Groups[2].Value) - float.Parse(v0.Groups[2].Value), -20f, 20f);
			Assert.Equal(OptionsTests.LineAfter(before, "heroVisual"), OptionsTests.LineAfter(after, "heroVisual"));
		}

		[Fact]
		public void HodorChangesTheTextsAndEnglishBringsThemBack() {
			// Options, settings, down to the language, one step on (hodor), back to the main menu; then once more (english).
			List<(int, string)> presses = new List<(int, string)>();
			foreach (int start in new[] { 2000, 2900 }) {
				presses.AddRange(new[] { (start, "O"), (start + 300, "Return"), (start + 350, "DownArrow"), (start + 370, "DownArrow"),
					(start + 390, "DownArrow"), (start + 410, "DownArrow"), (start + 450, "RightArrow"), (start + 550, "Escape"), (start + 650, "Escape") });
			}
			HostRun run = HostRun.Start("JSB_ReleaseInit", 3800, "1990,2800,3800", OptionsTests.Keys(presses.ToArray()));
			Assert.Equal(0, run.exitCode);
			Assert.Contains("text \"new game\"", run.Screen(1990));
			string hodor = run.Screen(2800);
			Assert.Contains("UI_MAINMENU_02", hodor);
			Assert.Contains("text \"hodor\"", hodor);
			Assert.DoesNotContain("text \"new game\"", hodor);
			string english = run.Screen(3800);
			Assert.Contains("text \"new game\"", english);
			Assert.DoesNotContain("text \"hodor\"", english);
		}

		[Fact]
		public void MapLoaderStartsAChapterThenAnotherTwentySecondsLater() {
			HostRun run = HostRun.Start("JSB_DebugMapLoaderInit", 2400, "1150,2350");
			// The chapter's map is on screen, then another chapter's map in its place.
			Regex map = new Regex("backgroundVisual [^\\n]*\\n\\s*(MAP_\\w+)");
			Match first = map.Match(run.Screen(1150)), second = map.Match(run.Screen(2350));
			Assert.True(first.Success, run.output);
			Assert.True(second.Success, run.output);
			Assert.NotEqual(first.Groups[1].Value, second.Groups[1].Value);
		}
	}
}
