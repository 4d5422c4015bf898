// Stands in for the engine's DynamicMusic: a playing song; nothing is heard, but its clock runs with game time at playbackSpeed (position and length in milliseconds).

public class DynamicMusic {
	// Milliseconds played.
	public float position;
	// Milliseconds.
	public float length;
	public float volume = 1;
	// 1 is normal; below 0 the song runs backwards (the rewinds).
	public float playbackSpeed = 1;
	public bool isPlaying;
	public DynamicSound dynamicSound;
	public DynamicSoundChannel dynamicSndChannel;

	public DynamicMusic(float pLength) {
		length = pLength;
		dynamicSound = new DynamicSound(this);
		dynamicSndChannel = new DynamicSoundChannel(this);
	}

	public void play() {
		isPlaying = true;
	}

	// Stops; the next play() starts again at the beginning.
	public void stop() {
		isPlaying = false;
		position = 0;
	}

	// Hands volume and speed on to the output (the stand-in has none: it only keeps the values).
	public void refresh() {
	}

	// Moves the clock on by ms milliseconds of game time, times playbackSpeed, while playing; it ends at the length.
	public void advance(float ms) {
		if (!isPlaying) return;
		position += ms * playbackSpeed;
		if (position < 0) position = 0;
		if (position >= length) {
			position = length;
			isPlaying = false;
		}
	}
}

// The song's sound, as the files read it: its clip's length.
public class DynamicSound {
	public DynamicSoundClip clip;

	public DynamicSound(DynamicMusic music) {
		clip = new DynamicSoundClip(music);
	}
}

public class DynamicSoundClip {
	DynamicMusic m_music;

	public DynamicSoundClip(DynamicMusic music) {
		m_music = music;
	}

	// Seconds.
	public float length {
		get { return m_music.length / 1000f; }
	}
}

// The channel the song plays on, as the files read it: its source's time.
public class DynamicSoundChannel {
	public DynamicSoundSource audioSource;

	public DynamicSoundChannel(DynamicMusic music) {
		audioSource = new DynamicSoundSource(music);
	}
}

public class DynamicSoundSource {
	DynamicMusic m_music;

	public DynamicSoundSource(DynamicMusic music) {
		m_music = music;
	}

	// Seconds played.
	public float time {
		get { return m_music.position / 1000f; }
	}
}
