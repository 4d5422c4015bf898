/*
 * Shows one player's result card. The constructor resets the card and picks the icon and name
 * frames by player id. The results screen staggers animFlash through animFlashWithDelay on music
 * beats and grants starting experience through AddInitialExp.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Rewired;

public class PlayerResultView : ViewBase
{
	public MetaPlayer metaPlayer;
	Dictionary<int, List<byte>> collectedRibbons;
    
    public PlayerResultView(Actor pActor, DisplayObject pVisual, MetaPlayer pMetaPlayer) : base(pActor, pVisual) 
	{
		this.metaPlayer = pMetaPlayer;

        visualMc.gotoAndStop(1);
		// Icon and name frames are indexed by playerId, so each id needs a matching frame in both
		// clips.
		playerIconMc.gotoAndStop((int)metaPlayer.modelPlayer.playerId);
		playerNameMc.gotoAndStop((int)metaPlayer.modelPlayer.playerId);
		rankMc.gotoAndStop(1);
    InitRibbons();
	}

	void InitRibbons()
	{
	}

	public void ShowNextRibbon(int pRibbonIndex)
	{
	}

    internal void animFlashWithDelay(float wait)
    {
        // The wait is registered on the screen actor, and animFlash runs once it elapses.
        CallbackWaitEffect.addWaitCallFctToActor(screen, new Action(animFlash), wait);
    }
    internal void animFlash()
    {
        EffectKickBackUI.addToActor(actor, visual, 0, -5) ;
    }

	public void AddInitialExp()
	{
		// Experience scales with difficulty at 50 per step, for example 150 for a difficulty value
		// of 3.
		uint xp = (uint) (50 * MetaGameProgress.instance.modelGameDifficulty.difficultyValue);
		AddExp(xp);
	}

	public void AddExp(uint xp)
	{
	}
  

    public MovieClip playerNameMc
    {
        get { return (MovieClip) visual.getChildByName("playerNameMc"); }
    }
    public MovieClip beatPointsMc
    {
        get { return (MovieClip) visual.getChildByName("beatPointsMc"); }
    }
    public MovieClip playerIconMc
    {
        get { return (MovieClip) visual.getChildByName("playerIconMc"); }
    }
	public MovieClip rankMc
	{
        get { return (MovieClip) visual.getChildByName("rankMc"); }
    }
}
