
/// <summary>
/// Drives the crown button at the map's last node. An enter-node listener plays the button's appear
/// animation when the node is reached, and jumps it to its end on trigger or exit. A trigger also
/// starts either the boss wobble, when the debug flag is set, or the crown sequence together with
/// stopping the star dust sound. The button's LogicGotoFrame is hidden on its first and last
/// frames, and the same clip is handed to the tutorial and activate views.
/// </summary>
public class LogicMapIndustry_Part5_ButtonView
{
    LogicEnterNodeGeneric logicEnterNode;
    LogicMapIndustry_Part5 logicMap;
    LogicGotoFrame logicGoto;
    public LogicMapIndustry_Part5_ButtonView(LogicMapIndustry_Part5 logicMapIndustry_Part5)
    {
        this.logicMap = logicMapIndustry_Part5;
        // The listener is bound to the last node of logicMap.node. Only the reach, trigger and
        // exit handlers are supplied; the other four slots are null.
        this.logicEnterNode = new LogicEnterNodeGeneric(this.logicMap.node.getLast(), this.onReach, this.onTrigger, this.onExit, null, null, null, null);
        this.logicMap.logicEnterNodes.addLogicEnternode(this.logicEnterNode);

        this.logicGoto = new LogicGotoFrame(1, this.logicMap.crownBtn);
        this.logicGoto.invisibleOnFirstFrame = true;
        this.logicGoto.invisibleOnLastFrame = true;
        this.logicMap.actor.addComponent(logicGoto);
        new ViewButtonTuto(this.logicMap.actor, this.activateBossButtonMc);
        new ViewMapBtnActivate(this.logicMap.actor, this.logicGoto.visualMc);
    }

    private void onExit()
    {
        // The quickGoto snaps the clip to frame 60 at once. setFrameToLast then retargets the
        // player, so the clip runs from 60 to its final frame instead of replaying the appear
        // part. onTrigger repeats these same three steps.
        this.logicGoto.frame = 60;
        this.logicGoto.quickGoto();
        this.logicGoto.setFrameToLast();
    }

    private void onTrigger()
    {
        this.logicGoto.frame = 60;
        this.logicGoto.quickGoto();
        this.logicGoto.setFrameToLast();

        if (LogicMapIndustry_Part5.DEBUG_PlayFinal)
        {
            this.logicMap.logicWobble.animStart(null);
        }else
        {
            this.logicMap.logicCrown.startAnim();
            this.logicMap.StopStarDustSound();
        }
    }

    private void onReach()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_BTN_SHOW);
        // The clip snaps to frame 1, where it is invisible, and then targets frame 30. The button
        // therefore animates through frames 1 to 30 from the start.
        this.logicGoto.frame = 1;
        this.logicGoto.quickGoto();
        this.logicGoto.frame = 30;
    }

    public MovieClip activateBossButtonMc
    {
        get
        {
            return (MovieClip)this.logicGoto.visualMc.getChildByName("buttonMc");
        }
    }
}
