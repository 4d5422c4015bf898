/// <summary>
/// Breaks the pylon once the VOLCAN_ENTRY_BARRACUDA checkpoint is done. refresh shows the settled
/// result. checkNewlyComplete plays the break animation with a sound and a camera shake, after
/// which Complete opens the pylon link and returns map navigation.
/// </summary>
public class LogicMapVolcan_Entry_BrokeThePilone : LogicCompleteNode
{
    private LogicGotoFrame logicFrame_BrokeThePilone;

    private LogicMapVolcan_Entry logicMapVolcan_Entry;

    private MetaMapLink piloneLink;

    public LogicMapVolcan_Entry_BrokeThePilone(LogicMapVolcan_Entry i_LogicMapVolcan_Entry, MovieClip i_BrokeThePilone, MetaMapLink i_PiloneLink)
    {
        logicMapVolcan_Entry = i_LogicMapVolcan_Entry;
        logicFrame_BrokeThePilone = new LogicGotoFrame(1, i_BrokeThePilone);
        logicMapVolcan_Entry.actor.addComponent(logicFrame_BrokeThePilone);
        piloneLink = i_PiloneLink;
    }

    public override void refresh()
    {
        base.refresh();
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_BARRACUDA);
        if (metaLevelFromOnModel.isCompletedButNotNew())
        {
            Complete();
        }
        else
        {
            // Not done yet, or done but still new: the link is closed and the clip reset to frame
            // 1, so checkNewlyComplete can play it from the start.
            piloneLink.isEnabled = false;
            logicFrame_BrokeThePilone.frame = 1;
            logicFrame_BrokeThePilone.quickGoto();
        }
    }

    public override void checkNewlyComplete()
    {
        base.checkNewlyComplete();
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_BARRACUDA);
        if (metaLevelFromOnModel.isNewlyCompleted())
        {
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
            // Both callbacks are tied to frames of the pylon clip: the last-part break sound at
            // 242 and the shake at 295.
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_ISLAND_PRINOMEX_BREAK_LAST_PART), 242, logicFrame_BrokeThePilone.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(shakeCam), 295, logicFrame_BrokeThePilone.visualMc);
            logicFrame_BrokeThePilone.frame = logicFrame_BrokeThePilone.visualMc.totalFrames;
            logicFrame_BrokeThePilone.callbackOnReach = new Callback(Complete);
            // Navigation stays locked from here until Complete runs when the clip reaches its last
            // frame.
            logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
        }
    }

    private void shakeCam()
    {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 25f, 25f);
    }

    private void Complete()
    {
        // After the clip has played to its end, this quickGoto changes nothing visible. refresh
        // relies on it to show the broken state without playing the animation.
        logicFrame_BrokeThePilone.frame = logicFrame_BrokeThePilone.visualMc.totalFrames;
        logicFrame_BrokeThePilone.quickGoto();
        logicMapVolcan_Entry.logicNavigateInMap.enabled = true;
        piloneLink.isEnabled = true;
    }
}
