/// <summary>
/// A panel showing the selected level's song name and artist, shown and hidden through a
/// LogicOnOffNextFrame on its clip. refresh fills the texts and picks the panel frame once
/// metaLevelProgress is set. quickHide hides the panel at once and disables it, after which show
/// does nothing until enabled is set again.
/// </summary>
public class ViewMapLevelDetails : ViewBase {
	public MetaSongProgress metaLevelProgress;
	LogicOnOffNextFrame logicOnOff;

	public ViewMapLevelDetails(Actor actor, MovieClip pVisual) : base(actor, pVisual) {
		visual = pVisual;
		// Steps to the last frame and sets the panel to frame 1 before the on/off logic is
		// attached, then returns to frame 1.
		visualMc.gotoAndStop(visualMc.totalFrames);
		panel.gotoAndStop(1);
		logicOnOff = actor.addComponent(new LogicOnOffNextFrame(visualMc)) as LogicOnOffNextFrame;
		logicOnOff.isOn = false;
		logicOnOff.invisibleOnFirstFrame = true;
		visualMc.gotoAndStop(1);
	}

	public override void refresh() {
		base.refresh();

		if (metaLevelProgress == null) {
			return;
		}

		if (panel == null) {
			return;
		}

		panel.gotoAndStop(getFrameOfPAnel());
		nameTxt.text = metaLevelProgress.modelSong.name;
		artistTxt.text = metaLevelProgress.modelSong.artist;
		nameTxt.setFontPicking(FontPick.NORMAL_CUSTOM_SPACING);
		artistTxt.setFontPicking(FontPick.NORMAL_CUSTOM_SPACING);
		// The debug panel shows only while the skip-levels cheat flag is on.
		debugPanelMc.visible = VersionInfo.DEBUG_skipStoryLevelsCheat;

		// Songs greyed out in practice get asterisks, overwriting the name set above.
		if (metaLevelProgress.modelSong.modelSoundTrack.isGreyedOutInPractice()) {
			nameTxt.text = "***" + metaLevelProgress.modelSong.name + "***";
		}
	}

	/// <summary>
	/// Boss battles always use panel frame 6; other songs take their map's frame.
	/// </summary>
	int getFrameOfPAnel() {
		if (metaLevelProgress.modelSong.isBossBattle()) {
			return 6;
		}
		return metaLevelProgress.modelSong.map.getFrameOfPanel();
	}

	public void quickHide() {
		show(false);
		logicOnOff.quickGoto();
		enabled = false;
	}

	/// <summary>
	/// Ignored when the state is unchanged or the view is disabled; showing jumps to frame 2 and
	/// hiding to frame 25.
	/// </summary>
	public void show(bool b) {
		if (logicOnOff.isOn == b) {
			return;
		}
		if (!enabled) {
			return;
		}

		logicOnOff.isOn = b;
		visualMc.gotoAndStop(b ? 2 : 25);
		refresh();
	}

	public MovieClip panel {
		get {
			return (MovieClip)visualMc.getChildByName("panel");
		}
	}
	public MovieClip nameMc {
		get {
			return (MovieClip)panel.getChildByName("nameMc");
		}
	}
	public TextField nameTxt {
		get {
			return (TextField)nameMc.getChildByName("txt");
		}
	}
	public TextField artistTxt {
		get {
			return (TextField)artistMc.getChildByName("txt");
		}
	}
	public MovieClip artistMc {
		get {
			return (MovieClip)panel.getChildByName("artistMc");
		}
	}

	public MovieClip debugPanelMc {
		get {
			return (MovieClip)panel.getChildByName("debugPanelMc");
		}
	}
}
