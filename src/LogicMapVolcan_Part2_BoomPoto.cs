/*
 * Drives the anim_BoomPoto clip from the VOLCAN_PART2_1 checkpoint. refresh snaps the clip to its
 * first or last frame. checkNewlyComplete, reached through the map's complete-node list, targets
 * the last frame and ties StartPlatform01, which enables platformPath_01, to reaching it.
 */
using Assets.Plugins.jalvelix;

public class LogicMapVolcan_Part2_BoomPoto : LogicCompleteNode {

    LogicMapVolcan_Part2_old logicMapVolcan_Part2;

    LogicGotoFrame logicFrame_BoomPoto;

    public LogicMapVolcan_Part2_BoomPoto(LogicMapVolcan_Part2_old i_LogicMapVolcan_Part2, MovieClip i_BoomPoto  ) : base()
    {
        this.logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;
        // Starts at frame 1. The component is added to the map actor rather than held here alone.
        logicFrame_BoomPoto = new LogicGotoFrame(1,i_BoomPoto);
        logicMapVolcan_Part2.actor.addComponent(logicFrame_BoomPoto);
    }

    public override void refresh()
    {
        base.refresh();

        MetaSongProgress metaLevel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_1);
        if (metaLevel.isCompletedButNotNew())
        {
            // A completion that is no longer new jumps straight to the end state.
            logicFrame_BoomPoto.frame = logicFrame_BoomPoto.visualMc.totalFrames;
            logicFrame_BoomPoto.quickGoto();
            
        }
        else
        {
            logicFrame_BoomPoto.frame = 1;
            logicFrame_BoomPoto.quickGoto();
        }
    }

    public override void checkNewlyComplete()
    {
        base.checkNewlyComplete();
        MetaSongProgress metaLevel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_1);
        if (metaLevel.isNewlyCompleted())
        {
            // Unlike refresh, there is no quickGoto here; enabling the platform is tied to
            // reaching the last frame.
            logicFrame_BoomPoto.frame = logicFrame_BoomPoto.visualMc.totalFrames;
            this.logicFrame_BoomPoto.callbackOnReach = new Callback(StartPlatform01);
        }
    }

    void StartPlatform01()
    {
        logicMapVolcan_Part2.platformPath_01.enabled = true;
    }
}
