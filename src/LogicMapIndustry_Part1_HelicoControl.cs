/*
 * Runs the helicopter button on nodePart4 node 6 and the start of the helicopter ride. Node-enter
 * callbacks open, activate or close the button by moving a goto-frame component between frames.
 * Activation locks map navigation and asks helicoState to grab the hero. When the grab animation
 * ends, ShowHelico schedules StartMoving after a wait of 60. StartMoving switches the camera to
 * follow an empty effect placed at the main camera's position and turns off the static camera.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapIndustry_Part1_HelicoControl : ActorComponent
{
    LogicMapIndustry_Part1 logicMapIndustry_Part1;

    LogicGotoFrame logicFrame_HelicoBtn;
    LogicEnterNodeGeneric btnBehavior;
    bool moving;
    GameEffect camFollowActor;
    MovieClip mcHelicoStopCamPos;
    MovieClip mcHelicoEndPos;
    MovieClip mcHelicoGoUp;
    MovieClip mcHelicoStopGoUp;
    float initialCamX;

    public LogicMapIndustry_Part1_HelicoControl(LogicMapIndustry_Part1 i_LogicMapIndustry_Part1, MovieClip i_HelicoBtn)
    {
        logicMapIndustry_Part1 = i_LogicMapIndustry_Part1;
        // The component adds itself to the map actor, so a caller only needs to construct it.
        logicMapIndustry_Part1.actor.addComponent(this);

        // The button starts at frame 1, hidden, with invisibleOnFirstFrame set, which is the same
        // state CloseBtn restores.
        logicFrame_HelicoBtn = new LogicGotoFrame(1, i_HelicoBtn);
        logicMapIndustry_Part1.actor.addComponent(logicFrame_HelicoBtn);

        // Open, activate and close callbacks for entering node 6; the remaining four slots are
        // passed as null.
        btnBehavior = new LogicEnterNodeGeneric(logicMapIndustry_Part1.nodePart4.getAt(6), OpenBtn, ActivateBtn, CloseBtn, null,null,null,null);
        logicMapIndustry_Part1.logicEnterNodes.addLogicEnternode(btnBehavior);

        logicFrame_HelicoBtn.frame = 1;
        logicFrame_HelicoBtn.quickGoto();
        logicFrame_HelicoBtn.invisibleOnFirstFrame = true;
        logicFrame_HelicoBtn.visualMc.visible = false;

        // The marker clips are read after addComponent above, because their getters go through
        // this component's actor.
        mcHelicoStopCamPos = HelicoStopCamPos;
        mcHelicoEndPos = HelicoEndPos;
        mcHelicoGoUp = HelicoGoUp;
        mcHelicoStopGoUp = HelicoStopGoUp;

        moving = false;
        // An effect with the EMPTY animation in the fore container acts as a movable target for
        // the camera.
        camFollowActor = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.EMPTY, 0, 0);
    }

    void OpenBtn()
    {
        // Snaps to frame 1 and shows the clip, then sets frame 60 as the target without quickGoto,
        // leaving the component to move there.
        logicFrame_HelicoBtn.frame = 1;
        logicFrame_HelicoBtn.quickGoto();
        logicFrame_HelicoBtn.invisibleOnFirstFrame = false;
        logicFrame_HelicoBtn.visualMc.visible = true;
        logicFrame_HelicoBtn.frame = 60;
    }

    void ActivateBtn()
    {
        // Jumps straight to frame 61 and then targets 80. Navigation is locked before the grab
        // starts.
        logicFrame_HelicoBtn.frame = 61;
        logicFrame_HelicoBtn.quickGoto();
        logicFrame_HelicoBtn.frame = 80;
        logicMapIndustry_Part1.logicNavigateInMap.enabled = false;
        logicMapIndustry_Part1.helicoState.SetGrab();
    }

    void CloseBtn()
    {
        // Restores the hidden, frame-1 state set up in the constructor.
        logicFrame_HelicoBtn.frame = 1;
        logicFrame_HelicoBtn.quickGoto();
        logicFrame_HelicoBtn.invisibleOnFirstFrame = true;
        logicFrame_HelicoBtn.visualMc.visible = false;
    }

    public void ShowHelico()
    {
        
        // Defers StartMoving by 60 through a wait effect attached to this actor.
        CallbackWaitEffect.addWaitCallFctToActor(actor, StartMoving, 60);
    }

    void StartMoving()
    {
        moving = true;
        // The follow target is placed at the main camera's current position, so the view does not
        // jump when following switches.
        logicMapIndustry_Part1.actorMapLogic.cameraLogic.follow.actorToFollow = camFollowActor;
        logicMapIndustry_Part1.logicCamStatic.enabled = false;
        camFollowActor.px = ((Actor)(CameraFlash.mainCamera)).px;
        camFollowActor.py = ((Actor)(CameraFlash.mainCamera)).py;
        
    }

    void LoadIndustryPart2()
    {

        // Does nothing when no UI_Map is found. Otherwise it switches to MAP_INDUSTRY_PART2,
        // passing 0.
        UI_Map map = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (map != null)
        {
            map.SwitchMap(ModelMapEnum.MAP_INDUSTRY_PART2, 0);
        }
    }

    public override void destroy()
    {
        base.destroy();
        // camFollowActor was created by this component, so it is destroyed here along with it.
        if (camFollowActor != null) camFollowActor.destroy();
    }

    #region ANIM
    /// <summary>
    /// The markers are looked up by name in the actor's animation on each read.
    /// </summary>
    MovieClip HelicoStopCamPos
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("HelicoStopCamPos");
        }
    }

    MovieClip HelicoEndPos
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("HelicoEndPos");
        }
    }

    MovieClip HelicoGoUp
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("HelicoGoUp");
        }
    }

    MovieClip HelicoStopGoUp
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("HelicoStopGoUp");
        }
    }
    #endregion
}
