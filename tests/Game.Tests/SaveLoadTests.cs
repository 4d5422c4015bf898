using System;
using System.IO;
using Xunit;

namespace Game.Tests {
	/// <summary>Job 12: options changed in one run are back in the next run from the same home.</summary>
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
	}
}
