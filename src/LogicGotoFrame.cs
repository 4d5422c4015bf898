using UnityEngine;
/// <summary>
/// Steps a MovieClip frame by frame toward a target frame, spd frames per update or scaled by
/// elapsed time. Once it lands on the target it fires callbackOnReach, and it can hide the clip on
/// the first or last frame. quickGoto jumps straight to the target, and recurPlay restarts the
/// nested clips.
/// </summary>
public class LogicGotoFrame : ActorComponent
{
	private const float ONE_FRAME_IN_MS = 1000f / 60f;

	public bool autoSetVisible = true;

	public int frame;

	public MovieClip visualMc;

	public int spd = 1;

	public bool invisibleOnLastFrame;

	public bool invisibleOnFirstFrame;

	public Callback callbackOnReach;

	public bool relativeToTime;

	public LogicGotoFrame(int pFrame, MovieClip pVisualMc)
	{
		frame = pFrame;
		visualMc = pVisualMc;
	}

	public override void update()
	{
		base.update();
		if (visualMc == null)
		{
			return;
		}
		int step = 0;
		// steps is compared as a float, so a fractional value rounds up: 1.98 gives 2 frames and
		// 2.2 gives 3.
		float steps = spd;
		if (relativeToTime)
		{
			float deltaMs = FlashUtils.myGetDeltaTimeInMs();
			// Scales steps by elapsed time over one 60 fps frame; at 33 ms and spd 1 that gives
			// about 2 steps.
			steps *= deltaMs / ONE_FRAME_IN_MS;
			Debug.Log("mod : " + steps + "/" + deltaMs);
		}
		if (visualMc.currentFrame < frame)
		{
			// Steps stop once frame is reached.
			for (step = 0; step < steps && visualMc.currentFrame < frame; step++)
			{
				visualMc.nextFrame();
			}
		}
		else if (visualMc.currentFrame > frame)
		{
			for (step = 0; step < steps && visualMc.currentFrame > frame; step++)
			{
				visualMc.prevFrame();
			}
		}
		if (visualMc.currentFrame == frame && callbackOnReach != null)
		{
			// If the callback installed a different callback during its call, the new one is kept.
			// Otherwise the fired callback is cleared so it runs only once.
			Callback callback = callbackOnReach;
			callbackOnReach.call();
			if (callback == callbackOnReach)
			{
				callbackOnReach = null;
			}
		}
		if (autoSetVisible)
		{
			visualMc.visible = shouldBeVisible();
		}
	}

	/// <summary>
	/// Each child's own children are restarted before the child itself. Only MovieClip children
	/// with more than one frame are sent to frame 1 and played.
	/// </summary>
	public void recurPlay(MovieClip mc)
	{
		int i = 0;
		while (i < mc.numChildren)
		{
			MovieClip child = mc.getChildAt(i) as MovieClip;
			if (child != null)
			{
				recurPlay(child);
				if (child.totalFrames > 1)
				{
					child.gotoAndPlay(1);
				}
			}
			i++;
		}
	}

	private bool shouldBeVisible()
	{
		if (invisibleOnLastFrame && visualMc.currentFrame >= visualMc.totalFrames)
		{
			return false;
		}
		if (invisibleOnFirstFrame && visualMc.currentFrame <= 1)
		{
			return false;
		}
		return true;
	}

	public void quickGoto(int pFrame)
	{
		frame = pFrame;
		quickGoto();
	}

	public void quickGoto()
	{
		// This jumps without stepping and fires no callback, but the next update still reports the
		// reach if callbackOnReach is set.
		visualMc.gotoAndStop(frame);
	}

	internal bool isOnLastFrame()
	{
		return visualMc.currentFrame == visualMc.totalFrames;
	}

	public bool isOnFrame()
	{
		return visualMc.currentFrame == frame;
	}

	internal void setFrameToLast()
	{
		frame = visualMc.totalFrames;
	}

	internal void animDance()
	{
	}
}
