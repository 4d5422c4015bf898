/*
 * Drives the three clips that open the portal once all three levels of this map are completed.
 * refresh picks the starting state. If every level is completed and no longer new, the triangles
 * and mountain jump straight to their last frames and the background fade turns on; otherwise the
 * unlock clip is made visible. UnlockLastTriangle starts a chain: the unlock clip plays to its
 * end, then OpenWay plays the triangles and mountain while the camera follows camFollowMc. Finally
 * WayOpened hands control and the camera back to the hero.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelixEngine.utils;
using Assets.Plugins.jalvelixEngine;
using Rewired;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapParadise_Entry_PortalOpen : LogicCompleteNode
{
    LogicMapParadise_Entry      logicMapParadise_Entry;
    LogicGotoFrame              logicFrameUnlock3Triangle;
    LogicGotoFrame              logicFrameParadiseTriangles;
    LogicGotoFrame              logicFrameTriangleMountain;
    FlashAnimation              OpenSwirl;
    FlashAnimation              TriangleSwirl;
    LogicCamFollowMovieClip     logicCam;

    public LogicMapParadise_Entry_PortalOpen (LogicMapParadise_Entry i_LogicMapParadise_Entry, MovieClip anim_Unlock3Triangle, MovieClip anim_ParadiseTriangles, MovieClip i_TriangleMountain)
    {
        logicMapParadise_Entry = i_LogicMapParadise_Entry;
        logicFrameUnlock3Triangle = new LogicGotoFrame(1, anim_Unlock3Triangle);
        // The unlock and triangle clips stay hidden while on their first frame, while the mountain
        // clip stays visible.
        logicFrameUnlock3Triangle.invisibleOnFirstFrame = true;
        logicMapParadise_Entry.actor.addComponent(logicFrameUnlock3Triangle);
        logicFrameParadiseTriangles = new LogicGotoFrame(1, anim_ParadiseTriangles);
        logicFrameParadiseTriangles.invisibleOnFirstFrame = true;
        logicMapParadise_Entry.actor.addComponent(logicFrameParadiseTriangles);
        logicFrameTriangleMountain = new LogicGotoFrame(1, i_TriangleMountain);
        logicMapParadise_Entry.actor.addComponent(logicFrameTriangleMountain);
        // Disabled until OpenWay needs the camera to follow the triangle clip.
        logicCam = logicMapParadise_Entry.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;

        OpenSwirl = AnimationManager.createAnimation(ModelFlashAnimationEnum.FX_WARP_ZONE);
        OpenSwirl.x = 0;
        OpenSwirl.y = 0;
        TriangleSwirl = AnimationManager.createAnimation(ModelFlashAnimationEnum.FX_WARP_ZONE);
        // TriangleWarpZone reads logicFrameParadiseTriangles, so that field must be set before
        // this line.
        TriangleWarpZone.addChild(TriangleSwirl);
        TriangleSwirl.x = 0;
        TriangleSwirl.y = 0;
    }

    public override void destroy()
    {
        base.destroy();
        // Releases both warp animations created in the constructor.
        if (OpenSwirl != null)
            AnimationManager.destroy(OpenSwirl);
        if (TriangleSwirl != null)
            AnimationManager.destroy(TriangleSwirl);
    }

    public override void refresh()
    {
        base.refresh();

        MetaSongProgress _level1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_1);
        MetaSongProgress _level2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_2);
        MetaSongProgress _level3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_3);
        MetaSongProgress _bossLevel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.PARADISE_ENTRY_BOSS);

        // A boss completion that is still new makes the mountain disappear when it reaches its
        // last frame.
        if (_bossLevel.isNewlyCompleted())
        {
            logicFrameTriangleMountain.invisibleOnLastFrame = true;
        }     

        // All three levels must be completed and already seen. If any is still new or not
        // completed, the else branch runs so the unlock can still be played.
        if (_level1.isCompletedButNotNew() && _level2.isCompletedButNotNew() && _level3.isCompletedButNotNew())
        {
            logicFrameParadiseTriangles.frame = logicFrameParadiseTriangles.visualMc.totalFrames;
            logicFrameParadiseTriangles.quickGoto();
            logicFrameTriangleMountain.frame = logicFrameTriangleMountain.visualMc.totalFrames;
            logicFrameTriangleMountain.quickGoto();
            ToggleColorBG();
        }
        else
        {
            // Shows the unlock clip on its first frame before UnlockLastTriangle plays it.
            logicFrameUnlock3Triangle.invisibleOnFirstFrame = false;
        }
        
    }
    MovieClip TriangleWarpZone { get { return logicFrameParadiseTriangles.visualMc.getChildByName("warpZone") as MovieClip; } }
    /// <summary>
    /// Plays the unlock clip to its last frame and chains OpenWay on arrival.
    /// </summary>
    public void UnlockLastTriangle()
    {
        logicFrameUnlock3Triangle.invisibleOnFirstFrame = false;
        logicFrameUnlock3Triangle.frame = logicFrameUnlock3Triangle.visualMc.totalFrames;
        logicFrameUnlock3Triangle.callbackOnReach = new Callback(OpenWay);

    }

    void OpenWay()
    {
        logicFrameUnlock3Triangle.invisibleOnLastFrame = true;
        logicFrameParadiseTriangles.invisibleOnFirstFrame = false;
        logicFrameParadiseTriangles.frame = logicFrameParadiseTriangles.visualMc.totalFrames;
        // The background fade starts at frame 421 of the triangle clip, partway through the
        // opening.
        LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(ToggleColorBG), 421, logicFrameParadiseTriangles.visualMc);
        logicFrameParadiseTriangles.callbackOnReach = new Callback(WayOpened);
        logicFrameTriangleMountain.frame = logicFrameTriangleMountain.visualMc.totalFrames;
        logicCam.visual = camFollowMc;
        logicCam.enabled = true;
        // The map camera stays off until WayOpened, so only the follow component moves the view.
        logicMapParadise_Entry.actorMapLogic.cameraLogic.enabled = false;
        logicMapParadise_Entry.actorMapLogic.cameraLogic.follow.enabled = false;
    }

    void ToggleColorBG()
    {
        logicMapParadise_Entry.ToggleColorBG();
    }

    /// <summary>
    /// Runs when the triangle clip reaches its last frame. The camera returns to the hero, and
    /// navigation and the static camera logic are turned on again.
    /// </summary>
    void WayOpened()
    {
        logicMapParadise_Entry.actorMapLogic.cameraLogic.followHero();
        logicMapParadise_Entry.logicNavigateInMap.enabled = true;
        logicMapParadise_Entry.logicCamStatic.enabled = true;
        logicMapParadise_Entry.actorMapLogic.cameraLogic.enabled = true;
        logicMapParadise_Entry.actorMapLogic.cameraLogic.follow.enabled = true;
        logicCam.enabled = false;
    }

    public MovieClip camFollowMc { get { return logicFrameParadiseTriangles.visualMc.getChildByName("camFollowMc") as MovieClip; } }
}
