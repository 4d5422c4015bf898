// Stands in for the engine's view of one playing sound effect: nothing is heard, but its clock runs (position in seconds, startTime and length in milliseconds, as the files read them).

public class SoundView {
	// Seconds played.
	public float position;
	// Where play() starts after a stop, in milliseconds.
	public float startTime;
	// Milliseconds.
	public float length;
	public float volume = 1;
	public bool loop;
	public bool isPlaying;
	// Set when a sound that does not loop has played to its end.
	public bool isComplete;
	public SoundTransform soundTransform = new SoundTransform();

	public SoundView(float pLength, bool pLoop) {
		length = pLength;
		loop = pLoop;
	}

	public void play() {
		isPlaying = true;
		isComplete = false;
	}

	// Stops; the next play() starts again at startTime.
	public void stop() {
		isPlaying = false;
		position = startTime / 1000f;
	}

	// Hands volume and pan on to the output (the stand-in has none: it only keeps the values).
	public void refresh() {
	}

	public float getLength() {
		return length;
	}

	// Moves the clock on by ms milliseconds while playing: loops, or ends at the length.
	public void advance(float ms) {
		if (!isPlaying) return;
		float posMs = position * 1000f + ms;
		if (posMs >= length) {
			if (loop && length > 0) {
				posMs %= length;
			} else {
				posMs = length;
				isPlaying = false;
				isComplete = true;
			}
		}
		position = posMs / 1000f;
	}
}

// Stands in for Flash's SoundTransform: the pan a sound plays with.
public class SoundTransform {
	public float pan;

	public SoundTransform() {
	}
}
