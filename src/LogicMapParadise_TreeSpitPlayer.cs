/*
 * Plays a tree animation that releases the player. refresh resets it to a hidden first frame. Init
 * shows it and targets its last frame. Reaching that frame re-enables map navigation and shows the
 * hero again.
 */
using System;

public class LogicMapParadise_TreeSpitPlayer : ActorComponent
{
	private LogicGotoFrame logicFrame;

	private LogicMapParadise logicMapParadise;

	public LogicMapParadise_TreeSpitPlayer(MovieClip i_Anim, LogicMapParadise i_LogicMapParadise)
	{
		this.logicFrame = new LogicGotoFrame(1, i_Anim);
		this.logicMapParadise = i_LogicMapParadise;
		this.logicMapParadise.actor.addComponent(this.logicFrame);
	}

	public override void refresh()
	{
		base.refresh();
		this.logicFrame.frame = 1;
		this.logicFrame.quickGoto();
		this.logicFrame.visualMc.visible = false;
		this.logicFrame.invisibleOnFirstFrame = true;
	}

	public void Init()
	{
		this.logicFrame.visualMc.visible = true;
		this.logicFrame.invisibleOnFirstFrame = false;
		// Targeting the last frame makes the frame logic play through the whole clip, and Complete
		// runs only when that frame is reached.
		this.logicFrame.frame = this.logicFrame.visualMc.totalFrames;
		this.logicFrame.callbackOnReach = new Callback(this.Complete);
	}

	private void Complete()
	{
		this.logicMapParadise.logicNavigateInMap.enabled = true;
		this.logicMapParadise.actorMapLogic.heroCursor.heroRenderer.Show(true);
	}
}
