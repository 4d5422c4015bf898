using Xunit;

namespace Game.Tests {
	/// <summary>Controls: the options' controls panel is the control picture (the remap panel is built by nothing); its picture follows the kind of input used last, keys or the pad.</summary>
	public class ControlsTests {
		[Fact]
		public void ControlPictureFollowsTheLastInputKind() {
			// The pad (played on the keypad) joins a second player; then keys open options on controls,
			// the pad moves off controls and back, and a key is pressed again.
			HostRun run = HostRun.Start("JSB_ReleaseInit", 2800, "2400,2650,2800", OptionsTests.Keys(
				(2000, "KeypadEnter"), (2150, "O"), (2300, "DownArrow"), (2450, "Keypad2"), (2550, "Keypad8"), (2700, "K")));
			Assert.Equal(0, run.exitCode);
			Assert.Contains("controlsBtn [ButtonSelect] frame 1/1 at 0,0 SELECTED", run.Screen(2400));
			// Keyboard used last: the keyboard picture.
			Assert.Contains("controlMc [MovieClip] frame 9/", OptionsTests.LineAfter(run.Screen(2400), "UI_OPTIONS_CONTROLS_SIMPLE_ANIM"));
			// The pad used last: the picture of the pad's make (an unknown make shows the xbox one).
			Assert.Contains("controlsBtn [ButtonSelect] frame 1/1 at 0,0 SELECTED", run.Screen(2650));
			Assert.Contains("controlMc [MovieClip] frame 3/", OptionsTests.LineAfter(run.Screen(2650), "UI_OPTIONS_CONTROLS_SIMPLE_ANIM"));
			// A key again: back to the keyboard picture.
			Assert.Contains("controlMc [MovieClip] frame 9/", OptionsTests.LineAfter(run.Screen(2800), "UI_OPTIONS_CONTROLS_SIMPLE_ANIM"));
		}
	}
}
