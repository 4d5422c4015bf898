// Stand-in for UnityEngine.AudioClip, AudioSource and FFTWindow (Unity is not here): nothing is heard;
// a clip is silent with a length, and a source plays silence.
using System;

namespace UnityEngine {
	public class AudioClip : Object {
		private int samples;
		private int frequency;

		/// <summary>A silent clip of lengthSamples samples at frequency a second.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
		}

		/// <summary>A song that ships as data (data/BUNDLE/ASSET.json, read by the AssetManager stand-in): silent, {"length": seconds}.</summary>
		public void decode(System.Collections.Hashtable data) {
			frequency = 44100;
			samples = (int)(Convert.ToSingle(data["length"]) * frequency);
		}

		/// <summary>Length in seconds.</summary>
		public float length {
			get { return frequency > 0 ? (float)samples / frequency : 0f; }
		}
	}

	public enum FFTWindow {
		BlackmanHarris
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool bypassEffects;
		public bool bypassListenerEffects;
		public bool bypassReverbZones;
		public bool spatialize;

		/// <summary>Starts the clip: it plays silence here, so there is nothing to start.</summary>
		public void Play() {
		}

		public void Stop() {
		}

		/// <summary>Fills samples with the spectrum of what plays: silence, so every band is 0.</summary>
		public void GetSpectrumData(float[] samples, int channel, FFTWindow window) {
			Array.Clear(samples, 0, samples.Length);
		}
	}
}
