/*
 * Plays the intro clip of this map only while none of the three level checkpoints has been
 * completed or last entered; otherwise it jumps the clip to its end. refresh and
 * CheckInitialAnimation test exactly opposite conditions, so on a first visit both act. refresh
 * rewinds to frame 1 and hands the camera to camFollowMc, then CheckInitialAnimation targets the
 * last frame, blocks navigation, hides the hero and schedules frame callbacks. Complete, reached
 * at the last frame or called directly, gives the camera back to the map.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelixEngine;
using Assets.Plugins.jalvelixEngine.utils;

using Rewired;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapParadise_Entry_KillBoss : ActorComponent
{
    LogicGotoFrame              logicFrame;
    LogicMapParadise_Entry      logicMapParadise_Entry;
    LogicCamFollowMovieClip     logicCam;
    /// <summary>
    /// True from CheckInitialAnimation until allowMove, which fires near the end of the clip.
    /// </summary>
    bool                        inAnimation;
    EffectShakeConstant             effectShakeCri;

    public LogicMapParadise_Entry_KillBoss(MovieClip i_Anim, LogicMapParadise_Entry i_LogicMapParadise_Entry)
    {
        // Starts with frame 1 as the target; CheckInitialAnimation later moves the target to the
        // last frame so the intro plays.
        logicFrame = new LogicGotoFrame(1, i_Anim);
        logicMapParadise_Entry = i_LogicMapParadise_Entry;
        logicMapParadise_Entry.actor.addComponent(logicFrame);
        inAnimation = false;
        // logicFrame must already be assigned, since camFollowMc reads its clip.
        logicCam = logicMapParadise_Entry.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;
    }

    public override void refresh()
    {
        base.refresh();

        MetaSongProgress _level1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_1);
        MetaSongProgress _level2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_2);
        MetaSongProgress _level3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_3);

        // Any progress on any of the three levels counts as having seen the intro.
        if (_level1.isCompleted() || _level1.isLastEntered() || _level2.isCompleted() || _level2.isLastEntered() || _level3.isCompleted() || _level3.isLastEntered())
        {
            logicMapParadise_Entry.startMusic();
            Complete();
            
        }
        else
        {
            logicFrame.frame = 1;
            logicFrame.quickGoto();   
            logicCam.visual = camFollowMc;
            logicCam.enabled = true;
            logicMapParadise_Entry.camSpot0.visible = false;
            // Starts the music when the intro reaches frame 1660 rather than right away.
            logicMapParadise_Entry.actor.addComponent(new LogicCallbackOnFrame(new Callback(startMusic), 1660, false, logicFrame.visualMc));
            // The map camera stays off while the follow component tracks camFollowMc; Complete
            // turns it back on.
            logicMapParadise_Entry.actorMapLogic.cameraLogic.enabled = false;
            logicMapParadise_Entry.actorMapLogic.cameraLogic.follow.enabled = false;  
        }

    }

    void startMusic()
    {
        logicMapParadise_Entry.startMusic();
    }

    public void CheckInitialAnimation()
    {
        MetaSongProgress _level1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_1);
        MetaSongProgress _level2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_2);
        MetaSongProgress _level3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_3);

        if (!_level1.isCompleted() && !_level1.isLastEntered() && !_level2.isCompleted() && !_level2.isLastEntered() && !_level3.isCompleted() && !_level3.isLastEntered())
        {
            logicFrame.frame = logicFrame.visualMc.totalFrames;
            logicMapParadise_Entry.logicNavigateInMap.enabled = false;
            logicMapParadise_Entry.actorMapLogic.heroCursor.heroRenderer.Show(false);
            // allowMove fires two frames before the end, for example at frame 1998 of a 2000-frame
            // clip, so navigation returns just before Complete runs on the last frame.
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(allowMove), logicFrame.visualMc.totalFrames - 2, logicFrame.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(showPlayer), 1900, logicFrame.visualMc);
            // Six short shakes at fixed frames, followed by a constant shake held from frame 1085
            // to 1170.
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(shakeCamStepBoss), 510, logicFrame.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(shakeCamStepBoss), 580, logicFrame.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(shakeCamStepBoss), 676, logicFrame.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(shakeCamStepBoss), 768, logicFrame.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(shakeCamStepBoss), 845, logicFrame.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(shakeCamStepBoss), 930, logicFrame.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(startHugeShake), 1085, logicFrame.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(stopHugeShake), 1170, logicFrame.visualMc);
            logicFrame.callbackOnReach = new Callback(Complete);
            inAnimation = true;
        }
    }

    void showPlayer()
    {
        logicMapParadise_Entry.actorMapLogic.heroCursor.heroRenderer.Show(true);
    }

    void shakeCamStepBoss()
    {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 30, 30);
    }

    void startHugeShake()
    {
         // Kept so that stopHugeShake can remove this constant shake.
         effectShakeCri = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform,30,30);
    }

    void stopHugeShake()
    {
        // Guards the case where startHugeShake has not run.
        if(effectShakeCri != null){
            this.effectShakeCri.destroyAndRemoveFromActor();
        }
    }

    /// <summary>
    /// The map calls this after its transition ends. While the intro runs, it turns navigation off
    /// again; only allowMove clears inAnimation.
    /// </summary>
    public void CheckNavigate()
    {
        if (inAnimation)
            logicMapParadise_Entry.logicNavigateInMap.enabled = false;
    }

    void allowMove()
    {
        logicMapParadise_Entry.logicNavigateInMap.enabled = true;
        inAnimation = false;
    }

    /// <summary>
    /// Serves both a revisit and the callback on reaching the last frame. It lowers the follow
    /// limit maxY from the 2000 set in the map's start to 0 and gives the camera back to the map.
    /// </summary>
    void Complete()
    {
        logicFrame.frame = logicFrame.visualMc.totalFrames;
        logicFrame.quickGoto();
        logicCam.enabled = false;
        logicMapParadise_Entry.actorMapLogic.cameraLogic.follow.maxY = 0;
        logicMapParadise_Entry.actorMapLogic.cameraLogic.enabled = true;
        logicMapParadise_Entry.actorMapLogic.cameraLogic.follow.enabled = true;
    }

    /// <summary>
    /// Looked up inside the intro clip on each access; null if that child is missing.
    /// </summary>
    public MovieClip camFollowMc { get { return logicFrame.visualMc.getChildByName("camFollowMc") as MovieClip; } }
}
