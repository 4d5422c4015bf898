/*
 * Plays a clip at any speed, including fractions and reverse, by keeping a float frame and showing
 * its floored value each update. In loop mode the frame wraps back to 1 past the last frame; in
 * loop-back mode it wraps to the end once it falls to 0 or below.
 */
using UnityEngine;

public class LogicMovieClipSpeedModifier : ActorComponent {
	public MovieClip visualMc;

	public float currentPlaySpeed;

	private float currentFrame;

	public bool loop;

	public bool loopBack;

	public LogicMovieClipSpeedModifier(MovieClip pVisualMc) {
		visualMc = pVisualMc;
		SetLoop();
		currentPlaySpeed = 1.0F;
		currentFrame = 1.0F;
	}

	public override void update() {
		base.update();
		if (visualMc == null) {
			return;
		}
		// With speed 0.5 from frame 1, the clip shows 1, 2, 2, 3, so each frame holds for two
		// updates.
		currentFrame += currentPlaySpeed;
		if (loop)
		{
			if (currentFrame > (float)visualMc.totalFrames)
			{
				// Wrap resets to exactly 1, dropping any fraction above the last frame.
				currentFrame = 1.0F;
			}
			visualMc.gotoAndStop((int)Mathf.FloorToInt(currentFrame));
		}
		else if (loopBack)
		{
			if (currentFrame <= 0.0F)
			{
				// Adds one length, e.g. 10 frames at -0.5 becomes 9.5 and shows frame 9.
				currentFrame += (float)visualMc.totalFrames;
			}
			visualMc.gotoAndStop((int)Mathf.FloorToInt(currentFrame));
		}
	}

	public void SetLoop() {
		loop = true;
		loopBack = false;
		// Clamps the frame to at least 1 so loop mode never requests frame 0.
		if (currentFrame <= 1.0F)
		{
			currentFrame = 1.0F;
		}
	}

	public void SetLoopBack() {
		loop = false;
		loopBack = true;
		// Clamps the frame to the last frame so loop-back starts from a valid frame.
		if (currentFrame >= (float)visualMc.totalFrames)
		{
			currentFrame = visualMc.totalFrames;
		}
	}


}
