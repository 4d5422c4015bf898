/*
 * Shows a bubble clip when the hero reaches a map node. Hero control is locked, the bubble turns
 * on after a 1000 wait, control returns 500 later, and leaving the node turns the bubble off.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.src.com.galdetra.effect;

public class LogicMapIntroPlayBubble : LogicEnterNode
{
	private MovieClip visual;

	private LogicOnOffNextFrame logicOnOff;

	public LogicMapIntroPlayBubble(MetaMapNode pNode, MovieClip pVisual)
		: base(pNode)
	{
		visual = pVisual;
		// The on/off logic sits on the map logic actor and starts hidden on its first frame.
		logicOnOff = new LogicOnOffNextFrame(visual);
		logicOnOff.invisibleOnFirstFrame = true;
		getActorMapLogic().addComponent(logicOnOff);
	}

	protected override void onReached()
	{
		base.onReached();
		playAnimFirstTime();
	}

	private void playAnimFirstTime()
	{
		getActorMapLogic().fxMap.logicMap.setHeroCanControl(false);
		CallbackTimerEffect.addWaitCallFctToActor(getActorMapLogic(), onWait, 1000f);
	}

	private void onWait()
	{
		logicOnOff.isOn = true;
		CallbackTimerEffect.addWaitCallFctToActor(getActorMapLogic(), onWait2, 500f);
	}

	private void onWait2()
	{
		getActorMapLogic().fxMap.logicMap.setHeroCanControl(true);
	}

	protected override void onExit()
	{
		base.onExit();
		logicOnOff.isOn = false;
	}
}
