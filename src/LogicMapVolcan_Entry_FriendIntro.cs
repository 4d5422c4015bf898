/// <summary>
/// Plays the volcano entry's friend cutscene, a MovieClip driven by a LogicGotoFrame, with a camera
/// that follows a child clip and stays disabled until the cutscene runs. refresh reads story
/// progress: if any later entry level is completed, or level 1 is completed-but-not-new or was last
/// entered, Complete jumps to the final frame. Otherwise the clip is parked hidden on frame 1 and
/// the hero is hidden. StartAnimation is called from the intro's AnimationFinish. It schedules
/// per-frame sound, music and wave callbacks and plays to the end. AnimationFinish then hands
/// camera and navigation back, shows the hero and starts the level 1 bridge node floating.
/// </summary>
public class LogicMapVolcan_Entry_FriendIntro : ActorComponent
{
    private LogicGotoFrame logicFrame;
    private LogicMapVolcan_Entry logicMapVolcan_Entry;
    private LogicCamFollowMovieClip logicCam;

    public LogicMapVolcan_Entry_FriendIntro(LogicMapVolcan_Entry i_LogicMapVolcan_Entry, MovieClip i_Anim)
    {
        logicMapVolcan_Entry = i_LogicMapVolcan_Entry;

        // The one LogicGotoFrame for this clip; refresh, StartAnimation and Complete all retarget
        // it.
        logicFrame = new LogicGotoFrame(1, i_Anim);
        logicMapVolcan_Entry.actor.addComponent(logicFrame);
        // camFollowMc is read through logicFrame.visualMc, so logicFrame must be assigned before
        // this line.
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
        // The same progress test appears in the intro's refresh, so both cutscenes are skipped or
        // both are reset together.
        if (metaSongLevel2.isCompleted() || metaSongLevel3.isCompleted() || metaSongLevel4.isCompleted() || metaSongLevelBarracuda.isCompleted() || metaSongLevel1.isCompletedButNotNew() || metaSongLevel1.isLastEntered())
        {
            Complete();
        }
        else
        {
            logicFrame.frame = 1;
            logicFrame.quickGoto();
            // Hidden on frame 1 so nothing of the cutscene shows until StartAnimation clears this
            // flag.
            logicFrame.invisibleOnFirstFrame = true;
            logicMapVolcan_Entry.actorMapLogic.heroCursor.heroRenderer.Show(false);
        }
    }

    public void StartAnimation()
    {
        logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
        logicMapVolcan_Entry.logicCamStatic.enabled = false;
        logicCam.visual = camFollowMc;
        logicCam.enabled = true;
        // Callbacks fire on frame numbers of visualMc: music fades down at 250, the piano sound at
        // 263, waves at 270, 370 and 470, and music comes back at 600.
        actor.addComponent(new LogicCallbackOnFrame(new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_ISLAND_PRINOMEX_PLANT_PIANO), 263, false, logicFrame.visualMc));
        actor.addComponent(new LogicCallbackOnFrame(new Callback(logicMapVolcan_Entry.logicMusicAmbiance.fadeVolumeForCutscene), 250, false, logicFrame.visualMc));
        // The int passed to bumpWater is a horizontal offset from the clip's origin, so the three
        // waves land at 367, 590 and 813 along the clip.
        actor.addComponent(new LogicCallbackOnFrame(new Callback<int>(bumpWater, 367), 270, false, logicFrame.visualMc));
        actor.addComponent(new LogicCallbackOnFrame(new Callback<int>(bumpWater, 590), 370, false, logicFrame.visualMc));
        actor.addComponent(new LogicCallbackOnFrame(new Callback<int>(bumpWater, 813), 470, false, logicFrame.visualMc));
        actor.addComponent(new LogicCallbackOnFrame(new Callback(logicMapVolcan_Entry.logicMusicAmbiance.fadeVolumeBack), 600, false, logicFrame.visualMc));
        // No quickGoto here, unlike refresh and Complete, so the clip advances toward the last
        // frame rather than jumping there. callbackOnReach then calls AnimationFinish.
        logicFrame.frame = logicFrame.visualMc.totalFrames;
        logicFrame.invisibleOnFirstFrame = false;
        logicFrame.callbackOnReach = new Callback(AnimationFinish);
        // The follow camera's maxY is raised to 2000 for the cutscene and set back to -50 in
        // AnimationFinish.
        logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.maxY = 2000;
    }
    /// <summary>
    /// Scratch point shared by every bumpWater call; it is reset to the origin before each
    /// conversion.
    /// </summary>
    private Point pTemp = new Point();
    /// <summary>
    /// Converts the clip's local origin to global space and adds x. For example, with the origin at
    /// global x 100, an offset of 367 makes a lava wave at 467.
    /// </summary>
    private void bumpWater(int x)
    {
        pTemp.x = 0;
        pTemp.y = 0;
        pTemp = FlashUtils.localToGlobal(logicFrame.visualMc, pTemp);
        logicMapVolcan_Entry.fxWater.fakeWaveLavaPlant(pTemp.x + x);
    }

    public void AnimationFinish()
    {
        // Undoes each camera and navigation change StartAnimation made, then snaps the camera back
        // to the hero.
        logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.maxY = -50;
        logicCam.enabled = false;
        logicMapVolcan_Entry.logicCamStatic.enabled = true;
        logicMapVolcan_Entry.actorMapLogic.cameraLogic.gotoHeroQuick();
        logicMapVolcan_Entry.logicNavigateInMap.enabled = true;
        logicMapVolcan_Entry.actorMapLogic.heroCursor.heroRenderer.Show(true);
        // Starts the bridge node's five-second wait and drift toward level 1.
        logicMapVolcan_Entry.level1Bridge.StartFloatingNode();
        Complete();
    }

    private void Complete()
    {
        logicFrame.frame = logicFrame.visualMc.totalFrames;
        logicFrame.quickGoto();
        // Unlike the intro, the friend clip stays visible on its final frame.
        logicFrame.invisibleOnLastFrame = false;
    }

    /// <summary>
    /// The as cast yields null if the named child is not a MovieClip.
    /// </summary>
    public MovieClip camFollowMc { get { return logicFrame.visualMc.getChildByName("camFollowMc") as MovieClip; } }

}
