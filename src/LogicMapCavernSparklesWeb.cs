/*
 * Plays sparkle animations on a spider web visual. It wraps the webMc child and each sparkleMcN
 * child, numbered from 0 up to the first missing index, in LogicGotoFrame components on the cavern
 * actor. Each sparkle starts parked on its last frame, where it is invisible. onBeat restarts one
 * random sparkle from frame 1 and lets it play to its end again, except for EXPLODING_SPIKES
 * spawns.
 */
using UnityEngine;

internal class LogicMapCavernSparklesWeb : ActorComponent
{
	private LogicMapCavern logicMapCavern;
	private LogicGotoFrame logicFrameWeb;
	private MovieClip visual;
	private VectorFlash<LogicGotoFrame> list = new VectorFlash<LogicGotoFrame>();
	public LogicMapCavernSparklesWeb(LogicMapCavern pLogicMapCavern, MovieClip pVisual)
	{
		this.logicMapCavern = pLogicMapCavern;
		this.visual = pVisual;
		this.logicFrameWeb = new LogicGotoFrame(1, this.webMc);
		this.logicMapCavern.actor.addComponent(this.logicFrameWeb);
		this.initAllSparkles();
	}
	private void initAllSparkles()
	{
		int i = 0;
		MovieClip sparklesVisual = this.getSparklesVisual(i);
		// The scan stops at the first gap: with sparkleMc0, sparkleMc1 and sparkleMc3, only the
		// first two are used.
		while (sparklesVisual != null)
		{
			this.initSparkles(sparklesVisual);
			i++;
			sparklesVisual = this.getSparklesVisual(i);
		}
	}
	private LogicGotoFrame initSparkles(MovieClip mcSparkles)
	{
		LogicGotoFrame logicGotoFrame = new LogicGotoFrame(1, mcSparkles);
		logicGotoFrame.invisibleOnLastFrame = true;
		// Jumping straight to the last frame hides the sparkle until a beat restarts it.
		logicGotoFrame.setFrameToLast();
		logicGotoFrame.quickGoto();
		this.logicMapCavern.actor.addComponent(logicGotoFrame);
		this.list.push(logicGotoFrame);
		return logicGotoFrame;
	}
	private void animFlashWeb()
	{
		// Restarts the web clip from frame 1 and lets it play toward its last frame.
		this.logicFrameWeb.visualMc.gotoAndStop(1);
		this.logicFrameWeb.setFrameToLast();
	}
	internal void onBeat(MetaSpawn lastMetaSpawn)
	{
		if (lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.EXPLODING_SPIKES))
		{
			return;
		}
		LogicGotoFrame logicGotoFrame = this.list.pickRandom();
		// Going back to frame 1 makes the sparkle visible again, and the new target plays it
		// through to the invisible last frame.
		logicGotoFrame.visualMc.gotoAndStop(1);
		logicGotoFrame.setFrameToLast();
	}
	public MovieClip getSparklesVisual(int i)
	{
		return this.visual.getChildByName("sparkleMc" + i) as MovieClip;
	}
	public MovieClip webMc
	{
		get
		{
			return (MovieClip)this.visual.getChildByName("webMc");
		}
	}
}
