/// <summary>
/// Drives a MovieClip's frame from the music position so the animation follows the track, then
/// stops at a target frame and fires a one-shot callback.
/// </summary>
public class LogicGotoFrameSyncWithMusic : ActorComponent {
	public MovieClip visual;
	public DynamicMusic music;
	float musicPos;
	float musicPosStart;

	float delta;
	int newFrame;

	public int frame;
	public Callback callbackOnReach;

	public LogicGotoFrameSyncWithMusic(MovieClip pVisualMc, DynamicMusic pMusic) {
		music=pMusic;
		visual = pVisualMc;
	}

	override public void update() {
		base.update();
		musicPos = music.position;

		delta = musicPos - musicPosStart;
		// Treats delta as milliseconds at 60 frames per second, one-based: 500 after startAnim
		// gives floor(30) + 1 = frame 31.
		newFrame = (MathFlash.floorInt(delta / 1000 * 60) + 1);
		newFrame = (int)Utils.minMax(newFrame,1,visual.totalFrames);
		if (newFrame >= frame) {
			onReached();
		}else{
			visual.gotoAndStop(newFrame);
		}
	}

	private void onReached() {
		visual.gotoAndStop(frame);
		Callback tmp = callbackOnReach;
		callbackOnReach = null;
		if (tmp != null) tmp.call();
	}

	public void startAnim() {
		musicPosStart = music.position;
	}

	internal void quickGoto() {
		visual.gotoAndStop(frame);
	}
}
