/*
 * Launches the hero from a spring on one node to a target node whose position can change in
 * flight. Leaving the spring node toward the target locks control, resets the spring clip and
 * plays it to frame 20, with the hero following the trampoline top. At frame 20, SpringUp releases
 * the hero, plays the clip to its end and starts a spring move whose landing height is read again
 * from the target on each update. onLand unlocks control, snaps the hero onto the target and fires
 * the map control's callback.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Rewired;
using UnityEngine;

public class LogicSpringFromMovingNodes : LogicEnterNode
{
    private MetaMapNode initialNode;
    private MetaMapNode targetNode;
    private LogicGotoFrame logicGotoFrame;
    private LogicMap logicMap;
    private ActorFollowMC actorFollowMC;
    private LogicSpringMove logicSpringMove;

	public LogicSpringFromMovingNodes(LogicMap i_logicMap, MetaMapNode pNode, MetaMapNode pTargetNode)
        : base(pNode)
    {
        logicMap = i_logicMap;
        initialNode = pNode;
        targetNode = pTargetNode;

        // Expects a child clip named "spring" on the node's visual; the animation runs on the
        // map's fx actor.
        logicGotoFrame = new LogicGotoFrame(1, initialNode.visual.getChildByName("spring") as MovieClip);
        logicMap.actorMapLogic.fxMap.addComponent(logicGotoFrame);
    }

    protected override void onExit()
    {
        base.onExit();
        // Exits toward any other node leave the spring idle.
        if (!isGoingToTarget()) return;

        Hero heroMap = getActorMapLogic().heroCursor;
        heroMap.heroRenderer.canUpdateDirection = false;
        getActorMapLogic().controlFromMap.enabled = false;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = false;
        // Snapping to frame 1 first restarts the spring, and then it plays forward to frame 20.
        logicGotoFrame.frame = 1;
        logicGotoFrame.quickGoto();
        logicGotoFrame.frame = 20;

        logicGotoFrame.callbackOnReach = new Callback(SpringUp);
        // While the spring winds up, the hero tracks the "topTrampoline" child clip, so it rides
        // the spring down.
        actorFollowMC = new ActorFollowMC(logicGotoFrame.visualMc.getChildByName("topTrampoline"));
        getActorMapLogic().heroCursor.addComponent(actorFollowMC);

        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_JUMP_UP);
    }



    private void SpringUp()
    {
     
        getActorMapLogic().heroCursor.removeComponent(actorFollowMC);
        
        logicGotoFrame.frame = logicGotoFrame.visualMc.totalFrames;

        logicGotoFrame.callbackOnReach = new Callback(SpringDone);
        Hero heroMap = getActorMapLogic().heroCursor;
        
       
            logicSpringMove = new LogicSpringMove();
            logicSpringMove.prctEase = 0.03f;
        
            logicSpringMove.callbackOnEnd = new Callback(onLand);
            logicSpringMove.startY = heroMap.py;
        // Sets landY before maxY is computed below; the update callback keeps landY on the
        // target's current y.
        RefreshLandPos();
        logicSpringMove.updateCallback = new Callback(RefreshLandPos);
            // The apex is the smaller y of 25 above the start and 75 above the landing. Start 300
            // and landing 200 give min(275,125) = 125. It is computed once, so later landing
            // changes do not move it.
            logicSpringMove.maxY = MathFlash.min(logicSpringMove.startY - 25, logicSpringMove.landY - 75);
        
            heroMap.addComponent(logicSpringMove);
        
       
    }

    private void RefreshLandPos()
    {
        logicSpringMove.landY =  targetNode.y;
    }

    private void SpringDone()
    {
        logicGotoFrame.frame = 1;
        logicGotoFrame.quickGoto();
    }

    private void onLand()
    {
        Hero heroMap = getActorMapLogic().heroCursor;
        heroMap.heroRenderer.canUpdateDirection = true;
        getActorMapLogic().controlFromMap.enabled = true;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = true;
        // Snaps the hero exactly onto the target, which may have moved since the move's last
        // update.
        heroMap.px = targetNode.x;
        heroMap.py = targetNode.y;

        getActorMapLogic().controlFromMap.callCallback();
    }

    private bool isGoingToTarget()
    {
        if (getActorMapLogic().fxMap.logicMap.logicNavigateInMap.gotoNode != targetNode) return false;
        return true;
    }
}
