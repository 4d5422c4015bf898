/*
 * Drives one diamond clip of the cavern map. A LogicGotoFrame added to the map actor plays the
 * clip toward its last frame, a collision part is registered for its colDiamondMc child, and
 * update turns the clip one degree per frame. onBeat restarts playback only after the previous run
 * has finished.
 */
using UnityEngine;
using flash.display;

internal class LogicMapCavernDiamond : ActorComponent
{
	private MovieClip visual;
	private LogicGotoFrame logicFrame;
	private LogicMapCavern logicMap;
	private LogicMapIndustry_CollisionPart logicCol0;
	
	public LogicMapCavernDiamond (LogicMapCavern pLogicMap, MovieClip mcCrystal)
	{
		this.visual = mcCrystal;
		this.visual.gotoAndStop(1);

		this.logicFrame = new LogicGotoFrame(1, this.visual);
		// The target is the last frame and quickGoto jumps there, so the diamond starts at rest
		// and the first beat can restart it.
		this.logicFrame.setFrameToLast();
		this.logicFrame.quickGoto();
		this.logicFrame.autoSetVisible = false;

		this.logicMap = pLogicMap;

		this.logicMap.actor.addComponent(this.logicFrame);


		this.logicCol0 = this.addCol(this.colDiamondMc);
		this.addCols();
	}
	
	private void addCols ()
	{
		
	}
	
	private LogicMapIndustry_CollisionPart addCol (MovieClip mc)
	{
		LogicMapIndustry_CollisionPart logicMapIndustry_CollisionPart = this.logicMap.logicCol.addCol(mc);
		// Every collision part made here gets the same dist.
		logicMapIndustry_CollisionPart.dist = 2500f;
		return logicMapIndustry_CollisionPart;
	}
	
	internal void onBeat (MetaSpawn lastMetaSpawn)
	{
		// Beats that arrive mid-animation are ignored rather than restarting it.
		if (!this.logicFrame.isOnLastFrame()) {
			return;
		}
		this.logicFrame.setFrameToLast();
		// Rewinding the clip while the target stays on the last frame makes LogicGotoFrame play it
		// forward again.
		this.logicFrame.visualMc.gotoAndStop(1);

	}
	
	public override void update ()
	{
		base.update();
		this.visual.rotation++;
	}

	private bool isColEnabled ()
	{
		// Frames 120 to 195 inclusive count as enabled; frame 119 or 196 does not.
		if (this.visual.currentFrame < 120) {
			return false;
		}
		if (this.visual.currentFrame > 195) {
			return false;
		}
		return true;
	}

	internal void show (bool b)
	{
		this.visual.visible = b;
	}
	
	public MovieClip colDiamondMc
	{
		get {
			return (MovieClip)this.visual.getChildByName("colDiamondMc");
		}
	}
	public MovieClip col0
	{
		get {
			return (MovieClip)this.colDiamondMc.getChildByName("col0");
		}
	}
	public MovieClip col1
	{
		get {
			return (MovieClip)this.colDiamondMc.getChildByName("col1");
		}
	}
	public MovieClip col2
	{
		get {
			return (MovieClip)this.colDiamondMc.getChildByName("col2");
		}
	}
	public MovieClip col3
	{
		get {
			return (MovieClip)this.colDiamondMc.getChildByName("col3");
		}
	}
	public MovieClip col4
	{
		get {
			return (MovieClip)this.colDiamondMc.getChildByName("col4");
		}
	}
}
