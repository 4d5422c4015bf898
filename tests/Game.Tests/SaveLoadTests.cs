using System;
using System.IO;
using Xunit;

namespace Game.Tests {
	/// <summary>Options changed in one run are back in the next run from the same home.</summary>
	public class SaveLoadTests {
		[Fact]
		public void OptionsChangedInOneRunAreBackInTheNext() {
			string home = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			// Music a step down (saved when leaving settings), assist mode on (saved when leaving casual mode).
			HostRun first = HostRun.StartInHome(home, "JSB_ReleaseInit", 2700, "2700", OptionsTests.Keys(
				(2000, "O"), (2300, "Return"), (2350, "LeftArrow"), (2400, "Escape"),
				(2450, "DownArrow"), (2500, "DownArrow"), (2550, "Return"), (2600, "Return"), (2650, "Escape")));
			Assert.Equal(0, first.exitCode);

			HostRun second = HostRun.StartInHome(home, "JSB_ReleaseInit", 2400, "2200,2400", OptionsTests.Keys(
				(2000, "O"), (2300, "DownArrow"), (2320, "DownArrow")));
			Assert.Equal(0, second.exitCode);
			Assert.Contains("sliderMc [MovieClip] frame 20/", OptionsTests.LineAfter(second.Screen(2200), "text \"music\""));
			Assert.Contains("checkboxMc [MovieClip] frame 2/", OptionsTests.LineAfter(second.Screen(2400), "assistModeBtn"));

			// A fresh home starts from the default settings.
			HostRun fresh = HostRun.Start("JSB_ReleaseInit", 2200, "2200", OptionsTests.Keys((2000, "O")));
			Assert.Contains("sliderMc [MovieClip] frame 21/", OptionsTests.LineAfter(fresh.Screen(2200), "text \"music\""));
		}

		[Fact]
		public void AppliedVideoSettingsAreBackAndHodorIsNot() {
			string home = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			// Fullscreen off, the resolution a step back and applied with OK, then the language one step on (hodor).
			HostRun first = HostRun.StartInHome(home, "JSB_ReleaseInit", 2900, "2690,2790", OptionsTests.Keys(
				(2000, "O"), (2300, "Return"), (2350, "DownArrow"), (2370, "DownArrow"), (2400, "Return"),
				(2450, "DownArrow"), (2500, "LeftArrow"), (2600, "Return"),
				(2650, "DownArrow"), (2700, "RightArrow"), (2800, "Escape")));
			Assert.Equal(0, first.exitCode);
			string changed = first.Screen(2690);
			Assert.Contains("checkboxMc [MovieClip] frame 1/", OptionsTests.LineAfter(changed, "fullscreenBtn"));
			Assert.Contains("text \"1600x900\"", OptionsTests.LineAfter(changed, "text \"resolution\""));
			// In hodor the labels read hodor too.
			Assert.Contains("text \"hodor\"", OptionsTests.LineAfter(first.Screen(2790), "languageBtn"));

			HostRun second = HostRun.StartInHome(home, "JSB_ReleaseInit", 2200, "2200", OptionsTests.Keys((2000, "O")));
			Assert.Equal(0, second.exitCode);
			string back = second.Screen(2200);
			Assert.Contains("checkboxMc [MovieClip] frame 1/", OptionsTests.LineAfter(back, "fullscreenBtn"));
			Assert.Contains("text \"1600x900\"", OptionsTests.LineAfter(back, "text \"resolution\""));
			Assert.Contains("applyChangesDisabledMc", back);
			// The joke language is never saved: the next start speaks english again.
			Assert.Contains("text \"english\"", OptionsTests.LineAfter(back, "text \"language\""));
		}
	}
}
