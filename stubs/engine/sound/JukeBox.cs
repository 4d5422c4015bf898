// Stands in for the engine's JukeBox: plays the sound effects and songs (silent here: each has a clock that runs with game time), keeps the volumes, fades and stops them.
using System;
using System.Collections;
using UnityEngine;

public class JukeBox {
	public const int FADE_IN_FRAMES = 30;
	// A clip that is not here (or has no length) lasts, in ms: a sound effect,
	public const float SFX_LENGTH = 1000;
	// a song preview,
	public const float PREVIEW_LENGTH = 30000;
	// a song.
	public const float MUSIC_LENGTH = 300000;

	public static float MUSIC_VOLUME = 1;
	public static float SFX_VOLUME = 1;
	public static JukeboxDynamicMusicComponent currentMusicComponent;
	public static VectorFlash<JukeboxSfxComponent> allSfx = new VectorFlash<JukeboxSfxComponent>();
	public static VectorFlash<JukeboxDynamicMusicComponent> allMusic = new VectorFlash<JukeboxDynamicMusicComponent>();
	static JukeBox instance;
	// Holds the songs and the sounds that belong to no actor; update() runs it.
	static Actor soundActor = new Actor();

	public JukeBox() {
		instance = this;
	}

	public static JukeBox getInstance() {
		if (instance == null) instance = new JukeBox();
		return instance;
	}

	// One frame: the songs and the free sounds move on.
	public void update() {
		soundActor.update();
	}

	public Hashtable encode() {
		Hashtable obj = new Hashtable();
		obj["musicVolume"] = MUSIC_VOLUME;
		obj["sfxVolume"] = SFX_VOLUME;
		return obj;
	}

	public void decode(Hashtable obj) {
		if (obj == null) return;
		if (obj.Contains("musicVolume")) MUSIC_VOLUME = Convert.ToSingle(obj["musicVolume"]);
		if (obj.Contains("sfxVolume")) SFX_VOLUME = Convert.ToSingle(obj["sfxVolume"]);
	}

	public static JukeboxSfxComponent playSound(ModelSound sound, float volume = 1) {
		JukeboxSfxComponent sfx = new JukeboxSfxComponent(sound, SFX_LENGTH, false);
		sfx.sfxView.volume = volume;
		soundActor.addComponent(sfx);
		sfx.play();
		return sfx;
	}

	public static void playSoundNoReturn(ModelSound sound) {
		playSound(sound);
	}

	// Plays on the actor (and ends with it), looping or once.
	public static JukeboxSfxComponent playSoundLoop(ModelSound sound, Actor actor, bool loop) {
		return JukeboxSfxComponent.addToActor(actor, sound, loop);
	}

	// Plays only while fewer than max of this sound are playing.
	public static JukeboxSfxComponent playSoundIfBelow(ModelSound sound, int max) {
		int count = 0;
		for (int i = 0; i < allSfx.Count; i++) {
			if (allSfx[i].modelSound == sound) count++;
		}
		if (count >= max) return null;
		return playSound(sound);
	}

	// Plays the sound of something on screen; without speakers the distance to the player changes nothing, so it plays at full volume.
	public static JukeboxSfxComponent playSoundUpAccordingToPlayerDist(global::flash.display.DisplayObject mc, ModelSound sound) {
		return playSound(sound);
	}

	// Plays a song's preview.
	public static JukeboxSfxComponent startPreview(Sound sound) {
		AudioClip clip = sound != null ? sound.audioClip : null;
		JukeboxSfxComponent sfx = new JukeboxSfxComponent(null, lengthOf(clip, PREVIEW_LENGTH), false);
		soundActor.addComponent(sfx);
		sfx.play();
		return sfx;
	}

	// Loads a song, ready to play; it becomes the current music.
	public static JukeboxDynamicMusicComponent loadDynamicMusic(AudioClip clip) {
		JukeboxDynamicMusicComponent music = new JukeboxDynamicMusicComponent(clip, lengthOf(clip, MUSIC_LENGTH));
		soundActor.addComponent(music);
		currentMusicComponent = music;
		return music;
	}

	// The clip's length in ms, or the default when there is no clip.
	static float lengthOf(AudioClip clip, float defaultLength) {
		if (clip == null || clip.length <= 0) return defaultLength;
		return clip.length * 1000f;
	}

	public static void fadeAllMusicToDestroy(int frames) {
		JukeboxDynamicMusicComponent[] list = allMusic.ToArray();
		for (int i = 0; i < list.Length; i++) list[i].fadeToDestroy(frames);
	}

	public static void fadeAllSoundToDestroy(int frames) {
		JukeboxSfxComponent[] list = allSfx.ToArray();
		for (int i = 0; i < list.Length; i++) list[i].fadeToDestroy(frames);
	}

	public static void destroyAllMusic() {
		JukeboxDynamicMusicComponent[] list = allMusic.ToArray();
		for (int i = 0; i < list.Length; i++) list[i].destroyAndRemoveFromActor();
	}

	public static void pauseAll(bool b) {
		for (int i = 0; i < allSfx.Count; i++) {
			if (b) allSfx[i].pause();
			else allSfx[i].unpause();
		}
		for (int i = 0; i < allMusic.Count; i++) allMusic[i].paused = b;
	}
}
