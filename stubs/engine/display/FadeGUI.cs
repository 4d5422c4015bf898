// Stands in for the engine's FadeGUI: a full-screen colour over everything that fades from one colour to another over a number of frames.
using UnityEngine;

public class FadeGUI {
	static FadeGUI instance;

	// The overlay: its colour (alpha 0 is clear).
	public FadeOverlay gui = new FadeOverlay();

	Color from;
	Color to;
	int frames;
	int frame;
	Callback onEnd;

	public static FadeGUI getInstance() {
		if (instance == null) instance = new FadeGUI();
		return instance;
	}

	public void FadeFromTo(float numFrames, Color pFrom, Color pTo, Callback pOnEnd) {
		from = pFrom;
		to = pTo;
		frames = (int)numFrames < 1 ? 1 : (int)numFrames;
		frame = 0;
		onEnd = pOnEnd;
		gui.color = from;
	}

	public void FadeTo(float numFrames, Color pTo, Callback pOnEnd) {
		FadeFromTo(numFrames, gui.color, pTo, pOnEnd);
	}

	public void FadeToNothing(float numFrames, Callback pOnEnd = null) {
		Color clear = gui.color;
		clear.a = 0f;
		FadeFromTo(numFrames, gui.color, clear, pOnEnd);
	}

	// One frame of the fade; at the last one the end callback is called.
	public void updateFrame() {
		if (frame >= frames) return;
		frame++;
		float t = (float)frame / frames;
		gui.color = new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		if (frame >= frames && onEnd != null) {
			Callback c = onEnd;
			onEnd = null;
			c.call();
		}
	}
}

public class FadeOverlay {
	public Color color = new Color(0f, 0f, 0f, 0f);
}
