/*
 * Bounces the hero straight up and back onto the same node when an up input arrives on that node.
 * activated blocks a new bounce until the hero has landed. The spring clip is reset and played to
 * frame 20 with the hero riding the trampoline top; SpringUp then starts a spring move 200 above
 * the node and onLand returns control and puts the hero back on the node.
 */
using Rewired;
using UnityEngine;

public class LogicSpringOnPlace : LogicEnterNode
{
    private MetaMapNode initialNode;
    private LogicGotoFrame logicGotoFrame;
    private LogicMap logicMap;
    private ActorFollowMC actorFollowMC;
    /// <summary>
    /// True from the first up input until onLand, so repeated input during the bounce is ignored.
    /// </summary>
    private bool activated;

    public LogicSpringOnPlace(LogicMap i_logicMap, MetaMapNode pNode)
        : base(pNode)
    {
        logicMap = i_logicMap;
        initialNode = pNode;

        logicGotoFrame = new LogicGotoFrame(1, initialNode.visual.getChildByName("spring") as MovieClip);
        logicMap.actorMapLogic.fxMap.addComponent(logicGotoFrame);
        activated = false;
    }

    protected override void OnUp()
    {
        base.OnUp();
        if (activated) return;
        activated = true;
        Hero heroMap = logicMap.actorMapLogic.heroCursor;
        heroMap.heroRenderer.canUpdateDirection = false;
        logicMap.actorMapLogic.controlFromMap.enabled = false;
        logicMap.logicNavigateInMap.enabled = false;
        // Restarts the spring from frame 1 and plays it to frame 20, which triggers SpringUp.
        logicGotoFrame.frame = 1;
        logicGotoFrame.quickGoto();
        logicGotoFrame.frame = 20;

        logicGotoFrame.callbackOnReach = new Callback(SpringUp);
        actorFollowMC = new ActorFollowMC(logicGotoFrame.visualMc.getChildByName("topTrampoline"));
        logicMap.actorMapLogic.heroCursor.addComponent(actorFollowMC);

        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_JUMP_UP);
    }



    private void SpringUp()
    {

        logicMap.actorMapLogic.heroCursor.removeComponent(actorFollowMC);
        
        logicGotoFrame.frame = logicGotoFrame.visualMc.totalFrames;

        logicGotoFrame.callbackOnReach = new Callback(SpringDone);
        Hero heroMap = logicMap.actorMapLogic.heroCursor;
        LogicSpringMove logicSpringMove;

        logicSpringMove = new LogicSpringMove();
        logicSpringMove.prctEase = 0.03f;

        logicSpringMove.callbackOnEnd = new Callback(onLand);
        logicSpringMove.startY = heroMap.py;
        // Takeoff and landing share the node's y, and the apex is always 200 above it, whatever
        // the hero's y is.
        logicSpringMove.landY = initialNode.y;
        logicSpringMove.maxY = initialNode.y - 200;

        heroMap.addComponent(logicSpringMove);
       
    }

    private void SpringDone()
    {
        logicGotoFrame.frame = 1;
        logicGotoFrame.quickGoto();
    }

    private void onLand()
    {
        Hero heroMap = logicMap.actorMapLogic.heroCursor;
        heroMap.heroRenderer.canUpdateDirection = true;
        logicMap.actorMapLogic.controlFromMap.enabled = true;
        logicMap.logicNavigateInMap.enabled = true;
        // Puts the hero back on the node through navigation and then clears activated, so the next
        // up input can bounce again.
        logicMap.logicNavigateInMap.setPosOfHeroOnNode(initialNode);
        activated = false;
    }
}
