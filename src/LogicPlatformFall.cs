/*
 * Ties a falling-platform link to a story checkpoint. If that checkpoint's song is completed or
 * was the last one entered, the link starts disabled and the clip sits at its last frame.
 * Otherwise the link is enabled and the clip is at frame 1. Leaving the platform node toward the
 * link's other node disables the link and sends the clip to its last frame.
 */
using UnityEngine;

public class LogicPlatformFall : LogicEnterNode
{
    MetaMapNode nodePlatform;
    MetaMapNode targetNode;
    LogicGotoFrame logicGotoFrame;
    LogicMap logicMap;
    public LogicPlatformFall(LogicMap i_logicMap, MovieClip pVisualMC, ModelStoryCheckpoint i_ModelSongToCheck, MetaMapLink i_LinkToDisable) : base(i_LinkToDisable.getNode1())
    {
        logicMap = i_logicMap;
        nodePlatform = i_LinkToDisable.getNode1();
        targetNode = i_LinkToDisable.getNode2();
        // The platform node's own visual is hidden; the separate pVisualMC is the clip that gets
        // animated.
        nodePlatform.visual.visible = false;
        modelSongToCheck = i_ModelSongToCheck;
        linkToDisable = i_LinkToDisable;
        logicGotoFrame = new LogicGotoFrame(1, pVisualMC);
        // The clip hides itself once it reaches its last frame.
        logicGotoFrame.invisibleOnLastFrame = true;
        logicMap.actorMapLogic.fxMap.addComponent(logicGotoFrame);
        Refresh();
    }

    void Refresh()
    {
        MetaSongProgress metaSongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(modelSongToCheck);
        if (metaSongProgress.isCompleted() || metaSongProgress.isLastEntered())
        {
            logicGotoFrame.setFrameToLast();
            // quickGoto applies the chosen frame immediately, so the map opens already in the
            // right state.
            logicGotoFrame.quickGoto();
            linkToDisable.isEnabled = false;
        }
        else
        {
            logicGotoFrame.frame = 1;
            logicGotoFrame.quickGoto();
            linkToDisable.isEnabled = true;
        }

    }

    ModelStoryCheckpoint modelSongToCheck;
    MetaMapLink linkToDisable;
    protected override void onExit()
    {
        base.onExit();
        if (!isGoingToTarget()) return;
        linkToDisable.isEnabled = false;
        logicGotoFrame.setFrameToLast();
    }

    private bool isGoingToTarget()
    {
        // Only an exit whose destination is the link's second node counts; leaving toward any
        // other node leaves the link as it is.
        if (getActorMapLogic().fxMap.logicMap.logicNavigateInMap.gotoNode != targetNode) return false;
        return true;
    }
    
}
