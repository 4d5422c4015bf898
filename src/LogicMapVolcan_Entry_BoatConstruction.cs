/*
 * Runs the boat-building scene of the volcano map from three story checkpoints, VOLCAN_ENTRY_2 to
 * VOLCAN_ENTRY_4, each tied to one part clip. refresh shows the saved state without animation.
 * checkNewlyComplete plays each newly finished part to its end, where CheckAllBoatParts either
 * plays the assembly or gives navigation back. Once the boat is built, the link opens and a node
 * button leads to ActivateBoat, whose frame callbacks hide the player, start the boat music and
 * call StartBoat on the entry. SetLevel1 to SetLevel3 must run before refresh or
 * checkNewlyComplete, which read the clips they create.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapVolcan_Entry_BoatConstruction : LogicCompleteNode
{
    private LogicMapVolcan_Entry logicMapVolcan_Entry;

    private LogicGotoFrame logicFrameLevel1;

    private LogicGotoFrame logicFrameLevel2;

    private LogicGotoFrame logicFrameLevel3;

    /// <summary>
    /// Assembly and departure clip: CheckAllBoatParts plays frames 1 to 73, and ActivateBoat plays
    /// from frame 74 to the last frame. refresh parks it at frame 74 once every part is done.
    /// </summary>
    private LogicGotoFrame logicBoatAssemble;

    /// <summary>
    /// Button clip: OpenBtn plays frames 1 to 60, ActivateBtn plays 61 to 80, and CloseBtn resets
    /// it to frame 1 and hides it.
    /// </summary>
    private LogicGotoFrame logicActivateBoatBtn;

    private LogicEnterNodeGeneric btnBehavior;

    private GameEffect idleBoatContainer;

    private LogicBoatSwitchPlayAround friendPlay;

    /// <summary>
    /// Map link that stays closed until all three checkpoints are complete; refresh or ShowIdleBoat
    /// opens it.
    /// </summary>
    private MetaMapLink linkToActivate;

    /// <summary>
    /// Active only between ActivateBoat and startSong; the entry's static camera is switched off
    /// for that span.
    /// </summary>
    private LogicCamFollowMovieClip logicCam;

    public LogicMapVolcan_Entry_BoatConstruction(LogicMapVolcan_Entry i_LogicMapVolcan_Entry, MovieClip i_IdleBoatContainer, MovieClip i_BoatConstructAnimation, MovieClip i_ActivateBoatBtn, MetaMapLink i_LinkToActivate)
    {
        logicMapVolcan_Entry = i_LogicMapVolcan_Entry;
        idleBoatContainer = GameEffect.createFx(i_IdleBoatContainer, ModelFlashAnimationEnum.FX_BOAT_PLAY_CAR, 0f, 0f);
        friendPlay = new LogicBoatSwitchPlayAround();
        idleBoatContainer.addComponent(friendPlay);
        logicBoatAssemble = new LogicGotoFrame(1, i_BoatConstructAnimation);
        logicMapVolcan_Entry.actor.addComponent(logicBoatAssemble);
        logicActivateBoatBtn = new LogicGotoFrame(1, i_ActivateBoatBtn);
        logicActivateBoatBtn.invisibleOnLastFrame = true;
        logicMapVolcan_Entry.actor.addComponent(logicActivateBoatBtn);
        // The three callbacks are the open, activate and close handlers for node_ConstructBoat.
        // ActivateBoat removes this behavior again once the launch starts.
        btnBehavior = new LogicEnterNodeGeneric(logicMapVolcan_Entry.node_ConstructBoat, OpenBtn, ActivateBtn, CloseBtn);
        logicMapVolcan_Entry.logicEnterNodes.addLogicEnternode(btnBehavior);
        linkToActivate = i_LinkToActivate;
        // Closed here so the link only opens after refresh or ShowIdleBoat finds all three parts
        // complete.
        linkToActivate.isEnabled = false;
        logicCam = logicMapVolcan_Entry.actor.addComponent(new LogicCamFollowMovieClip(logicMapVolcan_Entry.camFollowMc)) as LogicCamFollowMovieClip;
        // Added disabled; ActivateBoat turns it on and startSong turns it off again.
        logicCam.enabled = false;
        new ViewMapBtnActivate(logicMapVolcan_Entry.actor, i_ActivateBoatBtn);
    }

    /// <summary>
    /// Creates the clip controller for the VOLCAN_ENTRY_2 part; SetLevel2 and SetLevel3 do the same
    /// for VOLCAN_ENTRY_3 and VOLCAN_ENTRY_4. If these are not called, refresh and
    /// checkNewlyComplete dereference a null field.
    /// </summary>
    public void SetLevel1(MovieClip anim)
    {
        logicFrameLevel1 = new LogicGotoFrame(1, anim);
        logicMapVolcan_Entry.actor.addComponent(logicFrameLevel1);
    }

    public void SetLevel2(MovieClip anim)
    {
        logicFrameLevel2 = new LogicGotoFrame(1, anim);
        logicMapVolcan_Entry.actor.addComponent(logicFrameLevel2);
    }

    public void SetLevel3(MovieClip anim)
    {
        logicFrameLevel3 = new LogicGotoFrame(1, anim);
        logicMapVolcan_Entry.actor.addComponent(logicFrameLevel3);
    }

    /// <summary>
    /// Also destroys the idle boat effect made in the constructor, which is not among the
    /// components added to the entry's actor.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        if (idleBoatContainer != null)
        {
            idleBoatContainer.destroy();
        }
    }

    public override void refresh()
    {
        base.refresh();
        // isCompletedButNotNew picks the settled state. A part whose completion was already shown
        // snaps to its last frame. An incomplete or newly completed part stays at frame 1, so
        // checkNewlyComplete can play it.
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_2);
        if (metaLevelFromOnModel.isCompletedButNotNew())
        {
            logicFrameLevel1.frame = logicFrameLevel1.visualMc.totalFrames;
        }
        else
        {
            logicFrameLevel1.frame = 1;
        }
        logicFrameLevel1.quickGoto();
        MetaSongProgress metaLevelFromOnModel2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_3);
        if (metaLevelFromOnModel2.isCompletedButNotNew())
        {
            logicFrameLevel2.frame = logicFrameLevel2.visualMc.totalFrames;
        }
        else
        {
            logicFrameLevel2.frame = 1;
        }
        logicFrameLevel2.quickGoto();
        MetaSongProgress metaLevelFromOnModel3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_4);
        if (metaLevelFromOnModel3.isCompletedButNotNew())
        {
            logicFrameLevel3.frame = logicFrameLevel3.visualMc.totalFrames;
        }
        else
        {
            logicFrameLevel3.frame = 1;
        }
        logicFrameLevel3.quickGoto();
        // Only when every part is settled: the assembly clip is parked hidden at frame 74, the
        // link opens, and the part clips are flagged to vanish on the last frame they already
        // show.
        if (metaLevelFromOnModel.isCompletedButNotNew() && metaLevelFromOnModel2.isCompletedButNotNew() && metaLevelFromOnModel3.isCompletedButNotNew())
        {
            logicBoatAssemble.frame = 74;
            logicBoatAssemble.quickGoto();
            logicBoatAssemble.visualMc.visible = false;
            logicBoatAssemble.invisibleOnLastFrame = true;
            idleBoatContainer.renderComponent.animView.visual.visible = false;
            logicActivateBoatBtn.frame = 1;
            logicActivateBoatBtn.quickGoto();
            logicActivateBoatBtn.visualMc.visible = false;
            logicActivateBoatBtn.invisibleOnFirstFrame = true;
            linkToActivate.isEnabled = true;
            logicFrameLevel1.invisibleOnLastFrame = true;
            logicFrameLevel2.invisibleOnLastFrame = true;
            logicFrameLevel3.invisibleOnLastFrame = true;
        }
        else
        {
            // Otherwise the assembly clip waits hidden at frame 1 and the link stays closed. In
            // both branches the idle boat and the button are hidden.
            logicBoatAssemble.frame = 1;
            logicBoatAssemble.quickGoto();
            logicBoatAssemble.visualMc.visible = false;
            logicBoatAssemble.invisibleOnFirstFrame = true;
            idleBoatContainer.renderComponent.animView.visual.visible = false;
            logicActivateBoatBtn.frame = 1;
            logicActivateBoatBtn.quickGoto();
            logicActivateBoatBtn.visualMc.visible = false;
            logicActivateBoatBtn.invisibleOnFirstFrame = true;
            linkToActivate.isEnabled = false;
        }
    }

    /// <summary>
    /// Each newly completed part gets its last frame as the target without quickGoto, so the clip
    /// plays on from where refresh left it, and reaching the end calls CheckAllBoatParts. A sound
    /// at frame 60 and a camera shake at frame 108 are tied to that clip. Map navigation stays
    /// locked until CheckAllBoatParts or ShowIdleBoat unlocks it.
    /// </summary>
    public override void checkNewlyComplete()
    {
        base.checkNewlyComplete();
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_2);
        if (metaLevelFromOnModel.isNewlyCompleted())
        {
            logicFrameLevel1.frame = logicFrameLevel1.visualMc.totalFrames;
            // When more than one part completes in the same check, each clip calls
            // CheckAllBoatParts at its own end, so the check runs once per clip.
            logicFrameLevel1.callbackOnReach = new Callback(CheckAllBoatParts);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Entry.actor, new Callback(playSoundBreak), 60, logicFrameLevel1.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Entry.actor, new Callback(shakeCam), 108, logicFrameLevel1.visualMc);
            logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
        }
        MetaSongProgress metaLevelFromOnModel2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_3);
        if (metaLevelFromOnModel2.isNewlyCompleted())
        {
            logicFrameLevel2.frame = logicFrameLevel2.visualMc.totalFrames;
            logicFrameLevel2.callbackOnReach = new Callback(CheckAllBoatParts);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Entry.actor, new Callback(playSoundBreak), 60, logicFrameLevel2.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Entry.actor, new Callback(shakeCam), 108, logicFrameLevel2.visualMc);
            logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
        }
        MetaSongProgress metaLevelFromOnModel3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_4);
        if (metaLevelFromOnModel3.isNewlyCompleted())
        {
            logicFrameLevel3.frame = logicFrameLevel3.visualMc.totalFrames;
            logicFrameLevel3.callbackOnReach = new Callback(CheckAllBoatParts);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Entry.actor, new Callback(playSoundBreak), 60, logicFrameLevel3.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Entry.actor, new Callback(shakeCam), 108, logicFrameLevel3.visualMc);
            logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
        }
    }

    private void shakeCam()
    {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 25f, 25f);
    }

    private void playSoundBreak()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_ISLAND_PRINOMEX_BREAK);
    }

    /// <summary>
    /// Snaps the button clip to frame 1 and makes it visible. It clears invisibleOnFirstFrame so
    /// the clip is not hidden again at once, then leaves frame 60 as the target to play toward.
    /// </summary>
    private void OpenBtn()
    {
        logicActivateBoatBtn.frame = 1;
        logicActivateBoatBtn.quickGoto();
        logicActivateBoatBtn.invisibleOnFirstFrame = false;
        logicActivateBoatBtn.visualMc.visible = true;
        logicActivateBoatBtn.frame = 60;
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_BTN_SHOW);
    }

    /// <summary>
    /// Jumps to frame 61 and targets frame 80, then starts the launch at once rather than waiting
    /// for the clip to arrive.
    /// </summary>
    private void ActivateBtn()
    {
        logicActivateBoatBtn.frame = 61;
        logicActivateBoatBtn.quickGoto();
        logicActivateBoatBtn.frame = 80;
        ActivateBoat();
    }

    /// <summary>
    /// Undoes OpenBtn: the clip returns to frame 1, is hidden, and is flagged to stay invisible on
    /// its first frame.
    /// </summary>
    private void CloseBtn()
    {
        logicActivateBoatBtn.frame = 1;
        logicActivateBoatBtn.quickGoto();
        logicActivateBoatBtn.invisibleOnFirstFrame = true;
        logicActivateBoatBtn.visualMc.visible = false;
    }

    /// <summary>
    /// Public, so the boat can also be launched without the button. The assembly clip snaps to
    /// frame 74 and then plays to its last frame. Callbacks on that clip at frames 80, 313 and 640
    /// fire, in that order, the transform sound, hidePlayer and startSong.
    /// </summary>
    public void ActivateBoat()
    {
        // Removed first, so the node button's handlers are no longer registered during the launch.
        logicMapVolcan_Entry.logicEnterNodes.removeLogicEnternode(btnBehavior);
        logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
        logicBoatAssemble.frame = 74;
        logicBoatAssemble.quickGoto();
        logicBoatAssemble.frame = logicBoatAssemble.visualMc.totalFrames;
        JukeBox.playSound(ModelSoundEnum.ID_SFX_BOAT_INTRO);
        // These callbacks go on this component's own actor, unlike the ones in checkNewlyComplete,
        // which go on the entry's actor.
        LogicCallbackOnFrame logicCallbackOnFrame = actor.addComponent(new LogicCallbackOnFrame(new Callback(hidePlayer), 313, false, logicBoatAssemble.visualMc)) as LogicCallbackOnFrame;
        LogicCallbackOnFrame logicCallbackOnFrame2 = actor.addComponent(new LogicCallbackOnFrame(new Callback(startSong), 640, false, logicBoatAssemble.visualMc)) as LogicCallbackOnFrame;
        actor.addComponent(new LogicCallbackOnFrame(new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_ISLAND_BOAT_TRANSFORM), 80, false, logicBoatAssemble.visualMc));
        logicCam.enabled = true;
        logicMapVolcan_Entry.logicCamStatic.enabled = false;
        // Fades the ambient music to 0 before startSong begins the boat gameplay music.
        logicMapVolcan_Entry.logicMusicAmbiance.logicMusicAmbience.fadeTo(0f, 120);
        logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
    }

    /// <summary>
    /// Runs at frame 640 of the assembly clip: the boat music begins and the follow camera is
    /// released before StartBoatTrip hands over to the entry.
    /// </summary>
    private void startSong()
    {
        logicMapVolcan_Entry.logicMusicAmbiance.startBoatGameplayMusic();
        logicCam.enabled = false;
        StartBoatTrip();
    }

    /// <summary>
    /// Runs at frame 313 of the assembly clip and hides both the idle boat visual and the hero
    /// cursor.
    /// </summary>
    private void hidePlayer()
    {
        idleBoatContainer.renderComponent.animView.visual.visible = false;
        logicMapVolcan_Entry.actorMapLogic.heroCursor.heroRenderer.Show(false);
    }

    private void StartBoatTrip()
    {
        // The target is still the last frame set by ActivateBoat, so quickGoto snaps there before
        // the clip is hidden, even if the clip has not reached that frame.
        logicBoatAssemble.quickGoto();
        logicBoatAssemble.visualMc.visible = false;
        logicMapVolcan_Entry.StartBoat();
    }

    /// <summary>
    /// Called when a part clip reaches its last frame. It tests isCompleted rather than
    /// isCompletedButNotNew, so the parts just played can count. With all three done, the assembly
    /// restarts at frame 1 and plays to 73, with a sound at 66, and ShowIdleBoat runs on arrival.
    /// With any part missing, it only returns the navigation that checkNewlyComplete took away.
    /// </summary>
    private void CheckAllBoatParts()
    {
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_2);
        MetaSongProgress metaLevelFromOnModel2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_3);
        MetaSongProgress metaLevelFromOnModel3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_4);
        if (metaLevelFromOnModel.isCompleted() && metaLevelFromOnModel2.isCompleted() && metaLevelFromOnModel3.isCompleted())
        {
            logicBoatAssemble.frame = 1;
            logicBoatAssemble.quickGoto();
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Entry.actor, new Callback(playSoundCreateNode), 66, logicBoatAssemble.visualMc);
            logicBoatAssemble.frame = 73;
            logicBoatAssemble.visualMc.visible = true;
            logicBoatAssemble.callbackOnReach = new Callback(ShowIdleBoat);
            // Sets the same vanish flags that refresh sets for a finished boat.
            logicFrameLevel1.invisibleOnLastFrame = true;
            logicFrameLevel2.invisibleOnLastFrame = true;
            logicFrameLevel3.invisibleOnLastFrame = true;
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_ISLAND_PRINOMEX_PATH_CONSTRUCTION);
        }
        else
        {
            logicMapVolcan_Entry.logicNavigateInMap.enabled = true;
        }
    }

    private void playSoundCreateNode()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_CREATE_NODE, 0.4f);
    }

    /// <summary>
    /// Uses the same test as CheckAllBoatParts. It looks only at checkpoint progress, not at
    /// whether the assembly clip has played.
    /// </summary>
    public bool isBoatBuilt()
    {
        if (!MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_2).isCompleted())
        {
            return false;
        }
        if (!MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_3).isCompleted())
        {
            return false;
        }
        if (!MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_4).isCompleted())
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Runs when the assembly clip reaches frame 73: it opens the link and returns navigation, and
    /// it leaves the idle boat visual untouched.
    /// </summary>
    private void ShowIdleBoat()
    {
        linkToActivate.isEnabled = true;
        logicMapVolcan_Entry.logicNavigateInMap.enabled = true;
    }
}
