/// <summary>
/// Runs the boat switch sequence tied to part 4 level 1. When built, it adds two frame drivers and
/// a disabled camera follower to the map actor. If level 1 was completed on an earlier visit, it
/// snaps both animations to their end and opens gate 0 instantly. When checkNewlyComplete finds
/// level 1 newly completed, it locks control and the map camera and plays the wall break while the
/// follower tracks a clip inside it. The sequence then chains AfterBreakWall, AfterFriendSwitch and
/// AfterFadeIn through reach and gate callbacks. The boat component exists only while the switch
/// animation plays.
/// </summary>
public class LogicMapIndustry_Part4_BoatSwitch : LogicCompleteNode {
    //======================================================================
    //REFERENCES
    //======================================================================
    private LogicMapIndustry_Part4 logicMap;

    //======================================================================
    //VARIABLES
    //======================================================================
    LogicGotoFrame logicFrame_BoatSwitch;
    LogicGotoFrame logicFrame_BreakWall;
    LogicCamFollowMovieClip logicCam;
    BoatPushedWaterWithMovieClip logicBoat;

    //======================================================================
    //CONSTRUCTOR
    //======================================================================
    public LogicMapIndustry_Part4_BoatSwitch(LogicMapIndustry_Part4 i_LogicMapIndustry_Part4, MovieClip i_Anim_Boat_Switch, MovieClip i_Anim_Friend_BreakWall) {
        logicMap = i_LogicMapIndustry_Part4;
        logicMap.actor.addComponent(this);

        logicFrame_BoatSwitch = new LogicGotoFrame(1, i_Anim_Boat_Switch);
        logicMap.actor.addComponent(logicFrame_BoatSwitch);

        logicFrame_BreakWall = new LogicGotoFrame(1, i_Anim_Friend_BreakWall);
        logicMap.actor.addComponent(logicFrame_BreakWall);

        logicCam = new LogicCamFollowMovieClip(camFollowMc1);
        logicMap.actor.addComponent(logicCam);
        // The follower starts disabled and is enabled only for the newly completed cutscene.
        logicCam.enabled = false;

        MetaSongProgress lvl = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_1);
        // A completion from an earlier visit gets the final state immediately. A new completion is
        // handled by checkNewlyComplete instead.
        if (lvl.isCompletedButNotNew()) {
            logicFrame_BoatSwitch.frame = logicFrame_BoatSwitch.visualMc.totalFrames;
            logicFrame_BoatSwitch.quickGoto();

            logicFrame_BreakWall.frame = logicFrame_BreakWall.visualMc.totalFrames;
            logicFrame_BreakWall.quickGoto();

            // Gate 0 opens instantly here. On the animated path the same gate is opened through
            // trailToFinalBoss.OpenGate(0, ...).
            logicMap.gateManager.InstantOpen(0);

        }
    
    }

    public override void checkNewlyComplete() {
        base.checkNewlyComplete();        
        MetaSongProgress lvl = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_1);

        if (lvl.isNewlyCompleted()) {
            // The break-wall driver gets its last frame as the target, and AfterBreakWall is set
            // as the callback for reaching it.
            logicFrame_BreakWall.frame = logicFrame_BreakWall.visualMc.totalFrames;
            logicFrame_BreakWall.callbackOnReach = new Callback(AfterBreakWall);
            // Player control, map navigation and the map camera are all switched off, leaving
            // logicCam to move the view along camFollowMc1.
            logicMap.actorMapLogic.controlFromMap.enabled = false;
            logicMap.logicNavigateInMap.enabled = false;
            logicCam.enabled = true;
            logicCam.visual = camFollowMc1;

            logicMap.enableCam(false);
            logicMap.logicMusic.fadeVolumeForCutscene();

            // The break sound is tied to frame 208 of the break-wall clip.
            LogicCallbackOnFrame.addSoundCallback(logicFrame_BreakWall.actor, ModelSoundEnum.SFX_HEX_GENERIC_TRIANGLE_BREAK_SOMETHING, 208, logicFrame_BreakWall.visualMc);
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
        }
    }

    void AfterBreakWall() {
        // The switch animation gets its target only once the wall break has been reached, so the
        // two play one after the other.
        logicFrame_BoatSwitch.frame = logicFrame_BoatSwitch.visualMc.totalFrames;
        // On the switch clip, frame 110 bumps the water, 111 plays the flip sound, 135 plays two
        // hit sounds together, and 180 plays the ears sound.
        LogicCallbackOnFrame.addCallbackOnFrame(logicFrame_BoatSwitch.actor, new Callback(bumpWater), 110, logicFrame_BoatSwitch.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicFrame_BoatSwitch.actor, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_OUT, 111, logicFrame_BoatSwitch.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicFrame_BoatSwitch.actor, ModelSoundEnum.SFX_HEX_TOWER_HIT_SWITCH, 135, logicFrame_BoatSwitch.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicFrame_BoatSwitch.actor, ModelSoundEnum.SFX_INDUSTRY_HIT_SWITCH_HARD, 135, logicFrame_BoatSwitch.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicFrame_BoatSwitch.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_EARS, 180, logicFrame_BoatSwitch.visualMc);

        logicFrame_BoatSwitch.callbackOnReach = new Callback(AfterFriendSwitch);
        // The boat component tracks boatMc and makes waves on boatWater during the switch
        // animation. The camera moves to the switch clip's own follow point.
        logicBoat = new BoatPushedWaterWithMovieClip(boatMc, logicMap.boatWater);
        logicMap.actor.addComponent(logicBoat);
        logicCam.visual = camFollowMc2;
    }

    void bumpWater() {
        // The wave x is the boat's x plus its parent's x plus 60, so only one level of parent
        // offset is counted. The wave strength is 0.5.
        logicMap.boatWater.fakeWaveSmallUp(boatMc.x + boatMc.parent.x + 60, 0.5f);
    }

    void AfterFriendSwitch() {
        // The boat component is removed before gate 0 opens. AfterFadeIn disables the follower
        // once the gate reports back.
        logicBoat.destroyAndRemoveFromActor();
        logicMap.trailToFinalBoss.OpenGate(0, AfterFadeIn);
    }

    void AfterFadeIn() {
        logicCam.enabled = false;
    }

    /// <summary>
    /// Both follow points share the name camFollowMc but are looked up in different clips.
    /// </summary>
    MovieClip camFollowMc1 { get { return (MovieClip)logicFrame_BreakWall.visualMc.getChildByName("camFollowMc"); } }
    MovieClip camFollowMc2 { get { return (MovieClip)logicFrame_BoatSwitch.visualMc.getChildByName("camFollowMc"); } }
    public MovieClip boatMc { get { return (MovieClip)logicFrame_BoatSwitch.visualMc.getChildByName("boatMc"); } }


}
