// Stands in for the engine's Sound: a loaded sound (its clip, and the source that plays it once it plays).
using UnityEngine;

public class Sound {
	public AudioClip audioClip;
	public AudioSource source;

	public Sound() {
	}
}
