
/// <summary>
/// Plays the hero's jump off a rock onto the first part-one node. The animation is created at frame
/// 1 and hidden there. Jump puts hero and camera on that node, turns on the static and hero-follow
/// cameras, shows the clip and plays to frame 34. ShowPlayer then re-enables navigation, shows the
/// hero, stops it on the node and lets the clip run to its last frame.
/// </summary>
public class LogicMapVolcan_Part2_PlayerJumpOffRock : ActorComponent{

    private LogicMapVolcan_Part2 logicMap;
    private LogicGotoFrame anim_JumpOffRock;

    public LogicMapVolcan_Part2_PlayerJumpOffRock(LogicMapVolcan_Part2 i_LogicMap, MovieClip animJumpOffRock)
    {
        logicMap = i_LogicMap;
        anim_JumpOffRock = new LogicGotoFrame(1, animJumpOffRock);
        anim_JumpOffRock.invisibleOnFirstFrame = true;
        logicMap.actor.addComponent(anim_JumpOffRock);
    }

    public void Jump()
    {

        logicMap.placeHeroAndCamOnNode(logicMap.nodePart1.getFirst());
        logicMap.logicCamStatic.enabled = true;
        logicMap.actorMapLogic.cameraLogic.followHero();

        ((DisplayObject)anim_JumpOffRock.visualMc).visible = true;


        anim_JumpOffRock.invisibleOnFirstFrame = false;

        anim_JumpOffRock.frame = 34;
        anim_JumpOffRock.callbackOnReach = new Callback(ShowPlayer);

    }

    private void ShowPlayer()
    {
        //Rendre le joueur navigator et visible
        logicMap.logicNavigateInMap.enabled = true;
        logicMap.actorMapLogic.heroCursor.heroRenderer.Show(true);
        logicMap.actorMapLogic.heroCursor.physicComponent.stopMovement();

        logicMap.logicNavigateInMap.quickPlaceHeroOnNode(logicMap.nodePart1.getFirst());
        anim_JumpOffRock.frame = anim_JumpOffRock.visualMc.totalFrames;
    }
}
