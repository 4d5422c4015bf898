/*
 * Animates an existing clip to its last frame when CAVERN_4 is newly completed, through a
 * LogicGotoFrame component on the fx map actor. refresh jumps straight to the last frame for an
 * earlier completion and applies the same end state as Completed. Frame callbacks on the clip
 * reveal the spring and brighten the light. When the clip reaches its target, Completed unlocks
 * the link and the way up.
 */
using UnityEngine;

public class LogicCavernTriangleUnlockWay : LogicCompleteNode
{
    LogicGotoFrame logicGotoFrame;
    LogicMapCavern logicMapCavern;
    MetaMapLink linkToActivate;
    MetaMapNode springWithNode;
    LogicCamFollowMovieClip logicCam;

    public LogicCavernTriangleUnlockWay(MovieClip anim, LogicMapCavern i_LogicMapCavern, MetaMapLink i_Link)
    {
        // The target starts at frame 1, and the component is added to the fx map actor so it is
        // updated each frame.
        this.logicGotoFrame = new LogicGotoFrame(1, anim);
        i_LogicMapCavern.actorMapLogic.fxMap.addComponent(this.logicGotoFrame);
        this.logicMapCavern = i_LogicMapCavern;
        this.linkToActivate = i_Link;
        this.linkToActivate.isEnabled = false;
        springWithNode = i_Link.getNode1();
        springWithNode.visual.visible = false;

        // camFollowMc is read from the fixed visualMc, so this lookup stays valid, and the
        // cutscene reassigns the same child.
        logicCam = logicMapCavern.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;

    }
    public override void refresh()
    {
        base.refresh();
        MetaSongProgress cavern4progress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.CAVERN_4);
        if (cavern4progress.isCompletedButNotNew())
        {
            // quickGoto jumps straight to the last frame instead of playing through it.
            this.logicGotoFrame.frame = this.logicGotoFrame.visualMc.totalFrames;
            this.logicGotoFrame.quickGoto();
            linkToActivate.isEnabled = true;
            springWithNode.visual.visible = true;
            logicMapCavern.LogicMapCavernFirstTrianglePlatformFall.EnableWayUp();
        }
        else
        {
            this.logicGotoFrame.frame = 1;
        }
    }

    public override void checkNewlyComplete()
    {
        base.checkNewlyComplete();
        MetaSongProgress cavern4progress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.CAVERN_4);
        if (cavern4progress.isNewlyCompleted())
        {
            // Raising the target to totalFrames makes LogicGotoFrame play forward. callbackOnReach
            // then fires Completed at the end.
            this.logicGotoFrame.frame = this.logicGotoFrame.visualMc.totalFrames;
            // At frame 320 the spring is revealed; at frame 383 (registered below) the light eases
            // to scale 1.25.
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapCavern.actor, new Callback(ShowSpring), 320,this.logicGotoFrame.visualMc);
            this.logicGotoFrame.callbackOnReach = new Callback(Completed);
            logicMapCavern.logicNavigateInMap.enabled = false;

            logicCam.visual = camFollowMc;
            logicCam.enabled = true;
            logicMapCavern.logicCamBreath.stopBreath();
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapCavern.actor, new Callback(scaleUpLight), 383, this.logicGotoFrame.visualMc);

        }
    }

    void scaleUpLight()
    {
        logicMapCavern.logicMapCavernLight.setScaleWithEase(1.25f);
    }

    void ShowSpring()
    {
        springWithNode.visual.visible = true;
    }

    void Completed()
    {
        this.logicMapCavern.logicNavigateInMap.enabled = true;
        linkToActivate.isEnabled = true;
        springWithNode.visual.visible = true;
        logicMapCavern.LogicMapCavernFirstTrianglePlatformFall.EnableWayUp();

        logicCam.enabled = false;
        logicMapCavern.logicCamBreath.startBreath();

    }

    public MovieClip camFollowMc
    {
        get
        { return (MovieClip)this.logicGotoFrame.visualMc.getChildByName("camFollowMc"); }
    }
}
