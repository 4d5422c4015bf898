/*
 * Plays the intro in which the player drifts on a rock over the water, until VOLCAN_PART2_1 is
 * completed or last entered. During the intro, refresh hides the hero, turns off map navigation
 * and the static camera, and points the camera at an empty effect. update then bobs the
 * PlayerOnRock clip toward the water surface and slides it left. When the clip passes the jump
 * clip's x, the jump animation is targeted to its last frame, and EndPlayerRock, hooked to frame
 * 34, hands control back to the hero.
 */
using UnityEngine;
using Assets.Plugins.jalvelix;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapVolcan_Part2_FloatingRock : ActorComponent {

    LogicMapVolcan_Part2_old logicMapVolcan_Part2;

    LogicGotoFrame logicFrame_PlayerJumpOnRock;

    public LogicMapVolcan_Part2_FloatingRock(LogicMapVolcan_Part2_old i_LogicMapVolcan_Part2, MovieClip i_PlayerOnRock, MovieClip i_Anim_RockJump  ) : base()
    {
        this.logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;
        logicFrame_PlayerJumpOnRock = new LogicGotoFrame(1,i_Anim_RockJump);
        logicMapVolcan_Part2.actor.addComponent(logicFrame_PlayerJumpOnRock);
        // With both flags set, the jump clip is hidden at rest on frame 1 and again at its end.
        logicFrame_PlayerJumpOnRock.invisibleOnFirstFrame = true;
        logicFrame_PlayerJumpOnRock.invisibleOnLastFrame = true;
        this.PlayerOnRock = i_PlayerOnRock;

        // Empty-animation effect used only as a camera target; update copies the rock's position
        // into it, and destroy removes it.
        camFollowActor = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual , ModelFlashAnimationEnum.EMPTY, 0, 0);
    }

    public override void destroy()
    {
        base.destroy();
        if (camFollowActor != null)
        {
            camFollowActor.destroy();
        }
    }

    MovieClip PlayerOnRock;
    private bool yOverRock;

    bool movePlayerLeft;

    float gotoY;

    GameEffect camFollowActor;

    public override void update()
    {
        base.update();
        if (PlayerOnRock != null)
        {
            if (yOverRock)
            {
                float y = logicMapVolcan_Part2.fxWater.getYat(PlayerOnRock.x);
                // float.MinValue from getYat means there is no water height at this x, so y is
                // left unchanged.
                if (y != float.MinValue)
                {
                    gotoY = y;
                    float dist = Mathf.Abs(gotoY - PlayerOnRock.y);
                    // Moves 1 unit per frame toward the water height and is clamped so it never
                    // overshoots. Example: y=100 and gotoY=97.5 give 99, then 98, then no further
                    // steps, since the remaining 0.5 is within 1.
                    if (dist > 1)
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
                // 50 units per second, scaled by deltaTime so the speed does not depend on frame
                // rate.
                PlayerOnRock.x -= 50 * Time.deltaTime;
                // This runs once: clearing both flags stops the drift and the bobbing.
                if (PlayerOnRock.x <= logicFrame_PlayerJumpOnRock.visualMc.x)
                {
                    movePlayerLeft = false;
                    yOverRock = false;
                    PlayerOnRock.visible = false;
                    this.logicFrame_PlayerJumpOnRock.frame = logicFrame_PlayerJumpOnRock.visualMc.totalFrames;
                   
                   // EndPlayerRock runs when the jump clip reaches frame 34.
                   LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback(EndPlayerRock),34, logicFrame_PlayerJumpOnRock.visualMc);
                }
                // Updated only while drifting, so after the jump the camera target stays at the
                // rock's last position.
                camFollowActor.px = (PlayerOnRock.x);
                camFollowActor.py = (PlayerOnRock.y);
            }

        }
    }

    private void EndPlayerRock()
    {
        // Undoes refresh's intro branch by re-enabling navigation, hero display, the
        // hero-following camera and the static camera.
        logicFrame_PlayerJumpOnRock.frame = logicFrame_PlayerJumpOnRock.visualMc.totalFrames;
        logicFrame_PlayerJumpOnRock.quickGoto();
        logicMapVolcan_Part2.logicNavigateInMap.enabled = true;
        logicMapVolcan_Part2.actorMapLogic.heroCursor.heroRenderer.Show(true);
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.followHero();
        logicMapVolcan_Part2.logicCamStatic.enabled = true;
    }

    public override void refresh()
    {
        base.refresh();

        MetaSongProgress metaLevel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_1);
        // A checkpoint that is completed or last entered skips the intro and shows the end state.
        if (metaLevel.isCompleted() || metaLevel.isLastEntered())
        {
            yOverRock = false;
            movePlayerLeft = false;
           
            PlayerOnRock.visible = false;
            logicFrame_PlayerJumpOnRock.frame = logicFrame_PlayerJumpOnRock.visualMc.totalFrames;
            logicFrame_PlayerJumpOnRock.quickGoto();
            
        }
        else
        {
            yOverRock = true;
            movePlayerLeft = true;

            PlayerOnRock.visible = true;
            logicFrame_PlayerJumpOnRock.frame = 1;
            logicFrame_PlayerJumpOnRock.quickGoto();

            logicMapVolcan_Part2.logicNavigateInMap.enabled = false;
            logicMapVolcan_Part2.actorMapLogic.heroCursor.heroRenderer.Show(false);
            logicMapVolcan_Part2.actorMapLogic.cameraLogic.follow.actorToFollow = camFollowActor;
            logicMapVolcan_Part2.logicCamStatic.enabled = false;
            
        }
    }
}
