/*
 * Makes a moving graph node that follows the wheel's spring clip and links it to its JumpWheel's
 * entry and next-step nodes. Each update moves the node to the clip's world position. It opens the
 * entry link, pointing the entry node's wheel-side neighbour at this node, when the wheel allows
 * entry, and opens the outgoing link when jumping out is allowed. While the hero stands on the
 * node, it pins the hero there and drops them once canDrop holds. Landing and leaving are
 * forwarded to the wheel's onLandWheel and onExitWheel.
 */
using System.Collections.Generic;

public class JumpWheelNode : ActorComponent {
    LogicMap logicMap;
    JumpWheel jumpWheel;

    MovieClip springMc;

    MetaMapNode node;

    List<int> entryBounds;
    List<int> nextStepBounds;
    List<int> dropBounds;

    MetaMapLink entryLink;
    MetaMapLink nextStepLink;
    MetaMapLink dropLink;
    Point p;

    bool heroOnMe;

    LogicDropFromNode logicDropFromNode;

    public JumpWheelNode(LogicMap i_LogicMap, JumpWheel i_JumpWheel, MovieClip i_SpringMc, List<int> i_EntryBounds, List<int> i_NextStepBounds, List<int> i_DropBounds) {
        logicMap = i_LogicMap;
        logicMap.actor.addComponent(this);
        jumpWheel = i_JumpWheel;
        springMc = i_SpringMc;
        entryBounds = i_EntryBounds;
        nextStepBounds = i_NextStepBounds;
        dropBounds = i_DropBounds;

        // Named after the spring clip and added to the graph before any link refers to it.
        node = new MetaMapNode(springMc.name, logicMap.actorMapLogic.fxMap.modelMap, logicMap.actorMapLogic);
        node.setVisualNode(this.springNode);
        logicMap.metaMapGraph.graph.addNode(node);


        // Both links start disabled, and update opens or closes them every frame from the wheel's
        // thresholds.
        entryLink = logicMap.metaMapGraph.CreateUniDirectionalLink(jumpWheel.entryNode, node, false);
        logicMap.AddJumpsToMovingNode(jumpWheel.entryNode, node);
        entryLink.isEnabled = false;
        nextStepLink = logicMap.metaMapGraph.CreateUniDirectionalLink(node, jumpWheel.nextStepNode, false);
        logicMap.addSpringToMovingNode(node, jumpWheel.nextStepNode);
        nextStepLink.isEnabled = false;

        node.up = jumpWheel.nextStepNode;

        logicMap.logicEnterNodes.addLogicEnternode(
            new LogicEnterNodeGeneric(node, NodeReached, null, NodeExit)
            );
        p = new Point();
        heroOnMe = false;

        logicDropFromNode = new LogicDropFromNode(logicMap, jumpWheel.dropNode);

    }

    /// <summary>
    /// Runs when the node is reached: restarts the wheel animation and starts pinning the hero.
    /// </summary>
    void NodeReached() {
        jumpWheel.onLandWheel();
        heroOnMe = true;
    }

    void NodeExit() {

        jumpWheel.onExitWheel();

        heroOnMe = false;
    }

    override public void update() {
        base.update();
        p.x = 0;
        p.y = 0;
        p = springNode.localToGlobal(p);
        p = CameraFlash.mainCamera.getCoordInWorld(p.x, p.y);

        node.x = p.x;
        node.y = p.y;

        if (canEnter()) {
            entryLink.isEnabled = true;
            // The neighbour is set only when entry opens and is left in place when entry closes;
            // only the link is disabled then.
            if (jumpWheel.entrySide == JumpWheel.SIDE.RIGHT) jumpWheel.entryNode.right = node;
            else jumpWheel.entryNode.left = node;
        }
        else {
            entryLink.isEnabled = false;

        }

        if (canJumpOut()) {
            nextStepLink.isEnabled = true;
        }

        else {
            nextStepLink.isEnabled = false;
        }

        // Movement is stopped and the hero re-placed each frame so they ride the moving node.
        // heroOnMe is cleared right after a drop, so pinning stops at once.
        if (heroOnMe) {
            logicMap.actorMapLogic.heroCursor.physicComponent.stopMovement();
            logicMap.logicNavigateInMap.quickPlaceHeroOnNode(node);
            if (canDrop()) {
                logicDropFromNode.Drop();
                heroOnMe = false;
            }
        }
    }

    private bool canEnter() {
        return jumpWheel.canEnter(node);
    }

    private bool canDrop() {
        return jumpWheel.canDrop(node);
    }

    private bool canJumpOut() {
        return jumpWheel.canJumpOut(node);
    }

    public MovieClip springNode {
        get { return (MovieClip)springMc.getChildByName("springNode"); }
    }
}
