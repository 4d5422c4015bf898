using UnityEngine;
/// <summary>
/// Plays a MovieClip one frame forward per update while isOn is set and one frame back while it is
/// clear, optionally hiding the clip on frame 1. quickGoto jumps straight to the last or first
/// frame to match isOn.
/// </summary>
public class LogicOnOffNextFrame : ActorComponent
{
	public bool isOn;

	public MovieClip visualToToggle;

	public bool invisibleOnFirstFrame;

	public LogicOnOffNextFrame(MovieClip pVisualToToggle)
	{
		visualToToggle = pVisualToToggle;
	}

	public override void update()
	{
		base.update();
		if (isOn)
		{
			visualToToggle.nextFrame();
		}
		else
		{
			visualToToggle.prevFrame();
		}
		if (invisibleOnFirstFrame)
		{
			visualToToggle.visible = visualToToggle.currentFrame > 1;
		}
	}

	public void setOnOff(bool b)
	{
		// This only changes the direction; frames keep moving one per update.
		isOn = b;
	}

	public void gotoFirstFrame()
	{
		visualToToggle.gotoAndStop(1);
	}

	public void gotoLastframe()
	{
		visualToToggle.gotoAndStop(visualToToggle.totalFrames);
	}

	public void quickGoto()
	{
		if (isOn)
		{
			gotoLastframe();
		}
		if (!isOn)
		{
			gotoFirstFrame();
		}
	}
}
