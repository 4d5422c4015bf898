/*
 * Same three-hit cage as TopCage01, with the TOPCAGE_02 animations. Navigation and the hero are
 * blocked during each shake and during the fall. After the fall the link opens and the break
 * animation ends in the platform idle. HitCage is registered on the link's first node, and the
 * link stays disabled until the fall finishes.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;
using UnityEngine;

public class LogicMapCavernTopCage02 : GameEffect
{
	private LogicMapCavern logicMapCavern;
	private MetaMapLink linkToActivate;
	private MovieClip parent;
	/// <summary>
	/// Hits so far: at 0 and 1 a hit shakes the cage, at 2 it makes the cage fall, and from 3 on
	/// hits are ignored.
	/// </summary>
	private int cageHit;
	public LogicMapCavernTopCage02(MovieClip i_parent, LogicMapCavern i_LogicMapCavern, MetaMapLink i_Link) : base()
	{
		this.parent = i_parent;
		this.logicMapCavern = i_LogicMapCavern;
		this.renderComponent = RenderComponent.addToActor(this, this.parent, ModelFlashAnimationEnum.FX_TOPCAGE_02_IDLE);
		this.px = 0f;
		this.py = 0f;
		this.renderComponent.animView.x = this.px;
		this.renderComponent.animView.y = this.py;
		this.linkToActivate = i_Link;
		this.linkToActivate.isEnabled = false;
		// Unlike TopCage01, HitCage is passed in the sixth handler slot.
		LogicEnterNodeGeneric logicEnterNodeGeneric = new LogicEnterNodeGeneric(i_Link.getNode1(), null, null, null, null, this.HitCage, null, null);
		this.logicMapCavern.logicEnterNodes.addLogicEnternode(logicEnterNodeGeneric);
		this.cageHit = 0;
	}
	private void HitCage()
	{
		if (this.cageHit < 2)
		{
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_02_SHAKE);
			// AfterShake, run at the end of the shake, brings back navigation and the hero.
			this.renderComponent.animView.addEndCallback(new Callback(this.AfterShake));
			this.logicMapCavern.logicNavigateInMap.enabled = false;
			this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
			this.cageHit++;
			return;
		}
		if (this.cageHit == 2)
		{
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_02_FALL);
			this.renderComponent.animView.addEndCallback(new Callback(this.AfterFall));
			this.logicMapCavern.logicNavigateInMap.enabled = false;
			this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
			this.cageHit++;
		}
	}
	private void AfterShake()
	{
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_02_IDLE);
		this.logicMapCavern.logicNavigateInMap.enabled = true;
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
	}
	private void AfterFall()
	{
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_02_BREAK);
		// AfterBreak switches to the platform idle once the break animation ends.
		this.renderComponent.animView.addEndCallback(new Callback(this.AfterBreak));
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
		this.logicMapCavern.logicNavigateInMap.enabled = true;
		this.linkToActivate.isEnabled = true;
	}
	private void AfterBreak()
	{
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TOPCAGE_02_PLATFORMIDLE);
	}
}
