/*
 * Scripts a volcano map sequence out of components that share one LogicMapVolcan_Part2_old object,
 * which holds the map graph, node lists, hero navigation and camera. When the hero enters a
 * trigger node, the falling plant clip plays to its end and the drowning platforms clip starts.
 * When the fall ends, an enemy plant appears and two platform paths are enabled. The enemy plant
 * hops node to node, steering toward the side the hero is on. If it shares a node with the hero,
 * it kills the hero, rewinds to a checkpoint and resets its own state. A ring of twelve scrolling
 * platform rows opens and closes graph links as the rows move, and sends the hero back to an entry
 * node if the hero sinks below the water.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System.Collections.Generic;
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine;

/// <summary>
/// Plays the plant-fall clip once, when the hero first enters node 4 of nodePart2, then unlocks the
/// later stages through the shared map object.
/// </summary>
public class LogicMapVolcan_Part2_PlantFall : ActorComponent
{
    private LogicMapVolcan_Part2_old logicMapVolcan_Part2;
    private LogicGotoFrame logicFrame_PlantFall;
    private LogicEnterNodeGeneric ArriveToPlantFall;
    public LogicMapVolcan_Part2_PlantFall(LogicMapVolcan_Part2_old i_LogicMapVolcan_Part2, MovieClip i_PlantFall)
    {
        logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;

        // Starts on frame 1; the clip only moves when its target frame is changed in PlantFall or
        // refresh.
        logicFrame_PlantFall = new LogicGotoFrame(1, i_PlantFall);
        logicMapVolcan_Part2.actor.addComponent(logicFrame_PlantFall);
        logicFrame_PlantFall.invisibleOnLastFrame = true;

        // Only the enter callback is supplied; the six other callbacks are left null.
        ArriveToPlantFall = new LogicEnterNodeGeneric(logicMapVolcan_Part2.nodePart2.getAt(4), PlantFall, null, null, null, null, null, null);
        logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(ArriveToPlantFall);
    }
    private void PlantFall()
    {
        // Removes the trigger first, so entering the node again does not restart the fall.
        logicMapVolcan_Part2.logicEnterNodes.removeLogicEnternode(ArriveToPlantFall);
        // Sets the target to the last frame. The callback set on the next line then runs
        // PlantFinishFalling when that frame is reached.
        logicFrame_PlantFall.frame = logicFrame_PlantFall.visualMc.totalFrames;
        logicFrame_PlantFall.callbackOnReach = new Callback(PlantFinishFalling);
        // The platforms start drowning at the same moment the plant starts falling, not after it
        // lands.
        logicMapVolcan_Part2.platformDrown.DrownPlatforms();
    }
    private void PlantFinishFalling()
    {
        // Shows the enemy plant and enables both platform paths only after the fall clip has
        // reached its target.
        logicMapVolcan_Part2.plantJump.ShowPlantJump();
        logicMapVolcan_Part2.platformPath_02.enabled = true;
        logicMapVolcan_Part2.platformPath_03.enabled = true;
    }
    public override void refresh()
    {
        base.refresh();

        // If the VOLCAN_PART2_2 checkpoint is completed or was the last one entered, the clip
        // snaps to its fallen end state. Otherwise it snaps back to frame 1. Neither branch runs
        // the fall callbacks.
        MetaSongProgress metaSongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_2);
        if (metaSongProgress.isCompleted() || metaSongProgress.isLastEntered())
        {
            logicFrame_PlantFall.frame = logicFrame_PlantFall.visualMc.totalFrames;
            logicFrame_PlantFall.quickGoto();
        }
        else
        {
            logicFrame_PlantFall.frame = 1;
            logicFrame_PlantFall.quickGoto();
        }
    }
}

/// <summary>
/// Runs the enemy plant as a small state machine. Phase 0 waits for a first node, phase 1 picks and
/// jumps to the next node, and phase -1 is the final jump after which it destroys itself. A jump is
/// one cycle: the jump animation plays, then an arc move, then the landing animation, then idle.
/// The jumping flag blocks new picks for the whole cycle, and the inAir flag stops the plant
/// snapping to its node while the arc runs.
/// </summary>
public class LogicMapVolcan_Part2_PlantJump : GameEffect
{
    private LogicMapVolcan_Part2_old logicMapVolcan_Part2;
    /// <summary>
    /// 0 waits for firstNodeToGo, 1 hops from node to node, -1 is the final jump, in which update
    /// never picks a node.
    /// </summary>
    private int phase;
    private MetaMapNode firstNodeToGo;
    private MetaMapNode gotoNode;
    private MetaMapNode currentNode;
    private LogicArcMove logicArcMove;
    private bool jumping;
    private bool inAir;
    /// <summary>
    /// Countdown in seconds before the next pick in phase 1. It is reset to delayBetweenMove only
    /// while canBeSlowedDown is true, and otherwise to 0.
    /// </summary>
    private float waitBetweenMove;
    private float delayBetweenMove;
    private bool InLavaChain;
    /// <summary>
    /// Index into lavaChain.allLavaChainNode. It only matters while InLavaChain is true.
    /// </summary>
    private int LavaChainNode;
    private float jumpSpeed;
    /// <summary>
    /// Picks the hero respawn node, which rows are rewound and the plant reset state: 0 before
    /// nodePart3, 1 from node 2 of nodePart3, 2 from the first node of nodePart4.
    /// </summary>
    private int CheckPoint;
    /// <summary>
    /// While true, update does nothing and onLand skips the final jump. It is cleared by
    /// RewindFinished.
    /// </summary>
    private bool InRewind;
    private bool canBeSlowedDown;

    private Point initialPosition;
    private Point FinalPos;
    public LogicMapVolcan_Part2_PlantJump(LogicMapVolcan_Part2_old i_LogicMapVolcan_Part2, MovieClip i_PlantJump, Point i_FinalPos)
    {
        logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;

        // The plant's render component is created hidden. ShowPlantJump or refresh makes it
        // visible.
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.ANIM_EVILPLANT_IDLE);
        renderComponent.animView.anim.visible = false;

        px = i_PlantJump.x;
        py = i_PlantJump.y;

        // Kept so that a rewind to checkpoint 0 can put the plant back where it started.
        initialPosition = new Point(px, py);

        phase = 0;
        jumping = false;
        inAir = false;
        delayBetweenMove = 0f;
        waitBetweenMove = delayBetweenMove;

        // Reaching the first node of nodePart4 drops the pause between hops to 0 through
        // ReachAfterLavaChain.
        logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapVolcan_Part2.nodePart4.getFirst(), ReachAfterLavaChain, null, null, null, null, null, null));
        jumpSpeed = 1f;
        this.CheckPoint = 0;
        InRewind = false;
        canBeSlowedDown = false;

        // Assigning this replaces whatever arrive callback the navigation had, so hero arrivals
        // are now checked against the plant's node.
        logicMapVolcan_Part2.logicNavigateInMap.callbackArriveToNode = new Callback(CheckHeroArriveOnNode);

        FinalPos = i_FinalPos;

        BuildLavaChainBackwardNode();
    }


    /// <summary>
    /// Walks down from the end so each node reads its predecessor's left before that value is
    /// overwritten. Each node i of 1 or more ends up with the original left of node i-1. For
    /// example, lefts A, B, C become A, A, B. Node 0 keeps its own left.
    /// </summary>
    private void BuildLavaChainBackwardNode()
    {
        for (var i = logicMapVolcan_Part2.lavaChain.allLavaChainNode.Count - 1; i >= 1; i--)
        {
            logicMapVolcan_Part2.lavaChain.allLavaChainNode[i].node.left = logicMapVolcan_Part2.lavaChain.allLavaChainNode[i - 1].node.left;
        }
    }

    public void ShowPlantJump()
    {
        renderComponent.animView.anim.visible = true;
    }

    public override void refresh()
    {
        base.refresh();

        // Uses the same checkpoint test as the plant fall, so the enemy plant is visible exactly
        // when the fall is shown as already done.
        MetaSongProgress metaSongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_2);
        if (metaSongProgress.isCompleted() || metaSongProgress.isLastEntered())
        {
            renderComponent.animView.anim.visible = true;
        }
        else
        {
            renderComponent.animView.anim.visible = false;
        }
    }

    /// <summary>
    /// Until this is called, phase 0 never jumps. After a rewind to checkpoint 0 it is cleared
    /// again, and it must be called once more.
    /// </summary>
    public void InitFirstNode(MetaMapNode firstNode)
    {
        firstNodeToGo = firstNode;
    }

    public override void update()
    {
        base.update();
        // During a rewind the plant is off screen and frozen, including its snapping to a node.
        if (InRewind)
            return;

        //Jump at beginning
        if (!jumping)
        {
            if (phase == 0)
            {
                // For example, a plant at y 500 with the node at y 250 gives 500 < 550, so the
                // first hop starts.
                if (firstNodeToGo != null && py < firstNodeToGo.y + 300)
                {
                    phase = 1;
                    JumpToNode(firstNodeToGo);
                }
            }
            else if (phase == 1)
            {
                waitBetweenMove -= Time.deltaTime;

                // If GetNextNode returns null, the countdown stays at or below 0 and a pick is
                // tried again on the next frame.
                if (waitBetweenMove <= 0)
                {
                    MetaMapNode nextNode = GetNextNode();

                    if (nextNode != null)
                    {
                        JumpToNode(nextNode);
                        if (canBeSlowedDown)
                            waitBetweenMove = delayBetweenMove;
                        else
                            waitBetweenMove = 0;
                    }
                }
            }
        }

        // On the ground the plant is snapped to its node each frame, so it follows nodes that
        // move. During an arc, LogicArcMove owns the position.
        if (!inAir)
        {
            UpdatePlantCurrentPos();
        }
    }

    /// <summary>
    /// Scales the next arc speed by the distance to the hero: above 1000 gives 2, above 500 gives
    /// 1.5, and 1 otherwise. For example, dx 600 and dy 800 give exactly 1000, which is not above
    /// 1000, so the result is 1.5.
    /// </summary>
    private void CheckJumpSpeed()
    {
        Hero hero = logicMapVolcan_Part2.actorMapLogic.heroCursor;
        Vector2 dist;
        dist.x = hero.px - px;
        dist.y = hero.py - py;

        float dist_mag = dist.magnitude;

        if (dist_mag > 1000)
        {
            jumpSpeed = 2f;
        }
        else if (dist_mag > 500)
        {
            jumpSpeed = 1.5f;
        }
        else
        {
            jumpSpeed = 1f;
        }

    }

    private MetaMapNode GetNextNode()
    {
        Hero hero = logicMapVolcan_Part2.actorMapLogic.heroCursor;

        // On the lava chain, the next hop comes from the chain list and not from the node links.
        // It goes to left when the hero is to the left and to nextChain otherwise, moving the
        // index by one each way.
        if (InLavaChain)
        {
            MetaMapNode returnNode;
            if (hero.px < px)
            {
                returnNode = logicMapVolcan_Part2.lavaChain.allLavaChainNode[LavaChainNode].node.left;
                LavaChainNode -= 1;
            }
            else
            {
                returnNode = logicMapVolcan_Part2.lavaChain.allLavaChainNode[LavaChainNode].nextChain.node;
                LavaChainNode += 1;
            }

            return returnNode;
        }

        List<MetaMapNode> nodes = new List<MetaMapNode>();

        // Candidates are tried in order of preference: first toward the hero's side, then up, then
        // away. The first one that exists and has an enabled graph link from currentNode wins.
        // This path needs currentNode to be non-null, which holds after any landing or checkpoint
        // reset.
        if (hero.px < px)
        {
            nodes.Add(currentNode.left);
            nodes.Add(currentNode.up);
            nodes.Add(currentNode.right);
        }
        else
        {
            nodes.Add(currentNode.right);
            nodes.Add(currentNode.up);
            nodes.Add(currentNode.left);
        }
        for (var i = 0; i < nodes.Count; i++)
        {
            MetaMapNode node = nodes[i];
            if (node != MetaMapNode.NULL_NODE && logicMapVolcan_Part2.metaMapGraph.hasLinkEnabledBetween(currentNode, node))
                return node;
        }
        // No reachable neighbour, so no hop this frame.
        return null;
    }

    private void UpdatePlantCurrentPos()
    {
        if (currentNode != null)
        {
            px = currentNode.x;
            py = currentNode.y;
        }
    }

    /// <summary>
    /// The speed is sampled here, before the windup animation. The arc itself starts in Jump, only
    /// when the jump animation ends.
    /// </summary>
    private void JumpToNode(MetaMapNode i_GotoNode)
    {
        CheckJumpSpeed();
        jumping = true;
        gotoNode = i_GotoNode;

        renderComponent.animView.setAnim(ModelFlashAnimationEnum.ANIM_EVILPLANT_JUMP);
        renderComponent.animView.addEndCallback(new Callback(Jump));
    }

    private void Jump()
    {
        inAir = true;
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.ANIM_EVILPLANT_IDLEAIR);

        logicArcMove = new LogicArcMove();
        logicArcMove.prctEase = 0.03f;
        logicArcMove.callbackOnEnd = new Callback(onLand);
        logicArcMove.startX = px;
        logicArcMove.startY = py;

        RefreshLandPos();
        // Flash y grows downward, so the apex is 75 above the higher endpoint. For example, start
        // 400 and land 300 give maxY 225.
        logicArcMove.maxY = MathFlash.min(logicArcMove.startY - 75, logicArcMove.landY - 75);

        // The land point is re-read every update, so the arc tracks a target node that moves
        // during the flight.
        logicArcMove.updateCallback = new Callback(RefreshLandPos);

        logicArcMove.speedMult = jumpSpeed;

        addComponent(logicArcMove);
    }

    private void RefreshLandPos()
    {
        logicArcMove.landX = gotoNode.x;
        logicArcMove.landY = gotoNode.y;
    }

    /// <summary>
    /// Node-specific rules run after currentNode is set, and before the hero check that can start a
    /// rewind.
    /// </summary>
    private void onLand()
    {
        inAir = false;
        currentNode = gotoNode;
        UpdatePlantCurrentPos();

        renderComponent.animView.setAnim(ModelFlashAnimationEnum.ANIM_EVILPLANT_LAND);
        renderComponent.animView.addEndCallback(new Callback(BackToIdle));

        // Reaching node 2 of nodePart3 sets checkpoint 1 and a 2 second pause. The pause only
        // applies once canBeSlowedDown is set by the first node of nodePart3.
        if (currentNode == logicMapVolcan_Part2.nodePart3.getAt(2))
        {
            delayBetweenMove = 2f;
            this.CheckPoint = 1;
        }
        if (currentNode == logicMapVolcan_Part2.nodePart3.getFirst())
        {
            canBeSlowedDown = true;
        }
        // This same node 2 also takes the plant off the lava chain.
        if (currentNode == logicMapVolcan_Part2.nodePart3.getAt(2))
        {
            InLavaChain = false;
            LavaChainNode = 0;
        }
        // Node 3 of nodePart3 puts the plant on the lava chain, starting at index 0.
        if (currentNode == logicMapVolcan_Part2.nodePart3.getAt(3))
        {
            InLavaChain = true;
            LavaChainNode = 0;
        }
        if (currentNode == logicMapVolcan_Part2.nodePart4.getFirst())
        {
            canBeSlowedDown = false;
            InLavaChain = false;
            this.CheckPoint = 2;
        }

        // A landing that catches the hero sets InRewind, which cancels the final jump check below.
        CheckLandOnHero();

        if (!InRewind)
        {
            // The first node of nodePart5 ends the chase with the jump to FinalPos.
            if (currentNode == logicMapVolcan_Part2.nodePart5.getFirst())
            {
                JumpToFinalPos();
            }
        }
    }

    /// <summary>
    /// Runs on each hero arrival. A plant still in the air does not count, because its currentNode
    /// is still the node it left.
    /// </summary>
    public void CheckHeroArriveOnNode()
    {
        if (!inAir && currentNode == logicMapVolcan_Part2.logicNavigateInMap.currentNode)
            Rewind();
    }

    private void CheckLandOnHero()
    {
        if (currentNode == logicMapVolcan_Part2.logicNavigateInMap.currentNode)
            Rewind();
    }

    private void ReachAfterLavaChain()
    {
        delayBetweenMove = 0f;
    }

    private void BackToIdle()
    {
        jumping = false;
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.ANIM_EVILPLANT_IDLE);
    }

    /// <summary>
    /// The plant is parked far off screen. The hero is moved to the checkpoint node with navigation
    /// off, and the camera is set to follow with a near-zero ease before both camera logics are
    /// disabled.
    /// </summary>
    private void Rewind()
    {
        InRewind = true;
        Hero hero = logicMapVolcan_Part2.actorMapLogic.heroCursor;

        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.HERO_DIE_ANIM, hero.px, hero.py);

        hero.heroRenderer.Show(false);
        px = -10000;
        py = -10000;

        logicMapVolcan_Part2.logicNavigateInMap.enabled = false;
        logicMapVolcan_Part2.logicNavigateInMap.quickPlaceHeroOnNode(GetCheckPointHeroNode());
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.followHero();

        logicMapVolcan_Part2.actorMapLogic.cameraLogic.follow.easeX = 0.0001f;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.follow.easeY = 0.0001f;

        logicMapVolcan_Part2.actorMapLogic.cameraLogic.enabled = false;
        logicMapVolcan_Part2.logicCamStatic.enabled = false;

        CheckRewindRow();
    }

    private void CheckRewindRow()
    {
        if (CheckPoint == 0)
        {
            // Checkpoint 0 rewinds platformPath_02 rows. It returns early, so
            // lavaChain.RemoveHeroFollow is not called for it.
            LogicRewind_Volcan.addToActor(this, logicMapVolcan_Part2, new Callback(RewindFinished), logicMapVolcan_Part2.platformPath_02.allRows, logicMapVolcan_Part2.platformPath_02.rewindDistance);
            return;
        }
        // Checkpoint 1 rewinds no rows, with distance 0.
        if (CheckPoint == 1)
            LogicRewind_Volcan.addToActor(this, logicMapVolcan_Part2, new Callback(RewindFinished), null, 0);
        if (CheckPoint == 2)
            LogicRewind_Volcan.addToActor(this, logicMapVolcan_Part2, new Callback(RewindFinished), logicMapVolcan_Part2.platformPath_03.allRows, logicMapVolcan_Part2.platformPath_03.rewindDistance);

        logicMapVolcan_Part2.lavaChain.RemoveHeroFollow();

    }

    private MetaMapNode GetCheckPointHeroNode()
    {
        // The hero node matches the landing that set each checkpoint in onLand. Any other value
        // gives NULL_NODE.
        switch (CheckPoint)
        {
            case 0: return logicMapVolcan_Part2.nodePart2.getLast();
            case 1: return logicMapVolcan_Part2.nodePart3.getAt(2);
            case 2: return logicMapVolcan_Part2.nodePart4.getFirst();
            default: return MetaMapNode.NULL_NODE;
        }
    }

    /// <summary>
    /// Called by LogicRewind_Volcan when it ends. Navigation and the normal 0.1 camera ease come
    /// back, and both paths' rewind distances restart from 0.
    /// </summary>
    private void RewindFinished()
    {
        InRewind = false;

        logicMapVolcan_Part2.logicNavigateInMap.enabled = true;

        logicMapVolcan_Part2.actorMapLogic.cameraLogic.follow.easeX = 0.1f;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.follow.easeY = 0.1f;

        logicMapVolcan_Part2.platformPath_02.rewindDistance = 0;
        logicMapVolcan_Part2.platformPath_03.rewindDistance = 0;

        Hero hero = logicMapVolcan_Part2.actorMapLogic.heroCursor;
        hero.heroRenderer.Show(true);

        SetCheckPointInitialCondition();
    }

    private void SetCheckPointInitialCondition()
    {
        // Drops any arc still in flight, so a stale onLand cannot fire after the reset.
        removeComponent(logicArcMove);
        jumping = false;
        inAir = false;

        switch (CheckPoint)
        {
            case 0:
                phase = 0;
                // With firstNodeToGo cleared, phase 0 waits for InitFirstNode again. The plant
                // stands at its start position with no node to snap to.
                firstNodeToGo = null;
                currentNode = null;
                delayBetweenMove = 0f;
                canBeSlowedDown = false;
                InLavaChain = false;
                px = initialPosition.x;
                py = initialPosition.y;
                break;
            case 1:
                phase = 1;
                // The plant restarts from the first node of nodePart3, already slowed by a 2
                // second pause between hops.
                currentNode = logicMapVolcan_Part2.nodePart3.getFirst();
                delayBetweenMove = 2f;
                canBeSlowedDown = true;
                InLavaChain = false;
                UpdatePlantCurrentPos();
                break;
            case 2:
                phase = 1;
                // The plant restarts from the last node of nodePart3, already on the lava chain at
                // index 0.
                currentNode = logicMapVolcan_Part2.nodePart3.getLast();
                delayBetweenMove = 0f;
                canBeSlowedDown = false;
                InLavaChain = true;
                LavaChainNode = 0;
                UpdatePlantCurrentPos();
                break;
        }
    }

    private void JumpToFinalPos()
    {
        // Clearing currentNode stops the ground snapping. Phase -1 and jumping true keep update
        // from picking another hop.
        currentNode = null;

        phase = -1;
        jumping = true;

        renderComponent.animView.setAnim(ModelFlashAnimationEnum.ANIM_EVILPLANT_JUMP);
        renderComponent.animView.addEndCallback(new Callback(JumpFinalPos));
    }

    /// <summary>
    /// Works like Jump but lands on the fixed FinalPos at speed 1, with no per-frame land refresh.
    /// </summary>
    private void JumpFinalPos()
    {
        inAir = true;
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.ANIM_EVILPLANT_IDLEAIR);

        logicArcMove = new LogicArcMove();
        logicArcMove.prctEase = 0.03f;
        logicArcMove.callbackOnEnd = new Callback(LandFinalPos);
        logicArcMove.startX = px;
        logicArcMove.startY = py;

        logicArcMove.landX = FinalPos.x;
        logicArcMove.landY = FinalPos.y;

        logicArcMove.maxY = MathFlash.min(logicArcMove.startY - 75, logicArcMove.landY - 75);

        logicArcMove.speedMult = 1f;

        addComponent(logicArcMove);
    }

    private void LandFinalPos()
    {
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.ANIM_EVILPLANT_LAND);
        renderComponent.animView.addEndCallback(new Callback(AfterFinalLand));
    }

    /// <summary>
    /// Removes the plant after its landing animation ends.
    /// </summary>
    private void AfterFinalLand()
    {
        destroy();
    }
}

/// <summary>
/// Drives the drowning platforms clip, which is started from the plant fall.
/// </summary>
public class LogicMapVolcan_Part2_PlatformDrown : ActorComponent
{
    private LogicMapVolcan_Part2_old logicMapVolcan_Part2;
    private LogicGotoFrame logicFrame_PlatformDrown;
    public LogicMapVolcan_Part2_PlatformDrown(LogicMapVolcan_Part2_old i_LogicMapVolcan_Part2, MovieClip i_PlatformDrown)
    {
        logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;

        logicFrame_PlatformDrown = new LogicGotoFrame(1, i_PlatformDrown);
        logicMapVolcan_Part2.actor.addComponent(logicFrame_PlatformDrown);
        logicFrame_PlatformDrown.invisibleOnLastFrame = true;
    }

    /// <summary>
    /// Only sets the target to the last frame; unlike refresh, it does not call quickGoto.
    /// </summary>
    public void DrownPlatforms()
    {
        logicFrame_PlatformDrown.frame = logicFrame_PlatformDrown.visualMc.totalFrames;
    }

    public override void refresh()
    {
        base.refresh();

        // Uses the same checkpoint test as the plant fall, so both clips show the same state on
        // refresh.
        MetaSongProgress metaSongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_2);
        if (metaSongProgress.isCompleted() || metaSongProgress.isLastEntered())
        {
            logicFrame_PlatformDrown.frame = logicFrame_PlatformDrown.visualMc.totalFrames;
            logicFrame_PlatformDrown.quickGoto();
        }
        else
        {
            logicFrame_PlatformDrown.frame = 1;
            logicFrame_PlatformDrown.quickGoto();
        }
    }
}

/// <summary>
/// Runs twelve platform rows that scroll down in a loop and form a ring through up links. The
/// update keeps the links, the exit links and the entry choice in step with each row's height. If
/// the hero, riding a row, reaches the water line, it is sent back to the entry node with a rewind.
/// SetEntryPoints must be called before the path is enabled, because update reads entryPoints and
/// entryNode.
/// </summary>
public class LogicMapVolcan_Part2_PlatformPath01 : ActorComponent
{
    private LogicMapVolcan_Part2_old logicMapVolcan_Part2;
    private MovieClip PlatformPath;
    private MetaMapNodeTrail trail;
    private List<PlatformPath_Row> allRows;
    private List<PlatformPath_Row> entryPoints;
    private MetaMapNode entryNode;
    private float rewindDistance;

    /// <summary>
    /// Scroll speed in units per second, applied to every row and to rewindDistance.
    /// </summary>
    private float speed = 50f;
    public LogicMapVolcan_Part2_PlatformPath01(LogicMapVolcan_Part2_old i_LogicMapVolcan_Part2, MovieClip i_PlatformPath)
    {
        logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;
        PlatformPath = i_PlatformPath;

        allRows = new List<PlatformPath_Row>();
        // i runs from 1 to 12 and is zero-padded to two digits, so the children read are Row01 to
        // Row12.
        for (var i = 1; i < 13; i++)
        {
            string rowNumber = (i < 10 ? "0" + i : i.ToString());
            MovieClip rowVisual = PlatformPath.getChildByName("Row" + rowNumber) as MovieClip;
            string rowInitial = "Row" + rowNumber + "_";

            PlatformPath_Row platformPath_Row = new PlatformPath_Row(i_LogicMapVolcan_Part2, rowVisual, rowInitial);
            logicMapVolcan_Part2.actor.addComponent(platformPath_Row);
            allRows.Add(platformPath_Row);
        }

        CreateRowsLink();

        enabled = false;
        rewindDistance = 0f;
    }

    /// <summary>
    /// Links each row's last node to the next row's first node, and wraps the twelfth row back to
    /// the first, which closes the ring. goUpLink is kept so update can switch it.
    /// </summary>
    private void CreateRowsLink()
    {
        for (var i = 0; i < allRows.Count - 1; i++)
        {
            allRows[i].goUpLink = logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(allRows[i].lastNode, allRows[i + 1].firstNode);
            allRows[i].lastNode.up = allRows[i + 1].firstNode;
            logicMapVolcan_Part2.addSpringToMovingNode(allRows[i].lastNode, allRows[i + 1].firstNode);
        }

        allRows[allRows.Count - 1].goUpLink = logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(allRows[allRows.Count - 1].lastNode, allRows[0].firstNode);
        allRows[allRows.Count - 1].lastNode.up = allRows[0].firstNode;
        logicMapVolcan_Part2.addSpringToMovingNode(allRows[allRows.Count - 1].lastNode, allRows[0].firstNode);
    }

    public override void destroy()
    {
        base.destroy();
        // Rows are separate components on the map actor, so they are destroyed here explicitly.
        for (var i = 0; i < allRows.Count; i++)
        {
            allRows[i].destroyAndRemoveFromActor();
        }
    }

    /// <summary>
    /// Rows at indices 1, 2, 3, 7, 8 and 9 get one-way links from entryNode. Each uses its last or
    /// first node as fixed here. Update then points entryNode.left at one of them.
    /// </summary>
    public void SetEntryPoints(MetaMapNode i_EntryNode)
    {
        entryNode = i_EntryNode;
        entryPoints = new List<PlatformPath_Row>();

        PlatformPath_Row entryRow;

        entryRow = allRows[1];
        entryRow.entryNode = entryRow.lastNode;
        logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(entryNode, entryRow.entryNode);
        logicMapVolcan_Part2.AddJumpsToMovingNode(entryNode, entryRow.entryNode);
        entryPoints.Add(entryRow);

        entryRow = allRows[2];
        entryRow.entryNode = entryRow.lastNode;
        logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(entryNode, entryRow.entryNode);
        logicMapVolcan_Part2.AddJumpsToMovingNode(entryNode, entryRow.entryNode);
        entryPoints.Add(entryRow);

        entryRow = allRows[3];
        entryRow.entryNode = entryRow.firstNode;
        logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(entryNode, entryRow.entryNode);
        logicMapVolcan_Part2.AddJumpsToMovingNode(entryNode, entryRow.entryNode);
        entryPoints.Add(entryRow);

        entryRow = allRows[7];
        entryRow.entryNode = entryRow.lastNode;
        logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(entryNode, entryRow.entryNode);
        logicMapVolcan_Part2.AddJumpsToMovingNode(entryNode, entryRow.entryNode);
        entryPoints.Add(entryRow);

        entryRow = allRows[8];
        entryRow.entryNode = entryRow.lastNode;
        logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(entryNode, entryRow.entryNode);
        logicMapVolcan_Part2.AddJumpsToMovingNode(entryNode, entryRow.entryNode);
        entryPoints.Add(entryRow);

        entryRow = allRows[9];
        entryRow.entryNode = entryRow.firstNode;
        logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(entryNode, entryRow.entryNode);
        logicMapVolcan_Part2.AddJumpsToMovingNode(entryNode, entryRow.entryNode);
        entryPoints.Add(entryRow);
    }

    /// <summary>
    /// The same six rows get one-way exit links: rows 1 and 7 from the last node, the others from
    /// the first node. The link is also set as that node's right, and stored so update can switch
    /// it.
    /// </summary>
    public void SetExitPoints(MetaMapNode i_ExitNode)
    {
        PlatformPath_Row exitRow;

        exitRow = allRows[1];
        exitRow.exitLink = logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(exitRow.lastNode, i_ExitNode);
        logicMapVolcan_Part2.addJumps(exitRow.lastNode, i_ExitNode);
        exitRow.lastNode.right = i_ExitNode;
        exitRow.SetExitLink();

        exitRow = allRows[2];
        exitRow.exitLink = logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(exitRow.firstNode, i_ExitNode);
        logicMapVolcan_Part2.addJumps(exitRow.firstNode, i_ExitNode);
        exitRow.firstNode.right = i_ExitNode;
        exitRow.SetExitLink();

        exitRow = allRows[3];
        exitRow.exitLink = logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(exitRow.firstNode, i_ExitNode);
        logicMapVolcan_Part2.addJumps(exitRow.firstNode, i_ExitNode);
        exitRow.firstNode.right = i_ExitNode;
        exitRow.SetExitLink();

        exitRow = allRows[7];
        exitRow.exitLink = logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(exitRow.lastNode, i_ExitNode);
        logicMapVolcan_Part2.addJumps(exitRow.lastNode, i_ExitNode);
        exitRow.lastNode.right = i_ExitNode;
        exitRow.SetExitLink();

        exitRow = allRows[8];
        exitRow.exitLink = logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(exitRow.firstNode, i_ExitNode);
        logicMapVolcan_Part2.addJumps(exitRow.firstNode, i_ExitNode);
        exitRow.firstNode.right = i_ExitNode;
        exitRow.SetExitLink();

        exitRow = allRows[9];
        exitRow.exitLink = logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(exitRow.firstNode, i_ExitNode);
        logicMapVolcan_Part2.addJumps(exitRow.firstNode, i_ExitNode);
        exitRow.firstNode.right = i_ExitNode;
        exitRow.SetExitLink();
    }

    public override void update()
    {
        base.update();
        if (!enabled)
            return;

        float deltaTime = Time.deltaTime;

        for (var i = 0; i < allRows.Count; i++)
        {
            PlatformPath_Row platformPath_Row = allRows[i];
            var rowVisual = platformPath_Row.rowVisual;
            rowVisual.y += speed * deltaTime;

            // A row that reaches y 0 wraps up by 1800 and loses its up link. At 50 units per
            // second it then needs 16 seconds to get back to -1000, and 20 more to reach 0 again.
            if (rowVisual.y >= 0)
            {
                rowVisual.y -= 1800f;
                platformPath_Row.goUpLink.isEnabled = false;
                platformPath_Row.Loop();
            }

            platformPath_Row.RefreshPosition();

            // From -1000 down, the up link is open, Fall is called every frame and the exit is
            // closed. Above -1000, the exit is open.
            if (rowVisual.y >= -1000)
            {
                platformPath_Row.goUpLink.isEnabled = true;
                platformPath_Row.Fall();

                if (platformPath_Row.exitLink != null)
                    platformPath_Row.exitLink.isEnabled = false;
            }
            else
            {
                if (platformPath_Row.exitLink != null)
                    platformPath_Row.exitLink.isEnabled = true;
            }

            if (platformPath_Row.heroFollowingNode != null)
            {
                Hero heroCursor = logicMapVolcan_Part2.actorMapLogic.heroCursor;
                // Checked only for the row the hero is following, against the water height at the
                // hero's x.
                if (heroCursor.py >= logicMapVolcan_Part2.fxWater.getYat(heroCursor.px))
                {
                    enabled = false;

                    GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_DIE_ANIM, heroCursor.px, heroCursor.py);

                    heroCursor.heroRenderer.Show(false);
                    logicMapVolcan_Part2.logicNavigateInMap.enabled = false;
                    logicMapVolcan_Part2.logicNavigateInMap.quickPlaceHeroOnNode(entryNode);

                    // The rows are rewound by the distance gathered since the last reset, which is
                    // capped near 1300 below.
                    LogicRewind_Volcan.addToActor(actor, logicMapVolcan_Part2, new Callback(AfterRewind), allRows, rewindDistance);
                    platformPath_Row.HeroStopFollowNode();
                    rewindDistance = 0f;
                }
            }
        }

        // It can pass 1300 by at most one frame's step. For example, 1299.5 plus 0.8 gives 1300.3.
        if (rewindDistance < 1300)
        {
            rewindDistance += speed * deltaTime;
        }

        List<PlatformPath_Row> entryPointsAvailables = new List<PlatformPath_Row>();
        for (var i = 0; i < entryPoints.Count; i++)
        {
            PlatformPath_Row entryPoint = entryPoints[i];

            var entryPointObj = entryPoint.rowVisual;

            // A row is an entry candidate only while y is between -700 and -500, inclusive.
            if (entryPointObj.y >= -700 && entryPointObj.y <= -500)
                entryPointsAvailables.Add(entryPoint);
        }

        if (entryPointsAvailables.Count > 0)
        {
            // Of several candidates, the one with the smallest y wins, which is the highest one on
            // screen. For example, rows at -650 and -520 give -650.
            if (entryPointsAvailables.Count > 1)
            {
                PlatformPath_Row last = entryPointsAvailables[0];

                for (int i = 1; i < entryPointsAvailables.Count; i++)
                {
                    PlatformPath_Row temp = entryPointsAvailables[i];
                    if (temp.rowVisual.y < last.rowVisual.y)
                        last = temp;
                }
                entryNode.left = last.entryNode;
            }
            else
            {
                entryNode.left = entryPointsAvailables[0].entryNode;
            }
        }
        else
        {
            // With no candidate, entryNode has no left neighbour.
            entryNode.left = MetaMapNode.NULL_NODE;
        }
    }

    private void AfterRewind()
    {
        enabled = true;

        Hero heroCursor = logicMapVolcan_Part2.actorMapLogic.heroCursor;
        heroCursor.heroRenderer.Show(true);
        logicMapVolcan_Part2.logicNavigateInMap.enabled = true;

        // After the rewind, every row still above -1000 is looped and gets its exit link reopened.
        // Up links are left as they are.
        for (var i = 0; i < allRows.Count; i++)
        {
            PlatformPath_Row platformPath_Row = allRows[i];
            var rowVisual = platformPath_Row.rowVisual;
            if (rowVisual.y < -1000)
            {
                platformPath_Row.Loop();

                if (platformPath_Row.exitLink != null)
                    platformPath_Row.exitLink.isEnabled = true;
            }
        }
    }
}
