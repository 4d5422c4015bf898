/*
 * Animates one spider group: three spider clips under spiderMc, each invisible on frame 1, take
 * turns at random. A LogicMapCavernSparklesWeb built on webMc receives the beats. playRandomSpider
 * resets all three clips to frame 1 and sends one toward its last frame. When that frame is
 * reached, it schedules itself again through a wait callback on the cavern actor, so the spiders
 * keep cycling.
 */
using System;
using UnityEngine;

internal class LogicMapCavernSpider : ActorComponent
{
	private LogicMapCavern logicMapCavern;
	private MovieClip visual;
	private LogicGotoFrame logicGotoSpider0;
	private LogicGotoFrame logicGotoSpider1;
	private LogicGotoFrame logicGotoSpider2;
	private LogicMapCavernSparklesWeb logicWeb;
	public LogicMapCavernSpider(LogicMapCavern logicMapCavern, MovieClip mcSpider)
	{
		this.logicMapCavern = logicMapCavern;
		this.visual = mcSpider;
		this.logicWeb = new LogicMapCavernSparklesWeb(logicMapCavern, this.webMc);
		logicMapCavern.actor.addComponent(this.logicWeb);
		this.logicGotoSpider0 = new LogicGotoFrame(1, this.spiderAnim0);
		this.logicGotoSpider1 = new LogicGotoFrame(1, this.spiderAnim1);
		this.logicGotoSpider2 = new LogicGotoFrame(1, this.spiderAnim2);
		this.logicGotoSpider0.invisibleOnFirstFrame = true;
		this.logicGotoSpider1.invisibleOnFirstFrame = true;
		this.logicGotoSpider2.invisibleOnFirstFrame = true;
		logicMapCavern.actor.addComponent(this.logicGotoSpider0);
		logicMapCavern.actor.addComponent(this.logicGotoSpider1);
		logicMapCavern.actor.addComponent(this.logicGotoSpider2);
		// Starts the loop as soon as the spider is built.
		this.playRandomSpider();
	}
	private void playRandomSpider()
	{
		// Both the shown frame and the target frame are reset, so the clip from the last round
		// goes back to its invisible first frame and stays there.
		this.logicGotoSpider0.visualMc.gotoAndStop(1);
		this.logicGotoSpider1.visualMc.gotoAndStop(1);
		this.logicGotoSpider2.visualMc.gotoAndStop(1);
		this.logicGotoSpider0.frame = 1;
		this.logicGotoSpider1.frame = 1;
		this.logicGotoSpider2.frame = 1;
		LogicGotoFrame logicGotoFrame = this.pickRandomSpider();
		logicGotoFrame.setFrameToLast();
		logicGotoFrame.callbackOnReach = new Callback(this.playRandomSpiderAfterDelay);
	}
	private void playRandomSpiderAfterDelay()
	{
		// The delay is 100 plus random times 60, so it lies between 100 and 160 in the wait
		// effect's units.
		CallbackWaitEffect.addWaitCallFctToActor(this.logicMapCavern.actor, this.playRandomSpider, 100f + MathFlash.random() * 60f);
	}
	private LogicGotoFrame pickRandomSpider()
	{
		// The roll is split into near-thirds: below 0.33 picks clip 0, below 0.66 clip 1,
		// otherwise clip 2.
		float roll = MathFlash.random();
		if (roll < 0.33f)
		{
			return this.logicGotoSpider0;
		}
		if (roll < 0.66f)
		{
			return this.logicGotoSpider1;
		}
		return this.logicGotoSpider2;
	}
	internal void onBeat(MetaSpawn lastMetaSpawn)
	{
		// Beats that arrive after this component is destroyed are ignored.
		if (this.destroyed)
		{
			return;
		}
		this.logicWeb.onBeat(lastMetaSpawn);
	}
	public MovieClip webMc
	{
		get
		{
			return (MovieClip)this.visual.getChildByName("webMc");
		}
	}
	public MovieClip spiderMc
	{
		get
		{
			return (MovieClip)this.visual.getChildByName("spiderMc");
		}
	}
	public MovieClip spiderAnim0
	{
		get
		{
			return (MovieClip)this.spiderMc.getChildByName("spiderAnim0");
		}
	}
	public MovieClip spiderAnim1
	{
		get
		{
			return (MovieClip)this.spiderMc.getChildByName("spiderAnim1");
		}
	}
	public MovieClip spiderAnim2
	{
		get
		{
			return (MovieClip)this.spiderMc.getChildByName("spiderAnim2");
		}
	}
}
