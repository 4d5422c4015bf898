/*
 * Turns a map node into a trampoline toward a target node. When the hero leaves the node heading
 * for the target, controls are locked and the node's spring clip plays to frame 20 while the hero
 * rides its top. The hero is then launched on a spinning arc to the target. The spring finishes
 * and resets on its own timeline, and landing gives the controls back. Three optional callbacks
 * mark the exit, the launch and the landing.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicSpringFromNodes_Trash : LogicEnterNode {
    private MetaMapNode initialNode;
    private MetaMapNode targetNode;
    private LogicGotoFrame logicGotoFrame;
    private LogicMap logicMap;
    private ActorFollowMC actorFollowMC;
    public Callback callbackOnExit;
    public Callback callbackOnStartSpring;
    public Callback callbackOnEndSpring;
    private LogicRotate logicRotate;

    public LogicSpringFromNodes_Trash(LogicMap i_logicMap, MetaMapNode pNode, MetaMapNode pTargetNode) : base(pNode) {
        this.logicMap = i_logicMap;
        this.initialNode = pNode;
        this.targetNode = pTargetNode;
        // The target's down link is cleared, so navigation has no down neighbour from it.
        pTargetNode.down = MetaMapNode.NULL_NODE;
        // The spring clip is the "spring" child of the start node's visual, held on frame 1 until
        // it is used.
        logicGotoFrame = new LogicGotoFrame(1, initialNode.visual.getChildByName("spring") as MovieClip);
        logicGotoFrame.visualMc.gotoAndStop(1);
        
    }

    protected override void onExit() {
        base.onExit();
        // Exits toward any other node get only the base behaviour.
        if (!isGoingToTarget()) {
            return;
        }
        Hero hero = getActorMapLogic().heroCursor;
        hero.heroRenderer.canUpdateDirection = false;
        getActorMapLogic().controlFromMap.enabled = false;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = false;
        
        logicMap.actorMapLogic.fxMap.addComponent(logicGotoFrame);
        // Snaps the spring to frame 1, then animates it toward frame 20, where SpringUp fires;
        // meanwhile ActorFollowMC keeps the hero on the topTrampoline child.
        logicGotoFrame.frame = 1;
        logicGotoFrame.quickGoto();
        logicGotoFrame.frame = 20;
        logicGotoFrame.callbackOnReach = new Callback(SpringUp);
        actorFollowMC = new ActorFollowMC(logicGotoFrame.visualMc.getChildByName("topTrampoline"));
        getActorMapLogic().heroCursor.addComponent(actorFollowMC);

        if (callbackOnExit != null) {
            callbackOnExit.call();
        }
    }

    private void SpringUp() {
        // The follow component is detached before the arc mover is added, and the spring plays on
        // to its last frame before SpringDone.
        getActorMapLogic().heroCursor.removeComponent(actorFollowMC);
        logicGotoFrame.frame = logicGotoFrame.visualMc.totalFrames;
        logicGotoFrame.callbackOnReach = new Callback(SpringDone);
        Hero hero = getActorMapLogic().heroCursor;

        LogicArcMove logicArcMover = new LogicArcMove();
        logicArcMover.prctEase = 0.03f;
        logicArcMover.callbackOnEnd = new Callback(onLand);
        logicArcMover.startX = hero.px;
        logicArcMover.startY = hero.py;
        logicArcMover.landX = targetNode.x;
        logicArcMover.landY = targetNode.y;
        // The peak takes the smaller y of the two candidates: a start of 400 and a landing of 200
        // give min(375, 125) = 125.
        logicArcMover.maxY = MathFlash.min(logicArcMover.startY - 25, logicArcMover.landY - 75);
        hero.addComponent(logicArcMover);
        logicRotate = LogicRotate.addToActor(hero);
        if (callbackOnStartSpring != null) {
            callbackOnStartSpring.call();
        }
        
    }

    private void SpringDone() {
        // Returns the spring to frame 1 and detaches its frame logic, apart from when the hero
        // lands.
        logicGotoFrame.frame = 1;
        logicGotoFrame.quickGoto();
        logicMap.actorMapLogic.fxMap.removeComponent(logicGotoFrame);
    }

    private void onLand() {
        // Undoes each lock set in onExit and removes the spin before callbackOnEndSpring runs.
        Hero hero = getActorMapLogic().heroCursor;
        hero.heroRenderer.canUpdateDirection = true;
        getActorMapLogic().controlFromMap.enabled = true;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = true;
        logicRotate.destroyAndRemoveFromActor();
        if (callbackOnEndSpring != null) {
            callbackOnEndSpring.call();
        }
    }

    private bool isGoingToTarget() {
        // Compares the navigation's goto node with the target by reference.
        if (getActorMapLogic().fxMap.logicMap.logicNavigateInMap.gotoNode != targetNode) {
            return false;
        }
        return true;
    }

}
