
/// <summary>
/// Calls callback once every beat units of music position, where the position is the plain sfx
/// position times 1000 or the dynamic track's position as it is.
/// </summary>
public class LogicCallbackOnBeatOnSfx : ActorComponent {
	public float beat = 611;
	public double nextBeat;
	public double lastBeat;
	public Callback callback;
	JukeboxSfxComponent sfx;
	JukeboxDynamicMusicComponent dynamicSfx;
	public LogicCallbackOnBeatOnSfx(JukeboxSfxComponent pSfx) {
		sfx = pSfx;
	}
	
	public LogicCallbackOnBeatOnSfx(JukeboxDynamicMusicComponent pSfx) {
		dynamicSfx = pSfx;
	}

	double musicPosition;
	public override void update () {
		base.update ();
		musicPosition = getPosition ();

		if (isBeatDetected ()) {
			triggerBeat ();
		}
		// A loop restart has already fired one beat above: with lastBeat 1222, nextBeat 1833 and
		// position 100, a beat fires, and then the counters reset to 611 and 0.
		bool hasRestarted = musicPosition < lastBeat;
		if (hasRestarted) {
			nextBeat = beat;
			lastBeat = 0;
		}
	}

	public void resetBeatToMusicPosition() {
		this.lastBeat = getPosition ();
		nextBeat = lastBeat;
		nextBeat += beat;
	}

	private bool isBeatDetected() {
		if (musicPosition >= nextBeat)
			return true;
		if (musicPosition < lastBeat)
			return true;
		return false;
	}

	private void triggerBeat () {
		lastBeat = nextBeat;
		nextBeat += beat;
		if (callback != null) {
			callback.call();
		}
	}

	private double getPosition() {
		if (sfx != null) {
			return sfx.sfxView.position* 1000;
		}
		return dynamicSfx.sfxViewDynamic.position;
	}
	

}
