// Stands in for the engine's JukeboxSfxComponent: one sound effect playing on an actor (silent here, with a running clock), its volume fades, and its end.
using UnityEngine;

public class JukeboxSfxComponent : ActorComponent {
	public ModelSound modelSound;
	public SoundView sfxView;
	public float gotoVolume = 1;
	// Volume moved toward gotoVolume each frame; 0: no fade.
	public float gotoVolumeMod;
	public Callback callbackOnDestroy;
	bool destroyOnFadeEnd;
	bool paused;

	public JukeboxSfxComponent(ModelSound pModelSound, float lengthInMs, bool loop) {
		modelSound = pModelSound;
		sfxView = new SoundView(lengthInMs, loop);
		JukeBox.allSfx.push(this);
	}

	public override void update() {
		base.update();
		if (!paused) sfxView.advance(Time.deltaTime * 1000f);
		updateFade();
		if (!destroyed && sfxView.isComplete) destroyAndRemoveFromActor();
	}

	void updateFade() {
		if (gotoVolumeMod > 0) {
			float v = sfxView.volume;
			if (v < gotoVolume) v = System.Math.Min(gotoVolume, v + gotoVolumeMod);
			else v = System.Math.Max(gotoVolume, v - gotoVolumeMod);
			sfxView.volume = v;
			sfxView.refresh();
			if (v == gotoVolume) gotoVolumeMod = 0;
		}
		if (destroyOnFadeEnd && gotoVolumeMod == 0) destroyAndRemoveFromActor();
	}

	public void play() {
		paused = false;
		sfxView.play();
	}

	public void stop() {
		sfxView.stop();
	}

	public void pause() {
		paused = true;
	}

	public void unpause() {
		paused = false;
	}

	// Fades the volume to v over the given number of frames.
	public void fadeTo(float v, int frames) {
		gotoVolume = v;
		float diff = System.Math.Abs(v - sfxView.volume);
		gotoVolumeMod = frames <= 1 ? diff : diff / frames;
		if (gotoVolumeMod == 0) sfxView.volume = v;
	}

	// Fades out over the given number of frames, then removes itself.
	public void fadeToDestroy(int frames) {
		fadeTo(0, frames);
		destroyOnFadeEnd = true;
	}

	public override void destroy() {
		if (destroyed) return;
		sfxView.stop();
		JukeBox.allSfx.Remove(this);
		base.destroy();
		if (callbackOnDestroy != null) callbackOnDestroy.call();
	}

	public static JukeboxSfxComponent addToActor(Actor actor, ModelSound sound, bool loop) {
		JukeboxSfxComponent sfx = new JukeboxSfxComponent(sound, JukeBox.SFX_LENGTH, loop);
		actor.addComponent(sfx);
		sfx.play();
		return sfx;
	}
}
