/*
 * Controls a cage on the cavern map that breaks after three hits and then opens a link. The
 * constructor disables linkToActivate and registers HitCage on the link's first node. The first
 * two hits play a shake, blocking navigation and hiding the hero until AfterShake restores both.
 * The third hit plays a fall. AfterFall then shows the hero, re-enables navigation and the link
 * and plays the break animation, which AfterBreak turns into the platform idle.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;
using UnityEngine;

public class LogicMapCavernTopCage01 : GameEffect
{
	private LogicMapCavern logicMapCavern;
	private MetaMapLink linkToActivate;
	private MovieClip parent;
	/// <summary>
	/// Hits so far: at 0 and 1 a hit shakes the cage, at 2 it makes the cage fall, and from 3 on
	/// hits are ignored.
	/// </summary>
	private int cageHit;
	public LogicMapCavernTopCage01(MovieClip i_parent, LogicMapCavern i_LogicMapCavern, MetaMapLink i_Link) : base()
	{
		this.parent = i_parent;
		this.logicMapCavern = i_LogicMapCavern;
		this.renderComponent = RenderComponent.addToActor(this, this.parent, ModelFlashAnimationEnum.FX_TOPCAGE_01_IDLE);
		this.px = 0f;
		this.py = 0f;
		this.renderComponent.animView.x = this.px;
		this.renderComponent.animView.y = this.py;
		this.linkToActivate = i_Link;
		this.linkToActivate.isEnabled = false;
		// HitCage is passed in the fifth handler slot.
		LogicEnterNodeGeneric logicEnterNodeGeneric = new LogicEnterNodeGeneric(i_Link.getNode1(), null, null, null, new System.Action(this.HitCage), null, null, null);
		this.logicMapCavern.logicEnterNodes.addLogicEnternode(logicEnterNodeGeneric);
		this.cageHit = 0;
	}
	private void HitCage()
	{
		if (this.cageHit < 2)
		{
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_01_SHAKE);
			// The end callback is what lifts the navigation block set just below.
			this.renderComponent.animView.addEndCallback(new Callback(this.AfterShake));
			this.logicMapCavern.logicNavigateInMap.enabled = false;
			this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
			this.cageHit++;
			return;
		}
		if (this.cageHit == 2)
		{
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_01_FALL);
			this.renderComponent.animView.addEndCallback(new Callback(this.AfterFall));
			this.logicMapCavern.logicNavigateInMap.enabled = false;
			this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
			this.cageHit++;
		}
	}
	private void AfterShake()
	{
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_01_IDLE);
		this.logicMapCavern.logicNavigateInMap.enabled = true;
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
	}
	private void AfterFall()
	{
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_01_BREAK);
		// The link is enabled when the break starts, not when it ends.
		this.renderComponent.animView.addEndCallback(new Callback(this.AfterBreak));
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
		this.logicMapCavern.logicNavigateInMap.enabled = true;
		this.linkToActivate.isEnabled = true;
	}
	private void AfterBreak()
	{
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_01_PLATFORMIDLE);
	}
}
