/// <summary>
/// Shows a player's rank letter and the beat points it pays. The reward is a ViewRibbonBpReward
/// flagged isFromRank on bpRewardMc, and the constructor hides it. refresh sets the rank letter's
/// frame and the reward value. showRank later reveals the letter and reward, switches to the rank S
/// frame when that rank is earned, and starts fade effects. showCoinFx then sends the reward's
/// coins to a bank view and plays a sound.
/// </summary>
public class ViewRibbonRank : ViewBase {


    ViewRibbonBpReward viewRibbonBp;

    public MetaBeatPointsResultPlayer metaResult = MetaBeatPointsResultPlayer.NULL;


    public ViewRibbonRank(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual) {
        visualMc.gotoAndStop(1);
        viewRibbonBp = new ViewRibbonBpReward(pActor, bpRewardMc);
        viewRibbonBp.isFromRank = true;
        bpRewardMc.visible = false;
    }

    public override void refresh() {
        base.refresh();

        // The rank model chooses the letter frame for this player.
        txtRankMc.gotoAndStop(metaResult.modelRank.getRankFrameForPlayer(metaResult.modelPlayer));
        viewRibbonBp.value = (int)metaResult.metaRibbonRank.getBpRibbon();
        viewRibbonBp.refresh();


       
        visualMc.gotoAndStop(getFrame());

    }

    /// <summary>
    /// The root frame is the player id while the reward is hidden or the rank is not S; a shown
    /// rank S adds 4, e.g. player id 2 goes from frame 2 to frame 6. showRank makes the reward
    /// visible before calling this.
    /// </summary>
    int getFrame() {
        if (bpRewardMc.visible == false) {
            return metaResult.modelPlayer.playerId;
        }

        if (metaResult.modelRank.isRankS() == false) {
            return metaResult.modelPlayer.playerId;    
        }

        return metaResult.modelPlayer.playerId + 4;
    }

    public void hideRank() {
        txtRankMc.visible = false;
        // Rewinds each pooled coin view to its first frame while the letter is hidden.
        viewRibbonBp.initForAnimFlash();
    }

    internal void showRank() {
        txtRankMc.visible = true;
        viewRibbonBp.initForAnimFlash();
        viewRibbonBp.playAnim();
        bpRewardMc.visible = true;
        visualMc.gotoAndStop(getFrame());
        
        if (metaResult.modelRank.isRankS()) {
            EffectFadeOut.addToActorWithSpecificMc(actor, this.rankSBackMc, 30);
            EffectFadeOut.addToActorWithSpecificMc(actor, this.rankSStarBackMc, 30);
        }
        // The reward clip gets the effect for every rank, while the two rank S backgrounds get it
        // only for rank S.
        EffectFadeOut.addToActorWithSpecificMc(actor, this.bpRewardMc, 30);
    }

    public MovieClip txtRankMc {
        get {
            return visual.getChildByName("txtRankMc") as MovieClip;
        }
    }

    public MovieClip bpRewardMc {
        get {
            return visual.getChildByName("bpRewardMc") as MovieClip;
        }
    }

    public DisplayObject rankSBackMc {
        get {
            return visual.getChildByName("rankSBackMc");
        }
    }

    public DisplayObject rankSStarBackMc {
        get {
            return visual.getChildByName("rankSStarBackMc");
        }
    }

    internal void showCoinFx(ViewBeatPointsBank score) {
        viewRibbonBp.createAllCoinFlyingTo(score);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_CHALLENGE_RIBBON_TO_COIN);
    }
}
