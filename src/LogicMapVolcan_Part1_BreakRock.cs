/*
 * Plays a one-time cutscene when the VOLCAN_PART1_2 checkpoint is newly completed.
 * checkNewlyComplete starts the rock-break clip toward its last frame, hides the hero, turns off
 * map navigation and hooks sounds and a camera shake to given frames. From frame 480 or the clip's
 * end, update makes the clip's playerOnRock figure follow the water surface and slide left with
 * growing speed. Past x -650 the mushroom-drop clip plays with the camera following it, and when
 * it ends the screen fades and the map switches to the second volcano part. refresh puts both
 * clips back on frame 1.
 */
using UnityEngine;

public class LogicMapVolcan_Part1_BreakRock : LogicCompleteNode
{
    private LogicMapVolcan_Part1 logicMapVolcan_Part1;
    private LogicGotoFrame logicFrame_BreakRock;
    private LogicGotoFrame logicFrame_ChampiDrop;
    /// <summary>
    /// Child "playerOnRock" of the break-rock clip, read once in the constructor; if that child is
    /// missing, update does nothing.
    /// </summary>
    private MovieClip PlayerOnRock;
    private bool yOverRock;
    private bool movePlayerLeft;
    /// <summary>
    /// Target y in the break-rock clip's local space, from the water surface height under the
    /// player.
    /// </summary>
    private float gotoY;
    private LogicCamFollowMovieClip logicCam;
    /// <summary>
    /// Horizontal speed source: its value starts at 0 and moves toward 200 once EndBreakRock
    /// enables it, and update multiplies it by deltaTime, so the slide starts from rest.
    /// </summary>
    private TweenNumberComponent tweenNumber;

    public LogicMapVolcan_Part1_BreakRock(LogicMapVolcan_Part1 i_LogicMapVolcan_Part1, MovieClip i_Anim_BreakRock, MovieClip i_Anim_ChampiDrop)
    {
        logicMapVolcan_Part1 = i_LogicMapVolcan_Part1;
        logicFrame_BreakRock = new LogicGotoFrame(1, i_Anim_BreakRock);
        logicMapVolcan_Part1.actor.addComponent(logicFrame_BreakRock);

        logicFrame_ChampiDrop = new LogicGotoFrame(1, i_Anim_ChampiDrop);
        logicMapVolcan_Part1.actor.addComponent(logicFrame_ChampiDrop);

        // The getter reads a child of logicFrame_BreakRock's clip, so this assignment has to come
        // after that frame controller is created.
        PlayerOnRock = playerOnRock;

        yOverRock = false;
        movePlayerLeft = false;
        // Created disabled; checkNewlyComplete points it at the break-rock camera child and the
        // drop sequence in update points it at the mushroom clip's camera child.
        logicCam = logicMapVolcan_Part1.actor.addComponent(new LogicCamFollowMovieClip( camFollowMc )) as LogicCamFollowMovieClip;
        logicCam.enabled = false;
        
        tweenNumber = new TweenNumberComponent();
        tweenNumber.gotoValue = 200;
        tweenNumber.value = 0;
        tweenNumber.ease = 1;
        tweenNumber.enabled = false;
        logicMapVolcan_Part1.actor.addComponent(tweenNumber);
    }
    public override void update() {
        base.update();
        if (PlayerOnRock != null)
        {
            if (yOverRock)
            {
                // Water height is asked at the player's map x, the clip x plus the player's local
                // x; a float.MinValue result is skipped and the player keeps its y.
                float yFromWater = logicMapVolcan_Part1.fxWater01.getYat(logicFrame_BreakRock.visualMc.x + PlayerOnRock.x);
                if (yFromWater != float.MinValue)
                {
                    // Converts the water height into clip-local y, for example water at 300 with
                    // the clip at y 100 gives gotoY 200.
                    gotoY = yFromWater - logicFrame_BreakRock.visualMc.y;
                    float deltaY = Mathf.Abs(gotoY - PlayerOnRock.y);
                    // Moves at most 1 unit per frame toward gotoY, and the clamps keep it from
                    // passing the target. For example y 201.5 with gotoY 200 becomes 200.5, then
                    // the gap of 0.5 stops further moves.
                    if (deltaY > 1)
                    {
                        if (gotoY < PlayerOnRock.y)
                        {
                            PlayerOnRock.y = Mathf.Clamp(PlayerOnRock.y - 1, gotoY, float.MaxValue);
                        }
                        else
                        {
                            PlayerOnRock.y = Mathf.Clamp(PlayerOnRock.y + 1, float.MinValue, gotoY);
                        }

                    }
                }
            }
            if (movePlayerLeft)
            {
                PlayerOnRock.x -= tweenNumber.value * Time.deltaTime;
                // Both flags are cleared here, so the drop sequence below starts only once.
                if (PlayerOnRock.x <= -650)
                {
                    movePlayerLeft = false;
                    yOverRock = false;
                    // Setting the frame to totalFrames plays the mushroom clip forward to its end,
                    // where FadeIn is called.
                    logicFrame_ChampiDrop.frame = logicFrame_ChampiDrop.visualMc.totalFrames;
                    logicFrame_ChampiDrop.callbackOnReach = new Callback(FadeIn);

                    logicCam.visual = camFollowChampiMc;
                    logicCam.enabled = true;

                    // The sound fires when the mushroom clip reaches frame 80.
                    LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_HEX_VOLCANO_CORRUPTING_BLOOP), 80, logicFrame_ChampiDrop.visualMc);
                }
            }
        }
    }
    /// <summary>
    /// quickGoto jumps at once, so both clips show frame 1 without playing back.
    /// </summary>
    public override void refresh()
    {
        base.refresh();
        logicFrame_BreakRock.frame = 1;
        logicFrame_BreakRock.quickGoto();
        logicFrame_ChampiDrop.frame = 1;
        logicFrame_ChampiDrop.quickGoto();
    }
    public override void checkNewlyComplete()
    {
        base.checkNewlyComplete();
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART1_2);
        // Only a newly completed checkpoint starts the cutscene; an older completion leaves the
        // clip on the frame refresh set.
        if (metaLevelFromOnModel.isNewlyCompleted())
        {
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
            ((DisplayObject)logicMapVolcan_Part1.nodePart5.getAt(3).visual).visible = false;
            // Jumps to frame 2 immediately; the target is then set to the last frame so the clip
            // plays on from there.
            logicFrame_BreakRock.frame = 2;
            logicFrame_BreakRock.quickGoto();
            logicMapVolcan_Part1.actorMapLogic.heroCursor.heroRenderer.Show( false );
            logicFrame_BreakRock.frame = logicFrame_BreakRock.visualMc.totalFrames;
            // EndBreakRock is hooked to frame 480 and also to the clip's end.
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(StartOverPlayerOnRock), 403, logicFrame_BreakRock.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(EndBreakRock), 480, logicFrame_BreakRock.visualMc);
            logicFrame_BreakRock.callbackOnReach = new Callback(EndBreakRock);

            // Navigation and camera breathing are stopped for the cutscene, and the follow
            // camera's maxY is raised to 500.
            logicMapVolcan_Part1.logicNavigateInMap.enabled = false;
            logicMapVolcan_Part1.logicCamBreath.stopBreath();
            logicCam.visual = camFollowMc;
            logicCam.enabled = true;
            logicMapVolcan_Part1.actorMapLogic.cameraLogic.follow.maxY = 500;

            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_LVL2_BREAK), 92, logicFrame_BreakRock.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(shakeCam), 144, logicFrame_BreakRock.visualMc);



            // Music is lowered here and brought back in FadeIn.
            logicMapVolcan_Part1.logicMusic.currentMusic.fadeVolumeForCutscene();
        }
    }
    private void shakeCam()
    {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 30, 30);
    }
    private void PlaySound(ModelSound obj)
    {
        JukeBox.playSound(obj);
    }

    private void StartOverPlayerOnRock()
    {
      
    }
    private void EndBreakRock()
    {
        movePlayerLeft = true;
        tweenNumber.enabled = true;
        yOverRock = true;
    }


    private void FadeIn() {
        logicMapVolcan_Part1.logicMusic.currentMusic.fadeVolumeBackToNormal();
        // Starts a 120-long color fade; FadeInComplete runs when it finishes.
        EffectFlashColorFadeIn.create(0x000000, 120, new Callback(FadeInComplete));
    }
    private void FadeInComplete() {
        // Uses the first UI_Map found; if none exists the map switch is skipped.
        UI_Map ui_Map = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (ui_Map != null) {
            ui_Map.SwitchMap(ModelMapEnum.MAP_VOLCAN_PART2, 0);
        }
    }
    private MovieClip playerOnRock
    {
        get
        {
            return ((DisplayObjectContainer)logicFrame_BreakRock.visualMc).getChildByName("playerOnRock") as MovieClip;
        }
    }
    public MovieClip camFollowMc
    {
        get
        {
            return ((DisplayObjectContainer)logicFrame_BreakRock.visualMc).getChildByName("camFollowMc") as MovieClip;
        }
    }
    /// <summary>
    /// Same child name as camFollowMc but read from the mushroom-drop clip, used as the camera
    /// target during the drop.
    /// </summary>
    public MovieClip camFollowChampiMc {
        get {
            return ((DisplayObjectContainer)logicFrame_ChampiDrop.visualMc).getChildByName("camFollowMc") as MovieClip;
        }
    }
}
