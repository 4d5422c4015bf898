/*
 * Breaks a bridge clip apart piece by piece. The constructor collects children named crash_0 to
 * crash_79 and skips missing names, so a list index can be lower than the child's number. Crash
 * starts at the last collected piece and walks down to index 0. Pieces at indices 0, 14, 35, 50
 * and 65 get the slow-rotate flag. Every piece is updated each frame, and once all have ended the
 * clip hides and crashing stops.
 */
using Assets.src.com.selvidor;
using System.Collections.Generic;
using UnityEngine;

public class LogicMapParadise_Bridge : ActorComponent
{
	private const float TIME_BETWEEN_CRASH = 0.001f;

	private MovieClip bridgeMC;

	private List<BridgeCrash> bridgeCrashes;

	private int currentIndex;

	private float crashCounter;

	private bool crashing;

	private bool hasCrashed;

	public LogicMapParadise_Bridge(MovieClip i_Anim)
	{
		this.bridgeMC = i_Anim;
		this.bridgeMC.visible = false;
		this.bridgeCrashes = new List<BridgeCrash>();
		for (int i = 0; i < 80; i++)
		{
			DisplayObject childByName = this.bridgeMC.getChildByName("crash_" + i);
			if (childByName != null)
			{
				this.bridgeCrashes.Add(new BridgeCrash(childByName));
			}
		}
		this.currentIndex = -1;
		this.crashCounter = -1f;
		this.crashing = false;
		this.hasCrashed = false;
	}

	public override void update()
	{
		base.update();
		if (this.crashing)
		{
			if (this.currentIndex >= 0)
			{
				this.crashCounter -= Time.deltaTime;
				if (this.crashCounter <= 0f)
				{
					// With a gap of 0.001 seconds, nearly any frame's deltaTime drains the
					// counter, so about one piece starts per update.
					this.crashCounter = TIME_BETWEEN_CRASH;
					this.bridgeCrashes[this.currentIndex].Start(this.IsSlowRotate(this.currentIndex));
					this.currentIndex--;
				}
			}
			for (int i = 0; i < this.bridgeCrashes.Count; i++)
			{
				this.bridgeCrashes[i].Update();
			}
			this.CheckAllFinished();
		}
	}

	private bool IsSlowRotate(int index)
	{
		return index == 0 || index == 14 || index == 35 || index == 50 || index == 65;
	}

	private void CheckAllFinished()
	{
		for (int i = 0; i < this.bridgeCrashes.Count; i++)
		{
			if (!this.bridgeCrashes[i].ended)
			{
				return;
			}
		}
		this.bridgeMC.visible = false;
		this.crashing = false;
	}

	public void Show()
	{
		this.bridgeMC.visible = true;
		// isBroken reports this flag, which Show sets and Crash does not.
		this.hasCrashed = true;
	}

	public void Crash()
	{
		this.currentIndex = this.bridgeCrashes.Count - 1;
		this.crashCounter = TIME_BETWEEN_CRASH;
		this.crashing = true;
	}

	public override void destroy()
	{
		base.destroy();
		this.bridgeCrashes.Clear();
	}

	public bool isBroken()
	{
		return this.hasCrashed;
	}
}
