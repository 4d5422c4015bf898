/*
 * Moves a platform clip through a LogicGotoFrame on the map actor. It starts on frame 1;
 * EnableWayUp jumps to frame 2; ActivatePlatformFall lets it play to the last frame while closing
 * two links; quickToCompleted jumps straight to the end without touching links.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using flash.display;
using UnityEngine;
public class LogicMapCavernFirstTrianglePlatformFall : ActorComponent
{
	private LogicGotoFrame logicFrame;
	private LogicMapCavern logicMapCavern;
	private MetaMapLink linkToDeActivate;
	private MetaMapNode nodeAfterFall;
	private MetaMapNode nodeToFall;

	public LogicMapCavernFirstTrianglePlatformFall(MovieClip i_Anim, LogicMapCavern i_LogicMapCavern, MetaMapLink i_Link, MetaMapNode i_NodeAfterFall, MetaMapNode i_NodeToFall)
	{
		this.logicMapCavern = i_LogicMapCavern;
		this.logicFrame = new LogicGotoFrame(1, i_Anim);
		this.logicMapCavern.actor.addComponent(this.logicFrame);
		this.linkToDeActivate = i_Link;
		this.nodeAfterFall = i_NodeAfterFall;
		this.nodeToFall = i_NodeToFall;

		this.refresh();
	}

	public override void refresh ()
	{
		base.refresh();
	}

	public void EnableWayUp()
	{
		this.logicFrame.frame = 2;
		this.logicFrame.quickGoto();
	}

	public void ActivatePlatformFall()
	{
		// Setting the target without quickGoto lets LogicGotoFrame play toward it, unlike
		// quickToCompleted.
		this.logicFrame.frame = this.logicFrame.visualMc.totalFrames;
		// Frame 63 of the clip hides the visual of nodeAfterFall.
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMapCavern.actor, new Callback(this.HideSpring), 63, this.logicFrame.visualMc);
		this.linkToDeActivate.isEnabled = false;
		// The link between middle nodes 21 and 22 closes along with the given link.
		MetaMapLink link = this.logicMapCavern.metaMapGraph.getLink(this.logicMapCavern.nodeCavernMiddle.getAt(21), this.logicMapCavern.nodeCavernMiddle.getAt(22));
		link.isEnabled = false;
	}

	public void quickToCompleted ()
	{
		this.logicFrame.frame = this.logicFrame.visualMc.totalFrames;
		this.logicFrame.quickGoto();
	}

	private void HideSpring()
	{
		this.nodeAfterFall.visual.visible = false;
	}
}
