/// <summary>
/// Drives the volcano entry's opening animation as a LogicGotoFrame on a MovieClip, with a follow
/// camera kept disabled until it plays. refresh parks the clip hidden on frame 1, or jumps to its
/// end when progress shows the entry was already played. CheckInitialAnimation starts playback only
/// on a fresh entry: navigation is disabled, the hero is hidden, and a drop sound is scheduled for
/// frame 183. When the last frame is reached, AnimationFinish hides the clip, drops its camera and
/// calls friendIntro.StartAnimation. This chains the two cutscenes, and the friend cutscene takes
/// over the camera.
/// </summary>
public class LogicMapVolcan_Entry_Intro : ActorComponent
{
    private LogicGotoFrame logicFrame;
    private LogicMapVolcan_Entry logicMapVolcan_Entry;
    private LogicCamFollowMovieClip logicCam;

    public LogicMapVolcan_Entry_Intro(LogicMapVolcan_Entry i_LogicMapVolcan_Entry, MovieClip i_Anim)
    {
        logicMapVolcan_Entry = i_LogicMapVolcan_Entry;

        logicFrame = new LogicGotoFrame(1, i_Anim);
        logicMapVolcan_Entry.actor.addComponent(logicFrame);
        logicCam = logicMapVolcan_Entry.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;
    }

    override public void refresh()
    {
        base.refresh();
        MetaSongProgress metaSongLevel1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_1);
        MetaSongProgress metaSongLevel2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_2);
        MetaSongProgress metaSongLevel3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_3);
        MetaSongProgress metaSongLevel4 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_4);
        MetaSongProgress metaSongLevelBarracuda = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_BARRACUDA);

        // Matches the friend cutscene's test, so both clips end up in the same state.
        if (metaSongLevel2.isCompleted() || metaSongLevel3.isCompleted() || metaSongLevel4.isCompleted() || metaSongLevelBarracuda.isCompleted() || metaSongLevel1.isCompletedButNotNew() || metaSongLevel1.isLastEntered())
        {
            Complete();
        }
        else
        {
            logicFrame.frame = 1;
            logicFrame.quickGoto();
            logicFrame.invisibleOnFirstFrame = true;
            logicMapVolcan_Entry.actorMapLogic.heroCursor.heroRenderer.Show(false);
        }
    }

    public void CheckInitialAnimation()
    {
        MetaSongProgress metaSongLevel1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_1);
        MetaSongProgress metaSongLevel2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_2);
        MetaSongProgress metaSongLevel3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_3);
        MetaSongProgress metaSongLevel4 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_4);
        MetaSongProgress metaSongLevelBarracuda = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_BARRACUDA);

        // Level 1 is tested with isCompleted here, while refresh uses isCompletedButNotNew. A
        // newly completed level 1 therefore does not replay the intro.
        if (!metaSongLevel2.isCompleted() && !metaSongLevel3.isCompleted()
            && !metaSongLevel4.isCompleted() && !metaSongLevelBarracuda.isCompleted()
            && !metaSongLevel1.isCompleted() && !metaSongLevel1.isLastEntered())
        {
            logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
            logicMapVolcan_Entry.actorMapLogic.heroCursor.heroRenderer.Show(false);

            // Targets the last frame without quickGoto so the clip plays forward; reaching it
            // calls AnimationFinish.
            logicFrame.frame = logicFrame.visualMc.totalFrames;
            logicFrame.invisibleOnFirstFrame = false;
            logicFrame.callbackOnReach = new Callback(AnimationFinish);
            logicCam.visual = camFollowMc;
            logicCam.enabled = true;
            // The drop sound is keyed to frame 183 of the same clip the camera follows.
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_ISLAND_PRINOMEX_PLAYER_DROP), 183, logicFrame.visualMc);
        }
    }
    private void PlayBounceSound()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_BOUNCES_BIG);
    }

    public void AnimationFinish()
    {
        // Complete runs first so the clip is at its end and hidden before the friend cutscene
        // begins.
        Complete();
        logicCam.enabled = false;
        logicMapVolcan_Entry.friendIntro.StartAnimation();
        logicMapVolcan_Entry.actorMapLogic.heroCursor.heroRenderer.Show(true);
    }

    private void Complete()
    {
        logicFrame.frame = logicFrame.visualMc.totalFrames;
        logicFrame.quickGoto();
        // True here, so the intro clip disappears once finished.
        logicFrame.invisibleOnLastFrame = true;
    }

    public MovieClip camFollowMc { get { return logicFrame.visualMc.getChildByName("camFollowMc") as MovieClip; } }

}
