/*
 * Runs the same button pattern as the slide, on node 10. Entering shows the button, and activating
 * it plays the plant-opening animation with the camera following a clip inside it and navigation
 * locked. The link from node 10 to node 11 is disabled at construction and enabled again only when
 * the animation ends. At that point the bridge is shown, the static camera returns and the
 * follower is destroyed.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapParadise_OpenPlant : ActorComponent
{
    private LogicMapParadise logicMapParadise;

    //Data
    private GameEffect OpenPlant;

    //Logic
    private LogicGotoFrame logicFrame_OpenPlantBtn;
    private LogicEnterNodeGeneric btnBehavior;
    /// <summary>
    /// Null except while the opening animation plays.
    /// </summary>
    private LogicCamFollowMovieClip logicCam;


    public LogicMapParadise_OpenPlant(LogicMapParadise i_LogicMapParadise, MovieClip i_Anim, MovieClip openPlantBtn)
    {
        logicMapParadise = i_LogicMapParadise;
        OpenPlant = GameEffect.createFx((DisplayObjectContainer)i_Anim, ModelFlashAnimationEnum.FX_OPENPLANT_IDLE, 0, 0);

        logicFrame_OpenPlantBtn = new LogicGotoFrame(1, openPlantBtn);
        logicFrame_OpenPlantBtn.invisibleOnLastFrame = true;
        logicMapParadise.actor.addComponent(logicFrame_OpenPlantBtn);

        // Handlers for entering, activating and leaving node 10.
        btnBehavior = new LogicEnterNodeGeneric(logicMapParadise.nodeParadise.getAt(10), OpenBtn, ActivateBtn, CloseBtn);
        logicMapParadise.logicEnterNodes.addLogicEnternode(btnBehavior);

        // Stays disabled until ActivateMove, which runs from the end callback.
        logicMapParadise.metaMapGraph.getLink(logicMapParadise.nodeParadise.getAt(10), logicMapParadise.nodeParadise.getAt(11)).isEnabled = false;


        new ViewMapBtnActivate(logicMapParadise.actor, openPlantBtn);
    }

    //=============================================
    // FUNCTIO
    //=============================================
    public MetaMapNode getMyNode()
    {
        return btnBehavior.node;
    }

    public override void destroy()
    {
        base.destroy();
        if (OpenPlant != null) OpenPlant.destroy();
        destroyLogicCam();
    }

    //------------------------
    // Appear
    //------------------------
    private void OpenBtn()
    {
        // Restarts from frame 1 and targets 60; the first-frame hide flag is cleared so the clip
        // shows while it sits on frame 1.
        logicFrame_OpenPlantBtn.frame = 1;
        logicFrame_OpenPlantBtn.quickGoto();
        logicFrame_OpenPlantBtn.invisibleOnFirstFrame = false;
        logicFrame_OpenPlantBtn.visualMc.visible = true;
        logicFrame_OpenPlantBtn.frame = 60;

        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_BTN_SHOW);

    }
    private void ActivateBtn()
    {
        logicFrame_OpenPlantBtn.frame = 61;
        logicFrame_OpenPlantBtn.quickGoto();
        // Plays the press segment 61–80 while the plant animation starts.
        logicFrame_OpenPlantBtn.frame = 80;
        ActivatePlant();
    }
    private void CloseBtn()
    {
        // Returns to the hidden frame-1 state, the same steps refresh uses.
        logicFrame_OpenPlantBtn.frame = 1;
        logicFrame_OpenPlantBtn.quickGoto();
        logicFrame_OpenPlantBtn.invisibleOnFirstFrame = true;
        logicFrame_OpenPlantBtn.visualMc.visible = false;
    }


    //------------------------
    // Idle
    //------------------------

    public override void refresh()
    {
        base.refresh();
        logicFrame_OpenPlantBtn.frame = 1;
        logicFrame_OpenPlantBtn.quickGoto();
        logicFrame_OpenPlantBtn.invisibleOnFirstFrame = true;
        logicFrame_OpenPlantBtn.visualMc.visible = false;
    }
    


    void ActivatePlant()
    {
        // Unregistered first so the trigger cannot start the animation twice.
        logicMapParadise.logicEnterNodes.removeLogicEnternode(btnBehavior);

        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_SLIDE_TRIANGLE_ACTIVATE);

        OpenPlant.renderComponent.setAnim(ModelFlashAnimationEnum.FX_OPENPLANT_ACTIVATE);
        OpenPlant.renderComponent.animView.addEndCallback(new Callback(EndOpenPlant));
        // Fireworks run from frame 95 to 320, and the flower sound is registered at frame 380.
        OpenPlant.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(logicMapParadise.startFirework), 95);

        OpenPlant.renderComponent.animView.registerSound(380, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_FLOWER_APPEAR);

        OpenPlant.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(logicMapParadise.stopFirework), 320);


        // camFollowMc is read from the animation set just above.
        logicCam = new LogicCamFollowMovieClip(camFollowMc);
        logicMapParadise.actor.addComponent(logicCam);
        logicMapParadise.logicCamStatic.enabled = false;
        logicMapParadise.logicNavigateInMap.enabled = false;
        // Caps the follow camera's maxY at 200; nothing in this class resets it.
        logicMapParadise.actorMapLogic.cameraLogic.follow.maxY = 200;

}

	void playSound(ModelSound s)
	{
        JukeBox.playSound(s);
    }

    private void ActivateMove()
    {
        logicMapParadise.metaMapGraph.getLink(logicMapParadise.nodeParadise.getAt(10), logicMapParadise.nodeParadise.getAt(11)).isEnabled = true;
        logicMapParadise.logicNavigateInMap.enabled = true;
    }

    void EndOpenPlant()
    {
        // Unlocks movement, freezes the last frame and shows the bridge before handing the camera
        // back and removing the follower.
        ActivateMove();
        OpenPlant.renderComponent.animView.gotoAndStopLastFrame();

        logicMapParadise.bridge.Show();

        logicMapParadise.logicCamStatic.enabled = true;
        destroyLogicCam();
    }

    void destroyLogicCam()
    {
        if (logicCam == null) return;
        logicCam.enabled = false;
        logicCam.destroyAndRemoveFromActor();
        logicCam = null;
    }

    public void Hide()
    {
        // Hides the plant animation itself, not the button.
        OpenPlant.renderComponent.animView.anim.visible = false;
    }

    MovieClip camFollowMc { get { return OpenPlant.renderComponent.animView.anim.getChildByName("camFollowMc") as MovieClip; } }
}
