// Stands in for the engine's JukeboxDynamicMusicComponent: a loaded song (silent here, with a running clock), its play, stop and volume fades.
using UnityEngine;

public class JukeboxDynamicMusicComponent : ActorComponent {
	public AudioClip audioClip;
	public DynamicMusic sfxViewDynamic;
	public float gotoVolume = 1;
	// Volume moved toward gotoVolume each frame; 0: no fade.
	public float gotoVolumeMod;
	// Set by JukeBox.pauseAll.
	public bool paused;
	bool destroyOnFadeEnd;

	public JukeboxDynamicMusicComponent(AudioClip clip, float lengthInMs) {
		audioClip = clip;
		sfxViewDynamic = new DynamicMusic(lengthInMs);
		JukeBox.allMusic.push(this);
	}

	public override void update() {
		base.update();
		if (!paused) sfxViewDynamic.advance(Time.deltaTime * 1000f);
		if (gotoVolumeMod > 0) {
			float v = sfxViewDynamic.volume;
			if (v < gotoVolume) v = System.Math.Min(gotoVolume, v + gotoVolumeMod);
			else v = System.Math.Max(gotoVolume, v - gotoVolumeMod);
			sfxViewDynamic.volume = v;
			sfxViewDynamic.refresh();
			if (v == gotoVolume) gotoVolumeMod = 0;
		}
		if (destroyOnFadeEnd && gotoVolumeMod == 0) destroyAndRemoveFromActor();
	}

	public void play() {
		sfxViewDynamic.play();
	}

	public void stop() {
		sfxViewDynamic.stop();
	}

	public override void refresh() {
		sfxViewDynamic.refresh();
	}

	// Fades the volume to v over the given number of frames.
	public void fadeTo(float v, int frames) {
		gotoVolume = v;
		float diff = System.Math.Abs(v - sfxViewDynamic.volume);
		gotoVolumeMod = frames <= 1 ? diff : diff / frames;
		if (gotoVolumeMod == 0) sfxViewDynamic.volume = v;
	}

	// Fades out over the given number of frames, then stops and removes itself.
	public void fadeToDestroy(int frames) {
		fadeTo(0, frames);
		destroyOnFadeEnd = true;
	}

	public override void destroy() {
		if (destroyed) return;
		sfxViewDynamic.stop();
		JukeBox.allMusic.Remove(this);
		if (JukeBox.currentMusicComponent == this) JukeBox.currentMusicComponent = null;
		base.destroy();
	}
}
