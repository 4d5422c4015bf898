/*
 * Drives a lava platform whose clip moves between two frames, positions 0 and 1, carrying a map
 * node that update places on the clip every frame. SetPreviousNode and SetNextNode link a previous
 * node to the platform and the platform to a next node, each optionally through a fail node. Both
 * must run before Init, since DisableAllLink reads previousLink and nextLink. After each move
 * ReachNextPos enables the normal link when the current position equals the configured active
 * position, and otherwise the fail link. Node enter and leave callbacks freeze or resume the
 * platform and make the hero ride it; reaching a fail node plays a lava crash that puts the hero
 * back.
 */
using System;
using UnityEngine;
public class LogicMapVolcan_Part1_LavaPlatform : ActorComponent
{
    /// <summary>
    /// Seconds reloaded into delayBetweenPos after each move; update counts it down while the
    /// platform is idle.
    /// </summary>
    const float DELAY_BETWEEN_MOVE = 2;
    private LogicMapVolcan_Part1 logicMapVolcan_Part1;

    private LogicGotoFrame platformAnim;
   
    private MovieClip platformMC;
    private MovieClip platformNodeMC;

    private MetaMapLink previousLink;
    public MetaMapNode previousNode;

    private MetaMapLink previousFailLink;
    public MetaMapNode previousFailNode;

    /// <summary>
    /// Position (0 or 1) in which the previous node links straight to the platform; in the other
    /// position it links to previousFailNode when one exists.
    /// </summary>
    private int previousActivePos;

    public MetaMapNode platformNode;

    private MetaMapLink nextLink;
    public MetaMapNode nextNode;

    private MetaMapLink nextFailLink;
    public MetaMapNode nextFailNode;

    /// <summary>
    /// 0 makes the next (or fail) node the platform's left neighbour; any other value makes it the
    /// right one.
    /// </summary>
    private int nextNodeDirection;

    private int nextActivePos;

    /// <summary>
    /// Set by SetSpecialFailNextNode; lets LeavePlatformNode keep the platform running when the
    /// hero heads back to previousNode.
    /// </summary>
    private bool specialNext;

    private int gotoPos0Frame;
    private int gotoPos1Frame;
    private int currentPos;
    private float delayBetweenPos;

    /// <summary>
    /// True from GotoNextPos until the clip reaches its target frame in ReachNextPos.
    /// </summary>
    private bool inTransition;
    private int gotoFrame;

    /// <summary>
    /// While true, update stops the hero's movement and places it on platformNode each frame, so
    /// the hero rides the moving platform.
    /// </summary>
    private bool heroFollowNode;

    /// <summary>
    /// When true, movePlatform is ignored and update skips the countdown; set whenever the hero is
    /// off the platform's path or crashing.
    /// </summary>
    private bool stopped;

    private EffectShakeRotateUI effectShakeConstant;
    private LogicVolcanoPlatformParticle logicParticle;

    public LogicMapVolcan_Part1_LavaPlatform(LogicMapVolcan_Part1 i_LogicMapVolcan_Part1, int pos0Frame, int pos1Frame, MovieClip anim_Platform, MovieClip i_platformNode, string nodeName)
    {
        logicMapVolcan_Part1 = i_LogicMapVolcan_Part1;

        // Adds a rotation effect to the platform clip and starts it at a random angle.
        EffectRotateMC actor = EffectRotateMC.addToActorAdvanced(logicMapVolcan_Part1.actor, 0, 10, 0, 3, anim_Platform);
        actor.SetRandomRot();

        gotoPos0Frame = pos0Frame;
        gotoPos1Frame = pos1Frame;

        platformAnim = new LogicGotoFrame(1, anim_Platform);
        logicMapVolcan_Part1.actor.addComponent(platformAnim);

        // platformMC is the child named nodeName and platformNodeMC its "node" child; update sums
        // their offsets to place the node and particles.
        platformMC = ((DisplayObjectContainer)anim_Platform).getChildByName(nodeName) as MovieClip;
        platformNodeMC = ((DisplayObjectContainer)platformMC).getChildByName("node") as MovieClip;

        // The platform's graph node is created under the same name, added to the map graph, and
        // given a hidden visual.
        platformNode = new MetaMapNode(nodeName, logicMapVolcan_Part1.actorMapLogic.fxMap.modelMap, logicMapVolcan_Part1.actorMapLogic);
        logicMapVolcan_Part1.metaMapGraph.graph.addNode(platformNode);
        platformNode.setVisualNode(i_platformNode);
        platformNode.visual.visible = false;

        currentPos = 0;
        delayBetweenPos = DELAY_BETWEEN_MOVE;
        inTransition = false;
        heroFollowNode = false;
        stopped = false;
        specialNext = false;

        logicMapVolcan_Part1.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(platformNode, ReachPlatformNode, null, LeavePlatformNode));
        // A constant shake on the platform child, with its rotation fade speed set to 1.
        effectShakeConstant = EffectShakeRotateUI.addToActor(logicMapVolcan_Part1.actor, platformMC, 5);
        effectShakeConstant.speedFadeRot = 1;

        logicParticle = new LogicVolcanoPlatformParticle();
        logicMapVolcan_Part1.actor.addComponent(logicParticle);
    }
    #region Init
    /// <summary>
    /// Links previousNode to the platform. If a fail clip is given, it also creates a hidden fail
    /// node named after that clip, links previousNode to it and registers ReachPreviousFailNode for
    /// when the hero lands there.
    /// </summary>
    public void SetPreviousNode(MetaMapNode i_PreviousNode, int activePos, MovieClip i_PreviousFailNodeMC = null )
    {
        previousNode = i_PreviousNode;
        previousActivePos = activePos;

        previousLink = new MetaMapLink(previousNode, platformNode, true, false, false);
        logicMapVolcan_Part1.metaMapGraph.graph.addLink(previousLink);

        if (i_PreviousFailNodeMC != null)
        {
            previousFailNode = new MetaMapNode(i_PreviousFailNodeMC.name, logicMapVolcan_Part1.actorMapLogic.fxMap.modelMap, logicMapVolcan_Part1.actorMapLogic);
            logicMapVolcan_Part1.metaMapGraph.graph.addNode(previousFailNode);
            previousFailNode.setVisualNode(i_PreviousFailNodeMC);
            previousFailNode.visual.visible = false;

            logicMapVolcan_Part1.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(previousFailNode, ReachPreviousFailNode, null, null));

            previousFailLink = new MetaMapLink(previousNode, previousFailNode, true, false, false);
            logicMapVolcan_Part1.metaMapGraph.graph.addLink(previousFailLink);
        }

        logicMapVolcan_Part1.addJumps( previousNode, platformNode );
        logicMapVolcan_Part1.addJumps(previousNode, previousFailNode);
        // leavePrevNode freezes the platform when the hero leaves previousNode heading for the
        // platform.
        logicMapVolcan_Part1.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(previousNode, null, null, leavePrevNode));
    }
    /// <summary>
    /// Same pattern as SetPreviousNode for the onward side, and also stores which side (left or
    /// right) of the platform the next node sits on.
    /// </summary>
    public void SetNextNode(MetaMapNode i_NextNode, int activePos, int i_NextNodeDirection, MovieClip i_NextFailNodeMC = null)
    {
        nextNode = i_NextNode;
        nextActivePos = activePos;
        nextNodeDirection = i_NextNodeDirection;

        nextLink = new MetaMapLink(platformNode, nextNode, true, false, false);
        logicMapVolcan_Part1.metaMapGraph.graph.addLink(nextLink);

        if (i_NextFailNodeMC != null)
        {
            nextFailNode = new MetaMapNode(i_NextFailNodeMC.name, logicMapVolcan_Part1.actorMapLogic.fxMap.modelMap, logicMapVolcan_Part1.actorMapLogic);
            logicMapVolcan_Part1.metaMapGraph.graph.addNode(nextFailNode);
            nextFailNode.setVisualNode(i_NextFailNodeMC);
            nextFailNode.visual.visible = false;

            logicMapVolcan_Part1.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(nextFailNode, ReachNextFailNode, null, null));

            nextFailLink = new MetaMapLink(platformNode, nextFailNode, true, false, false);
            logicMapVolcan_Part1.metaMapGraph.graph.addLink(nextFailLink);
        }
        logicMapVolcan_Part1.addJumps(platformNode, nextNode);
        logicMapVolcan_Part1.addJumps(platformNode, nextFailNode);
    }
    /// <summary>
    /// Uses an already existing node as the fail target; unlike SetNextNode, no enter callback is
    /// registered for it here.
    /// </summary>
    public void SetSpecialFailNextNode(MetaMapNode node)
    {
        nextFailNode = node;
        logicMapVolcan_Part1.metaMapGraph.graph.addNode(nextFailNode);

        nextFailLink = new MetaMapLink(platformNode, nextFailNode, true, false, false);
        logicMapVolcan_Part1.metaMapGraph.graph.addLink(nextFailLink);
        specialNext = true;
    }
    #endregion
    #region Init Platform
    /// <summary>
    /// Picks a random start position, shows its frame at once, then starts moving to the other one.
    /// For example currentPos 0 shows gotoPos0Frame and GotoNextPos targets gotoPos1Frame.
    /// </summary>
    public void Init()
    {
        currentPos = UnityEngine.Random.value < 0.5f ? 0 : 1;
        platformAnim.frame = currentPos == 0 ? gotoPos0Frame : gotoPos1Frame;
        platformAnim.quickGoto();
        GotoNextPos();
    }
    public void GotoNextPos()
    {
        // All links are off while moving, so the hero cannot path on or off until ReachNextPos
        // runs.
        DisableAllLink();

        if (currentPos == 0)
        {
            gotoFrame = gotoPos1Frame;
            // Going from position 0 to 1 plays the down sound, and from 1 to 0 the up sound,
            // louder the closer the player is.
            JukeBox.playSoundUpAccordingToPlayerDist(platformAnim.visualMc, ModelSoundEnum.SFX_HEX_VOLCANO_LAVA_ELEVATOR_DOWN);
        }
        else
        {
            gotoFrame = gotoPos0Frame;
            JukeBox.playSoundUpAccordingToPlayerDist(platformAnim.visualMc, ModelSoundEnum.SFX_HEX_VOLCANO_LAVA_ELEVATOR_UP);
        }
        inTransition = true;
        platformAnim.frame = gotoFrame;
        platformAnim.callbackOnReach = new Callback(ReachNextPos);
    }

    private void DisableAllLink()
    {
        previousLink.isEnabled = false;
        if (previousFailLink != null)
        {
            previousFailLink.isEnabled = false;
        }

        nextLink.isEnabled = false;
        if (nextFailLink != null)
        {
            nextFailLink.isEnabled = false;
        }

        // Clears the platform's neighbours and previousNode's left neighbour, the only side this
        // class sets on previousNode.
        platformNode.left = MetaMapNode.NULL_NODE;
        platformNode.right = MetaMapNode.NULL_NODE;
        previousNode.left = MetaMapNode.NULL_NODE;
    }
    private void ReachNextPos()
    {
        // The target has been reached, so the position flips.
        if (currentPos == 0)
        {
            currentPos = 1;
        }
        else
        {
            currentPos = 0;
        }

        DisableAllLink();
        // For example with nextActivePos 1, arriving at position 1 enables the next link, while
        // arriving at 0 enables the fail link.
        if (nextActivePos == currentPos)
        {
            EnableNextLink();
        }
        else
        {
            EnableFailNextLink();
        }
        if (previousActivePos == currentPos)
        {
            EnablePreviousLink();
        }
        else
        {
            EnableFailPreviousLink();
        }

        inTransition = false;
        delayBetweenPos = DELAY_BETWEEN_MOVE;
    }

    private void EnableNextLink()
    {
        nextLink.isEnabled = true;
        if (nextNodeDirection == 0)
        {
            platformNode.left = nextNode;
        }
        else
        {
            platformNode.right = nextNode;
        }
    }
    /// <summary>
    /// Without a fail node this falls back to the normal link, so the platform stays connected
    /// onward in both positions.
    /// </summary>
    private void EnableFailNextLink()
    {
        if (nextFailLink != null)
        {
            nextFailLink.isEnabled = true;
            nextLink.isEnabled = false;
            if (nextNodeDirection == 0)
            {
                platformNode.left = nextFailNode;
            }
            else
            {
                platformNode.right = nextFailNode;
            }
        }
        else
        {
            nextLink.isEnabled = true;
            if (nextNodeDirection == 0)
            {
                platformNode.left = nextNode;
            }
            else
            {
                platformNode.right = nextNode;
            }
        }
       
    }

    private void EnablePreviousLink()
    {
        previousLink.isEnabled = true;
        previousNode.left = platformNode;
    }
    /// <summary>
    /// Mirrors EnableFailPreviousLink's fallback: with no fail node, previousNode links straight to
    /// the platform in both positions.
    /// </summary>
    private void EnableFailPreviousLink()
    {
        if (previousFailLink != null)
        {
            previousFailLink.isEnabled = true;
            previousNode.left = previousFailNode;
            previousLink.isEnabled = false;
        }
        else
        {
            previousLink.isEnabled = true;
            previousNode.left = platformNode;
        }
          
    }
    #endregion
    public override void update()
    {
        base.update();
        if (stopped == false )
        {
            if (inTransition == false)
            {
                delayBetweenPos -= Time.deltaTime;
                if (delayBetweenPos <= 0)
                {
                }
            }
        }

        // Runs every frame even when stopped, so the node and particles track the clip. For
        // example clip x 100, platform child x 40 and node child x 5 put the node at x 145.
        logicParticle.x = platformAnim.visualMc.x + platformMC.x;
        logicParticle.y = platformAnim.visualMc.y + platformMC.y;
        platformNode.x = platformAnim.visualMc.x + platformMC.x + platformNodeMC.x;
        platformNode.y = platformAnim.visualMc.y + platformMC.y + platformNodeMC.y;

        if (heroFollowNode)
        {
            logicMapVolcan_Part1.actorMapLogic.heroCursor.physicComponent.stopMovement();
            logicMapVolcan_Part1.logicNavigateInMap.quickPlaceHeroOnNode(platformNode);
        }

    }

    /// <summary>
    /// Called from outside to start the next move; ignored while the platform is frozen.
    /// </summary>
    internal void movePlatform()
    {
        if ( stopped )
        {
            return;
        }
        GotoNextPos();
    }
    /// <summary>
    /// Same sum update gives logicParticle.x.
    /// </summary>
    public float getXForParticle()
    {
        return platformAnim.visualMc.x + platformMC.x;
    }
    public float getYForParticle()
    {
        return platformAnim.visualMc.y + platformMC.y ;
    }
    /// <summary>
    /// If the hero leaves previousNode heading for the platform, the platform and its animation
    /// freeze until the hero lands.
    /// </summary>
    private void leavePrevNode()
    {
        if (logicMapVolcan_Part1.logicNavigateInMap.gotoNode == platformNode)
        {
            stopped = true;
            platformAnim.enabled = false;
        }
    }
    private void ReachPlatformNode()
    {
        stopped = false;
        platformAnim.enabled = true;

        heroFollowNode = true;
    }
    /// <summary>
    /// Freezes the platform unless the hero heads to nextNode, or, with specialNext set, back to
    /// previousNode.
    /// </summary>
    private void LeavePlatformNode()
    {
        heroFollowNode = false;
        if (specialNext && logicMapVolcan_Part1.logicNavigateInMap.gotoNode == previousNode)
        {
            return;
        }
        if (logicMapVolcan_Part1.logicNavigateInMap.gotoNode != nextNode)
        {
            stopped = true;
            platformAnim.enabled = false;
        }
        
    }
    #region Fail
    /// <summary>
    /// Freezes the platform and plays the lava crash that returns the hero to previousNode;
    /// EndPreviousFail resumes movement.
    /// </summary>
    private void ReachPreviousFailNode()
    {
        stopped = true;
        platformAnim.enabled = false;

        LogicPlayerCrashFromLava crash = new LogicPlayerCrashFromLava(logicMapVolcan_Part1, previousNode, EndPreviousFail  );
        animCrash( crash );
    }

    private void EndPreviousFail()
    {
        stopped = false;
        platformAnim.enabled = true;
    }
    /// <summary>
    /// The crash returns the hero to platformNode; riding is off during the crash and turned back
    /// on in EndNextFail.
    /// </summary>
    private void ReachNextFailNode()
    {
        stopped = true;
        platformAnim.enabled = false;
        heroFollowNode = false;
        LogicPlayerCrashFromLava crash = new LogicPlayerCrashFromLava(logicMapVolcan_Part1, platformNode, EndNextFail );
        animCrash(crash);
    }
    private void animCrash(LogicPlayerCrashFromBridge crash)
    {
        crash.CrashPlayer();
    }
    private void EndNextFail()
    {
        stopped = false;
        platformAnim.enabled = true;
        heroFollowNode = true;
    }
    #endregion
}
