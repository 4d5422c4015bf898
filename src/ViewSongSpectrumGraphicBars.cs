/*
 * On every update, reads a 64-bin spectrum from the Unity AudioSource inside audioSource and
 * scales the first numBarsVisuals bar clips horizontally to match. The bars are children of the
 * parent container named "spectrum" plus an index. The MovieClip created here is placed at x -191,
 * but the bars are looked up on the parent.
 */
using UnityEngine;

public class ViewSongSpectrumGraphicBars : ActorComponent {
	DisplayObjectContainer parent;
	MovieClip visual;
	public Sound audioSource;
	float[] audioSamples;
	public int numBarsVisuals = 51;
	public int numBarsVisualsToEase = 10;

	public ViewSongSpectrumGraphicBars(DisplayObjectContainer pVisual) {
		visual = new MovieClip();
		visual.x = -191f;

		parent = pVisual;
		parent.addChild(visual);

		// Unity's GetSpectrumData needs a power-of-two array length, and update reads
		// audioSamples[i] for every bar, so numBarsVisuals must stay at 64 or below.
		audioSamples = new float[64];
	}

	public override void start() {
		base.start();
		for (int i = 0; i < numBarsVisuals; i++) {
			MovieClip mc = getSpectrum(i);
			mc.gotoAndStop(1);
		}
	}

	public override void update() {
		base.update();

		if (audioSource != null && audioSource.audioClip != null && audioSource.source != null) {
			audioSource.source.GetSpectrumData(audioSamples, 0, FFTWindow.BlackmanHarris);
			for (int i = 0; i < numBarsVisuals; i++) {
				MovieClip mc = getSpectrum(i);
				float sample = audioSamples[i];
				// Example: a sample of 0.001 gives a scale of 0.5, and anything from 0.002 up
				// clamps to full width.
				float toDraw = Mathf.Clamp01(sample * 500f);
				mc.scaleX = toDraw;
			}
		}
	}

	/// <summary>
	/// Indexes past the last bar resolve to the last bar.
	/// </summary>
	public MovieClip getSpectrum(int i) {
		if (i >= numBarsVisuals) {
			return getSpectrum(numBarsVisuals - 1);
		}

		return parent.getChildByName("spectrum" + i) as MovieClip;
	}
}
