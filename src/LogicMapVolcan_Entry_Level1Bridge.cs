/*
 * Runs the floating node that carries the hero over lava to volcano entry level 1, along with the
 * level-entry and bridge-opening animations. refresh chooses a state from story progress. It
 * either finishes everything at once, places the node at its destination for a hero who last
 * entered level 1, or waits with a jump handler on island node 2. After StartFloatingNode, update
 * waits five seconds, drifts the node right until it reaches the entry clip's x, and bobs it on
 * the lava surface. CheckJump then either plays the entry and fades into the level, or sets up a
 * burn. checkNewlyComplete plays the bridge animation that links nodes 2 and 3.
 */
using UnityEngine;

/// <summary>
/// The two LogicGotoFrame clips and the follow camera are added to the shared map actor, not to
/// this component.
/// </summary>
public class LogicMapVolcan_Entry_Level1Bridge : LogicCompleteNode
{
    private MovieClip navigateNode;
    private LogicGotoFrame logicFrame_EnterLevel;
    private LogicEnterNodeGeneric jumpInLevel;
    private LogicEnterNodeGeneric burn;
    private LogicEnterNodeGeneric jumpSuccess;
    private LogicGotoFrame logicFrame_CompleteLevel;
    private LogicMapVolcan_Entry logicMapVolcan_Entry;
    private LogicCamFollowMovieClip logicCam;
    /// <summary>
    /// True only while the node is waiting or drifting; arrival clears it.
    /// </summary>
    private bool floatingNode;
    /// <summary>
    /// Seconds left before drifting begins; update counts it down with Time.deltaTime.
    /// </summary>
    private float delayBeforeArrive;
    /// <summary>
    /// Set once the node reaches the entry clip's x; CheckJump reads it to choose success or burn.
    /// </summary>
    private bool nodeAsArrived;
    /// <summary>
    /// Target y for bobbing, recomputed from the lava surface each update.
    /// </summary>
    private float gotoY;

    public LogicMapVolcan_Entry_Level1Bridge(LogicMapVolcan_Entry i_LogicMapVolcan_Entry, MovieClip i_NavigateNode, MovieClip i_EnterLevel, MovieClip i_CompleteLevel)
    {
        logicMapVolcan_Entry = i_LogicMapVolcan_Entry;

        navigateNode = i_NavigateNode;
        logicFrame_EnterLevel = new LogicGotoFrame(1, i_EnterLevel);
        logicMapVolcan_Entry.actor.addComponent(logicFrame_EnterLevel);
        logicFrame_CompleteLevel = new LogicGotoFrame(1, i_CompleteLevel);
        logicMapVolcan_Entry.actor.addComponent(logicFrame_CompleteLevel);
        floatingNode = false;
        delayBeforeArrive = 0;
        nodeAsArrived = false;
        // camFollowMc reads from logicFrame_CompleteLevel, which must already exist at this point.
        logicCam = logicMapVolcan_Entry.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;
    }

    public void StartFloatingNode()
    {
        floatingNode = true;
        delayBeforeArrive = 5;
        gotoY = navigateNode.y;
    }

    public override void update()
    {
        base.update();
        if (floatingNode == true)
        {
            if (delayBeforeArrive > 0)
            {
                delayBeforeArrive -= Time.deltaTime;
            }
            else
            {
                // Drifts at 50 units per second. A node 200 units short arrives after 4 seconds of
                // drift, plus the 5-second delay. Overshoot is snapped back to the exact target x.
                navigateNode.x += 50 * Time.deltaTime;
                if (navigateNode.x >= logicFrame_EnterLevel.visualMc.x)
                {
                    navigateNode.x = logicFrame_EnterLevel.visualMc.x;
                    floatingNode = false;
                    nodeAsArrived = true;
                }
            }
        }
        // Bobbing stops once jumpSuccess exists, so the node holds the y that CheckJump copied to
        // the entry clip.
        if (jumpSuccess == null)
        {
            float newGoto = logicMapVolcan_Entry.fxWater.getYat(navigateNode.x);
            // float.MinValue from getYat is treated as no surface sample, and the node's y is left
            // alone.
            if (newGoto != float.MinValue)
            {
                // The target is 10 above the surface sample. The node moves at most 1 unit per
                // update and stops once within 1. For example, y 100 toward target 96 goes 99, 98,
                // 97, then holds at 97.
                gotoY = newGoto - 10;
                float dist = Mathf.Abs(gotoY - navigateNode.y);
                if (dist > 1)
                {
                    if (gotoY < navigateNode.y)
                    {
                        navigateNode.y = Mathf.Clamp(navigateNode.y - 1, gotoY, float.MaxValue);
                    }
                    else
                    {
                        navigateNode.y = Mathf.Clamp(navigateNode.y + 1, float.MinValue, gotoY);
                    }
                }
            }
            // The level 1 map node follows the float vertically, so entering it lines up with the
            // drawn node.
            logicMapVolcan_Entry.nodeIslandLevel1.y = navigateNode.y;
        }
    }

    /// <summary>
    /// Used when the hero last entered level 1 without completing it: the node starts at its
    /// destination, so the next jump succeeds straight away.
    /// </summary>
    private void PrepareJump()
    {
        navigateNode.x = logicFrame_EnterLevel.visualMc.x;
        floatingNode = false;
        nodeAsArrived = true;
        navigateNode.visible = true;
        // CheckJump is given in the fifth slot of LogicEnterNodeGeneric for island node 2.
        jumpInLevel = new LogicEnterNodeGeneric(logicMapVolcan_Entry.nodeIsland.getAt(2), null, null, null, CheckJump, null, null, null);
        logicMapVolcan_Entry.logicEnterNodes.addLogicEnternode(jumpInLevel);
        logicFrame_EnterLevel.frame = 1;
        logicFrame_EnterLevel.quickGoto();
        logicFrame_EnterLevel.invisibleOnFirstFrame = true;
        logicFrame_CompleteLevel.frame = 1;
        logicFrame_CompleteLevel.quickGoto();
    }

    override public void refresh()
    {
        base.refresh();
        MetaSongProgress metaSongLevel1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_1);
        MetaSongProgress metaSongLevel2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_2);
        MetaSongProgress metaSongLevel3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_3);
        MetaSongProgress metaSongLevel4 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_4);
        // Checked first so that any finished state wins over the jump states below.
        if (metaSongLevel2.isCompleted() || metaSongLevel3.isCompleted() || metaSongLevel4.isCompleted() || metaSongLevel1.isCompletedButNotNew())
        {
            Complete();
        }
        else if (metaSongLevel1.isCompleted() == false && metaSongLevel1.isLastEntered())
        {
            PrepareJump();
        }
        else
        {
            // When level 1 is completed but still new, the node is hidden and both clips reset to
            // frame 1. checkNewlyComplete can then play the bridge animation from the start.
            if (metaSongLevel1.isCompleted())
            {
                navigateNode.visible = false;
            }
            else
            {

                navigateNode.visible = true;
                jumpInLevel = new LogicEnterNodeGeneric(logicMapVolcan_Entry.nodeIsland.getAt(2), null, null, null, CheckJump, null, null, null);
                logicMapVolcan_Entry.logicEnterNodes.addLogicEnternode(jumpInLevel);
            }
            logicFrame_EnterLevel.frame = 1;
            logicFrame_EnterLevel.quickGoto();
            logicFrame_EnterLevel.invisibleOnFirstFrame = true;
            logicFrame_CompleteLevel.frame = 1;
            logicFrame_CompleteLevel.quickGoto();
        }
    }

    private void CheckJump()
    {
        // Success needs the node to have arrived; jumping earlier lands the hero in lava.
        if (nodeAsArrived == true)
        {
            logicMapVolcan_Entry.logicEnterNodes.removeLogicEnternode(jumpInLevel);
            // Assigning jumpSuccess also freezes the bobbing in update.
            jumpSuccess = new LogicEnterNodeGeneric(logicMapVolcan_Entry.nodeIslandLevel1, EnterLevelSuccessfully, null, null, null, null, null, null);
            logicMapVolcan_Entry.logicEnterNodes.addLogicEnternode(jumpSuccess);
            // Aligns the entry animation with the node's current bobbing height.
            logicFrame_EnterLevel.visualMc.y = navigateNode.y;
            logicFrame_EnterLevel.invisibleOnFirstFrame = false;
            logicFrame_EnterLevel.frame = logicFrame_EnterLevel.visualMc.totalFrames;
            // Playing to the last frame leads to EndEnterLevel, which fades to black and then to
            // toIngame.
            logicFrame_EnterLevel.callbackOnReach = new Callback(EndEnterLevel);
            logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
        }
        else
        {
            // The burn waits until the hero reaches the level 1 node; navigation is locked in both
            // branches.
            burn = new LogicEnterNodeGeneric(logicMapVolcan_Entry.nodeIslandLevel1, Burn, null, null, null, null, null, null);
            logicMapVolcan_Entry.logicEnterNodes.addLogicEnternode(burn);
            logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
        }
    }

    private void EnterLevelSuccessfully()
    {
        logicMapVolcan_Entry.actorMapLogic.heroCursor.heroRenderer.Show(false);
        logicMapVolcan_Entry.logicEnterNodes.removeLogicEnternode(jumpSuccess);
    }

    private void EndEnterLevel()
    {
        logicFrame_EnterLevel.invisibleOnFirstFrame = false;
        logicFrame_EnterLevel.invisibleOnLastFrame = true;
        EffectFlashColorFadeIn.create(0x000000, 60, new Callback(toIngame));
    }

    private void toIngame()
    {
        MetaSongProgress metaSongLevel1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_1);
        // If no UI_Map is open, the fade ends without entering the level.
        UI_Map uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (uiMap != null)
        {
            uiMap.toIngame(metaSongLevel1);
        }
    }

    private void Burn()
    {
        logicMapVolcan_Entry.logicEnterNodes.removeLogicEnternode(burn);
        // The crash is built against island node 2.
        LogicPlayerCrashFromLava logicPlayerCrashFromLava = new LogicPlayerCrashFromLava(logicMapVolcan_Entry, logicMapVolcan_Entry.nodeIsland.getAt(2), EndBurn);
        logicPlayerCrashFromLava.CrashPlayer();
        logicMapVolcan_Entry.fxWater.crashPlayer();
    }

    private void EndBurn()
    {
    }

    override public void checkNewlyComplete()
    {
        base.checkNewlyComplete();
        MetaSongProgress metaSongLevel1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_1);
        // Runs only on the first check after level 1 is completed; later visits go through refresh
        // and Complete.
        if (metaSongLevel1.isNewlyCompleted())
        {
            logicFrame_CompleteLevel.frame = logicFrame_CompleteLevel.visualMc.totalFrames;
            // Along the bridge clip, the unlock sound plays at frame 175, the hero moves to node 3
            // at 235, and BridgeOpened runs at the last frame.
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(PlayerToNode3), 235, logicFrame_CompleteLevel.visualMc);
            logicFrame_CompleteLevel.callbackOnReach = new Callback(BridgeOpened);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_ISLAND_PRINOMEX_PATH_UNLOCK), 175, logicFrame_CompleteLevel.visualMc);
            logicMapVolcan_Entry.fxWater.fakeWaveMedium(10, 1.5f);
            logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
            logicCam.visual = camFollowMc;
            logicCam.enabled = true;
            // Every other camera is switched off so that logicCam alone frames the bridge until
            // BridgeOpened.
            logicMapVolcan_Entry.actorMapLogic.cameraLogic.enabled = false;
            logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.enabled = false;
            logicMapVolcan_Entry.logicCamStatic.enabled = false;
            logicMapVolcan_Entry.actorMapLogic.heroCursor.heroRenderer.Show(false);
            logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.maxY = 2000;
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
        }
    }

    private void PlayerToNode3()
    {
        // Node 3 becomes the starting node, and nodes 3 and 2 are linked both ways. jumpToLevel1
        // is removed, so the hero walks across instead of jumping.
        logicMapVolcan_Entry.metaMapGraph.startingNode = logicMapVolcan_Entry.nodeIsland.getAt(3);
        logicMapVolcan_Entry.logicNavigateInMap.setPosOfHeroOnNode(logicMapVolcan_Entry.metaMapGraph.startingNode);
        logicMapVolcan_Entry.actorMapLogic.heroCursor.refresh();
        logicMapVolcan_Entry.nodeIsland.getAt(3).right = logicMapVolcan_Entry.nodeIsland.getAt(2);
        logicMapVolcan_Entry.nodeIsland.getAt(2).left = logicMapVolcan_Entry.nodeIsland.getAt(3);
        logicMapVolcan_Entry.logicEnterNodes.removeLogicEnternode(logicMapVolcan_Entry.jumpToLevel1);
        navigateNode.visible = false;
        logicMapVolcan_Entry.actorMapLogic.heroCursor.heroRenderer.Show(true);
        logicMapVolcan_Entry.logicNavigateInMap.enabled = false;
        logicMapVolcan_Entry.islandSpotMc.visible = false;
        logicMapVolcan_Entry.fxWater.fakeWaveMedium(10, 1.5f);
    }

    private void BridgeOpened()
    {
        // Reverses the camera, navigation and maxY changes made in checkNewlyComplete.
        logicMapVolcan_Entry.logicNavigateInMap.enabled = true;
        logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.maxY = -50;
        logicCam.enabled = false;
        logicMapVolcan_Entry.actorMapLogic.cameraLogic.enabled = true;
        logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.enabled = true;
        logicMapVolcan_Entry.logicCamStatic.enabled = true;
        logicMapVolcan_Entry.islandSpotMc.visible = false;
    }

    /// <summary>
    /// The finished state without animation: both clips are at their ends, the entry clip is
    /// hidden, and nodes are relinked as in PlayerToNode3.
    /// </summary>
    private void Complete()
    {
        navigateNode.visible = false;
        logicFrame_EnterLevel.frame = logicFrame_EnterLevel.visualMc.totalFrames;
        logicFrame_EnterLevel.quickGoto();
        logicFrame_EnterLevel.invisibleOnLastFrame = true;
        logicFrame_CompleteLevel.frame = logicFrame_CompleteLevel.visualMc.totalFrames;
        logicFrame_CompleteLevel.quickGoto();
        logicMapVolcan_Entry.nodeIsland.getAt(3).right = logicMapVolcan_Entry.nodeIsland.getAt(2);
        logicMapVolcan_Entry.nodeIsland.getAt(2).left = logicMapVolcan_Entry.nodeIsland.getAt(3);
        logicMapVolcan_Entry.logicEnterNodes.removeLogicEnternode(logicMapVolcan_Entry.jumpToLevel1);
        logicMapVolcan_Entry.islandSpotMc.visible = false;
    }

    public MovieClip camFollowMc { get { return logicFrame_CompleteLevel.visualMc.getChildByName("camFollowMc") as MovieClip; } }
}
