/*
 * Runs a one-time scripted stop when the boat reaches the minimum x boundary of its movement
 * range. Player control, rain and the boat music fade are shut off, an exclamation clip plays, the
 * boat looks up and the volcano boss animation starts. The constructor and InitBoatExclamation
 * both read the VOLCAN_ENTRY_BARRACUDA checkpoint. Once that checkpoint is completed or last
 * entered, the trigger is disarmed and InitBoatExclamation puts the boat and clip straight into
 * the post-scene state.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapVolcan_Entry_BoatExclamation : ActorComponent
{
    private LogicGotoFrame logicFrame;

    private LogicMapVolcan_Entry logicMapVolcan_Entry;

    private bool activated;

    private bool canCheckBoat;

    public LogicMapVolcan_Entry_BoatExclamation(LogicMapVolcan_Entry i_LogicMapVolcan_Entry, MovieClip i_Anim)
    {
        logicMapVolcan_Entry = i_LogicMapVolcan_Entry;
        logicFrame = new LogicGotoFrame(1, i_Anim);
        logicMapVolcan_Entry.actor.addComponent(logicFrame);
        activated = false;
        canCheckBoat = true;
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_BARRACUDA);
        // Disarmed when the boss checkpoint is completed or last entered, so the scene plays only
        // before that point.
        if (metaLevelFromOnModel.isCompleted() || metaLevelFromOnModel.isLastEntered())
        {
            canCheckBoat = false;
        }
    }

    public override void update()
    {
        base.update();
        // Checked every update; both flags flip on the first hit, so the sequence starts only
        // once.
        if (canCheckBoat && !activated && logicMapVolcan_Entry.boat.px <= logicMapVolcan_Entry.boat.boatPhysics.boundariesMin)
        {
            canCheckBoat = false;
            activated = true;
            logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
            logicMapVolcan_Entry.boat.boatControl.enabled = false;
            // Plays the exclamation clip to frame 46 first; switchBoatAnimation then carries it on
            // to the last frame.
            logicFrame.frame = 46;
            logicFrame.callbackOnReach = new Callback(switchBoatAnimation);
            logicMapVolcan_Entry.logicRain.enabled = false;
            logicMapVolcan_Entry.logicBoatMusicFade.enabled = false;
            logicMapVolcan_Entry.logicMusicAmbiance.fadeOutBoatGameplay();
            logicMapVolcan_Entry.logicCamBreath.setForNormal();
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_EXCLAMATION);
        }
    }

    public void InitBoatExclamation()
    {
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_BARRACUDA);
        if (metaLevelFromOnModel.isCompleted() || metaLevelFromOnModel.isLastEntered())
        {
            logicFrame.frame = logicFrame.visualMc.totalFrames;
            logicFrame.quickGoto();
            logicMapVolcan_Entry.BoatOnBossNode();
            // Puts the boat exactly on boundariesMin, where update would fire, but canCheckBoat is
            // already false in this case.
            logicMapVolcan_Entry.boat.px = logicMapVolcan_Entry.boat.boatPhysics.boundariesMin;
            logicMapVolcan_Entry.boat.boatRenderer.animView.setAnim(ModelFlashAnimationEnum.FX_BOAT_LOOKUP);
            logicMapVolcan_Entry.boat.boatRenderer.animView.gotoAndStop(1);
        }
    }

    private void switchBoatAnimation()
    {
        logicMapVolcan_Entry.boat.boatRenderer.animView.setAnim(ModelFlashAnimationEnum.FX_BOAT_LOOKUP);
        logicMapVolcan_Entry.boat.boatRenderer.animView.addEndCallback(new Callback(EndLookUp));
        logicFrame.frame = logicFrame.visualMc.totalFrames;
        logicFrame.callbackOnReach = new Callback(AfterExclamation);
        logicMapVolcan_Entry.topVolcanBoss.startEarthQuakeSound();
    }

    private void EndLookUp()
    {
        logicMapVolcan_Entry.boat.boatRenderer.animView.gotoAndStopLastFrame();
    }

    private void AfterExclamation()
    {
        logicMapVolcan_Entry.topVolcanBoss.StartAnimation();
    }
}
