using Xunit;

namespace Game.Tests {
	/// <summary>The pause menu in the tutorial level (story, new game): its settings, resume, and leave through the popup back to the title's menu.</summary>
	public class PauseTests {
		[Fact]
		public void PauseInTheTutorialResumesChangesSettingsAndLeaves() {
			HostRun run = HostRun.Start("JSB_ReleaseInit", 4500, "2690,3090,3400,3990,4500", OptionsTests.Keys(
				(2000, "Return"), (2700, "P"),
				(3000, "Return"), (3050, "LeftArrow"), (3100, "Escape"),
				(3150, "DownArrow"), (3170, "DownArrow"), (3190, "DownArrow"), (3210, "DownArrow"), (3250, "Return"),
				(3500, "P"), (3800, "DownArrow"), (3820, "DownArrow"), (3840, "DownArrow"), (3860, "DownArrow"), (3880, "DownArrow"), (3900, "Return"),
				(4100, "Return")));
			Assert.Equal(0, run.exitCode);
			Assert.Contains("initLevel : tuto_0", run.output);
			Assert.Contains("HERO_ANIM", run.Screen(2690));
			Assert.DoesNotContain("UI_PAUSENEW_ANIM", run.Screen(2690));
			// Paused: the settings panel of the pause menu takes the music a step down.
			Assert.Contains("UI_PAUSENEW_ANIM", run.Screen(3090));
			Assert.Contains("sliderMc [MovieClip] frame 20/", OptionsTests.LineAfter(run.Screen(3090), "text \"music\""));
			// Resumed: the menu is gone, the level is still there.
			Assert.DoesNotContain("UI_PAUSENEW_ANIM", run.Screen(3400));
			Assert.Contains("HERO_ANIM", run.Screen(3400));
			// Paused again, leave: the popup asks first.
			Assert.Contains("exitBtn [ButtonSelect] frame 1/1 at 0,0 SELECTED", run.Screen(3990));
			Assert.Contains("UI_POPUPNEW_ANIM", run.Screen(3990));
			// Yes: the tutorial has no map, so the level closes to the main menu.
			string menu = run.Screen(4500);
			Assert.DoesNotContain("UI_PAUSENEW_ANIM", menu);
			Assert.DoesNotContain("HERO_ANIM", menu);
			Assert.Contains("UI_MAINMENU_02", menu);
		}
	}
}
