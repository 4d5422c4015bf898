/*
 * Runs the friend scene in stages driven by CAVERN_2, CAVERN_3 and CAVERN_4 progress. A newly
 * completed CAVERN_2 plays the free cutscene, and a newly completed CAVERN_3 plays the hug
 * cutscene. HugIdle registers an exit trigger that starts the love sequence. It then waits in
 * update for any button, and the leaving sequence chains node triggers: node 4 of
 * nodeCavernMiddle, then node 12. A single dark-hole effect and one position point are shared
 * across these stages. A camera follower made in the constructor is enabled and re-pointed for
 * each cutscene.
 */
using UnityEngine;


public class ActorFriendSection : LogicCompleteNode
{
    LogicMapCavern logicMapCavern;
    MetaMapLink linkToActivate;
    MetaMapNode nodeAfterFree;
    MetaMapNode springNodeToUnlock;
    LogicEnterNodeGeneric logicEnterLove;
    LogicEnterNodeGeneric logicEnterLeaveFriend;
    LogicEnterNodeGeneric logicEnterLeaveSection;
    /// <summary>
    /// Set true only when the dark hole's intro animation ends in AfterDarkHoleIn; update polls
    /// input only while it is set.
    /// </summary>
    bool inLoveLoop = false;

    GameEffect friendVisual;
    GameEffect darkHole;
    /// <summary>
    /// Written by EnterTheLove and LeaveFriendSection, and read by DarkHoleIn, DarkHoleOut and
    /// DarkHoleIn2, so the hole appears where the last setter placed it.
    /// </summary>
    Point darkHolePos;

    LogicCamFollowMovieClip logicCam;

    JukeboxSfxComponent pianoMusic;


    public MovieClip loveDarkHole
    {
        get
        { return (MovieClip)friendVisual.renderComponent.animView.visual.getChildByName("loveDarkHole"); }
    }
    public MovieClip endDarkHole
    {
        get
        { return (MovieClip)friendVisual.renderComponent.animView.visual.getChildByName("endDarkHole"); }
    }
    public MovieClip camFollowMc
    {
        get
        { return (MovieClip)friendVisual.renderComponent.animView.anim.getChildByName("camFollowMc"); }
    }

    public ActorFriendSection(MovieClip parent, LogicMapCavern i_LogicMapCavern, MetaMapLink i_Link, MetaMapNode i_NodeAfterFree)
    {
        logicMapCavern = i_LogicMapCavern;
        friendVisual = GameEffect.createFx(parent, ModelFlashAnimationEnum.FX_FRIENDSECTION_IDLE, 0, 0);
        linkToActivate = i_Link;
        linkToActivate.isEnabled = false;
        nodeAfterFree = i_NodeAfterFree;
        // Node 1 of the link is the spring node, kept hidden until ShowSpringNode runs.
        springNodeToUnlock = i_Link.getNode1();
        springNodeToUnlock.visual.visible = false;
        darkHolePos = new Point();

        // The follower is created disabled, using the child from the idle animation. Each cutscene
        // assigns camFollowMc again because the getter reads the animation set at that moment.
        logicCam = logicMapCavern.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;
    }

    public override void destroy()
    {
        base.destroy();
        if (friendVisual != null)
        {
            friendVisual.destroy();
        }
        if (darkHole != null)
        {
            darkHole.destroy();
            darkHole = null;
        }
    }

    public override void update()
    {
        base.update();
        if (inLoveLoop)
        {
            if (InputManager.IsAnyButtonPressed())
            {
                // LoveOut runs before the flag is cleared, and clearing it makes one press trigger
                // the exit only once.
                LoveOut();
                inLoveLoop = false;
            }
        }
    }

    public override void refresh()
    {
        base.refresh();
        MetaSongProgress cavern2progress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.CAVERN_2);
        MetaSongProgress cavern3progress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.CAVERN_3);
        MetaSongProgress cavern4progress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.CAVERN_4);
        // Later stages are checked first so the most advanced state wins. Example: CAVERN_3
        // completed earlier and CAVERN_4 neither completed nor last entered gives HugIdle.
        if (cavern4progress.isCompleted() || cavern4progress.isLastEntered())
        {
            // Once CAVERN_4 is completed or was the last level entered, the friend is simply
            // hidden.
            friendVisual.renderComponent.animView.visual.visible = false;
        }
        else if (cavern3progress.isCompletedButNotNew())
        {
            HugIdle();
        }
        else if (cavern2progress.isCompletedButNotNew())
        {
            FreeIdle();
        }
        else
        {
            friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_IDLE);
        }
    }

    public override void checkNewlyComplete()
    {
        base.checkNewlyComplete();
        MetaSongProgress cavern2progress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.CAVERN_2);
        MetaSongProgress cavern3progress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.CAVERN_3);


        // Because of the else-if, at most one cutscene starts per call, and CAVERN_2 takes
        // precedence.
        if (cavern2progress.isNewlyCompleted())
        {
            friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_FREE);
            friendVisual.renderComponent.animView.addEndCallback(new Callback(FreeIdle));
            // Frame callbacks follow: at 106 the cage breaks (shake 40, 40); at 340, 388 and 434
            // the jumps shake 25 on one axis; at 487 the hidden hero is moved to nodeAfterFree.
            friendVisual.renderComponent.animView.addCallbackOnFrame(new Callback(HidePlayer), 487);
            friendVisual.renderComponent.animView.addCallbackOnFrame(new Callback(ShakeCamFromJump), 340);
            friendVisual.renderComponent.animView.addCallbackOnFrame(new Callback(ShakeCamFromJump), 388);
            friendVisual.renderComponent.animView.addCallbackOnFrame(new Callback(ShakeCamFromJump), 434);
            friendVisual.renderComponent.animView.addCallbackOnFrame(new Callback(shakeCamFromCageBroken), 106);

            // The hero stays hidden and navigation stays off until FreeIdle, the end callback,
            // restores both.
            logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
            logicMapCavern.logicNavigateInMap.enabled = false;
            logicCam.visual = camFollowMc;
            logicCam.enabled = true;
            logicMapCavern.logicCamBreath.stopBreath();
        }
        else if (cavern3progress.isNewlyCompleted())
        {
            friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_HUG);
            // The ambience is turned down for the cutscene and brought back in HugIdle.
            logicMapCavern.logicMusic.logicMusicAmbience.fadeVolumeForCutscene();
            friendVisual.renderComponent.animView.addEndCallback(new Callback(HugIdle));
            // Frame 387 reveals the spring early. HugIdle calls ShowSpringNode as well, so the
            // refresh path also shows it.
            friendVisual.renderComponent.animView.addCallbackOnFrame(new Callback(ShowSpringNode), 387);
            logicMapCavern.logicNavigateInMap.enabled = false;
            logicCam.visual = camFollowMc;
            logicCam.enabled = true;
            logicMapCavern.logicCamBreath.stopBreath();
        }
    }

    void shakeCamFromCageBroken()
    {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 40, 40);
    }
    void ShakeCamFromJump()
    {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 25, 0);
    }
    void HidePlayer()
    {
        logicMapCavern.logicNavigateInMap.setPosOfHeroOnNode(nodeAfterFree);
    }

    void FreeIdle()
    {
        friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_FREE_IDLE);
        logicMapCavern.logicNavigateInMap.enabled = true;
        logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
        logicCam.enabled = false;
        // Only this restore path guards logicCamBreath against null.
        if (logicMapCavern.logicCamBreath != null)
        {
            logicMapCavern.logicCamBreath.startBreath();
        }
    }

    void ShowSpringNode()
    {
        springNodeToUnlock.visual.visible = true;
    }

    void HugIdle()
    {
        friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_HUG_IDLE);
        logicMapCavern.logicNavigateInMap.enabled = true;
        linkToActivate.isEnabled = true;
        ShowSpringNode();
        // LogicExitNode calls EnterTheLove only when the hero leaves node 1 heading for node 2.
        // Each HugIdle call registers a new trigger.
        logicEnterLove = new LogicExitNode(linkToActivate.getNode1(), linkToActivate.getNode2(), new Callback(EnterTheLove));
        logicMapCavern.logicEnterNodes.addLogicEnternode(logicEnterLove);
        logicCam.enabled = false;
        logicMapCavern.logicCamBreath.startBreath();
        logicMapCavern.logicMusic.logicMusicAmbience.fadeVolumeBackToNormal();
    }
    public void EnterTheLove()
    {
        friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_LOVE_LOOP_IN);
        friendVisual.renderComponent.animView.addCallbackOnFrame(new Callback(DarkHoleIn), 320);
        // The hole position is the friend visual's position plus the loveDarkHole child's offset.
        // Example: visual at (100, 50) and child at (20, -10) gives (120, 40).
        darkHolePos.x = friendVisual.renderComponent.animView.visual.x + loveDarkHole.x;
        darkHolePos.y = friendVisual.renderComponent.animView.visual.y + loveDarkHole.y;
        friendVisual.renderComponent.animView.addEndCallback(new Callback(EndIn));
        logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
        logicMapCavern.logicNavigateInMap.enabled = false;
        // The trigger removes itself so the love sequence starts only once.
        logicMapCavern.logicEnterNodes.removeLogicEnternode(logicEnterLove);
        logicCam.visual = camFollowMc;
        logicCam.enabled = true;
        logicMapCavern.logicCamBreath.stopBreath();
        logicMapCavern.camSpot0.visible = false;
        logicMapCavern.logicMusic.logicMusicAmbience.fadeVolumeForCutscene();
    }

    void DarkHoleIn()
    {
        // The effect is created on first use; later calls reuse it, move it to darkHolePos and
        // restart its animation.
        if (darkHole == null)
        {
            darkHole = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_DARK_HOLE_TRANSITION_ITS_OVER, darkHolePos.x, darkHolePos.y);
        }
        darkHole.px = darkHolePos.x;
        darkHole.py = darkHolePos.y;
        darkHole.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_DARK_HOLE_TRANSITION_ITS_OVER);
        darkHole.renderComponent.animView.gotoAndPlay(1);
        darkHole.renderComponent.animView.addEndCallback(new Callback(AfterDarkHoleIn));

        // The loop's volume is forced to 0 and pushed with refresh, and fadeTo(1, 300) is the fade
        // requested toward full volume.
        pianoMusic = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_ISLAND_RAIN_OUTSIDE_LOOP, actor, true);
        pianoMusic.fadeTo(1, 300);
        pianoMusic.sfxView.volume = 0;
        pianoMusic.sfxView.refresh();
    }
    void AfterDarkHoleIn()
    {
        // The hole is held on its last frame. Only then does input start ending the love loop.
        darkHole.renderComponent.animView.gotoAndStopLastFrame();
        inLoveLoop = true;
    }
    void DarkHoleOut()
    {
        if (darkHole == null)
        {
            darkHole = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_DARK_HOLE_TRANSITION, darkHolePos.x, darkHolePos.y);
        }
        darkHole.px = darkHolePos.x;
        darkHole.py = darkHolePos.y;
        darkHole.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_DARK_HOLE_TRANSITION);
        // Unlike the intro, this transition starts from frame 30.
        darkHole.renderComponent.animView.gotoAndPlay(30);
        darkHole.renderComponent.animView.addEndCallback(new Callback(AfterDarkHoleOut));
        darkHole.refresh();

        logicMapCavern.logicCamBreath.startBreath();
    }
    void AfterDarkHoleOut()
    {
        darkHole.renderComponent.animView.gotoAndStopLastFrame();
    }

    public void EndIn()
    {
        // The ambience fades to 0 over 120, and the love-in animation is held on its last frame
        // while update waits for a button.
        logicMapCavern.logicMusic.logicMusicAmbience.fadeTo(0, 120);
        friendVisual.renderComponent.animView.gotoAndStopLastFrame();
    }
    void LoveOut()
    {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50);
        JukeBox.playSound(ModelSoundEnum.ID_SFX_EXPLOSION_5);
        if (pianoMusic != null)
        {
            pianoMusic.stop();
        }
        friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_LOVE_LOOP_OUT);
        friendVisual.renderComponent.animView.addCallbackOnFrame(new Callback(DarkHoleOut), 30);
        friendVisual.renderComponent.animView.addEndCallback(new Callback(EndOut));
        // The hero and camera are placed on node 2 of nodeCavernMiddle before the exit animation
        // plays.
        logicMapCavern.placeHeroAndCamOnNode(logicMapCavern.nodeCavernMiddle.getAt(2));

        logicCam.visual = camFollowMc;
        logicCam.enabled = true;
        // The follower is updated at once so the camera takes the new target immediately instead
        // of on the next update.
        logicCam.update();
        logicMapCavern.logicNavigateInMap.enabled = false;
    }
    void EndOut()
    {
        friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_LOVE_LOOP_OUT_IDLE);
        logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
        logicMapCavern.logicNavigateInMap.enabled = true;
        logicMapCavern.logicMusic.logicMusicAmbience.fadeVolumeBackToNormal();
        // Watches node 4 of nodeCavernMiddle; NoTurningBack is the only callback given.
        logicEnterLeaveFriend = new LogicEnterNodeGeneric(logicMapCavern.nodeCavernMiddle.getAt(4), null,null, NoTurningBack, null, null, null, null);
        logicMapCavern.logicEnterNodes.addLogicEnternode(logicEnterLeaveFriend);
        logicCam.enabled = false;
        logicMapCavern.logicMapCavernLight.setScaleWithEase(1.25f);
    }

    void NoTurningBack()
    {
        // Each trigger in this chain removes itself before installing the next one, which watches
        // node 12, so each fires once.
        logicMapCavern.logicEnterNodes.removeLogicEnternode(logicEnterLeaveFriend);
        friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_LOVE_MOVE);
        friendVisual.renderComponent.animView.addEndCallback(new Callback(EndMove));
        logicEnterLeaveSection = new LogicEnterNodeGeneric(logicMapCavern.nodeCavernMiddle.getAt(12),null,null, LeaveFriendSection, null, null, null, null);
        logicMapCavern.logicEnterNodes.addLogicEnternode(logicEnterLeaveSection);
    }

    void EndMove()
    {
        friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_LOVE_END_SAD);
        // The sad ending loops via recurPlay on the animation.
        friendVisual.renderComponent.animView.recurPlay(friendVisual.renderComponent.animView.anim);
    }

    void LeaveFriendSection()
    {
        logicMapCavern.logicEnterNodes.removeLogicEnternode(logicEnterLeaveSection);
        logicMapCavern.logicNavigateInMap.enabled = false;
        logicMapCavern.logicCamStatic.enabled = false;
        friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_LOVE_TRANSITION);
        // Frame 45 opens the hole at the endDarkHole offset computed below; frame 275 plays the
        // closing transition.
        friendVisual.renderComponent.animView.addCallbackOnFrame(new Callback(DarkHoleIn2), 45);
        darkHolePos.x = friendVisual.renderComponent.animView.visual.x + endDarkHole.x;
        darkHolePos.y = friendVisual.renderComponent.animView.visual.y + endDarkHole.y;
        friendVisual.renderComponent.animView.addCallbackOnFrame(new Callback(DarkHoleOut), 275);
        friendVisual.renderComponent.animView.addEndCallback(new Callback(AfterTransition));

        // Node 1 of nodeCavernSaveCube is hidden for the rest of the scene.
        logicMapCavern.nodeCavernSaveCube.getAt(1).visual.visible = false;
    }
    void DarkHoleIn2()
    {
        if (darkHole == null)
        {
            darkHole = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_DARK_HOLE_TRANSITION_ITS_OVER, darkHolePos.x, darkHolePos.y);
        }
        darkHole.px = darkHolePos.x;
        darkHole.py = darkHolePos.y;
        darkHole.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_DARK_HOLE_TRANSITION_ITS_OVER);
        darkHole.renderComponent.animView.gotoAndPlay(1);
        darkHole.renderComponent.animView.addEndCallback(new Callback(AfterDarkHoleIn2));
    }
    void AfterDarkHoleIn2()
    {
        darkHole.renderComponent.animView.gotoAndStopLastFrame();
    }

    void AfterTransition()
    {
        logicMapCavern.logicCamStatic.enabled = true;
        // The static camera jumps to the nearest spot, and node 15 of nodeCavernMiddle becomes the
        // selected node.
        logicMapCavern.logicCamStatic.quickChangeToNearSpot();
        logicMapCavern.logicNavigateInMap.enabled = true;
        logicMapCavern.logicNavigateInMap.selectNode(logicMapCavern.nodeCavernMiddle.getAt(15));
        friendVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FRIENDSECTION_LOVE_END_SAD);
        friendVisual.renderComponent.animView.recurPlay(friendVisual.renderComponent.animView.anim);
        // The friend visual is hidden once the transition finishes, and a colour flash plays over
        // the change.
        friendVisual.renderComponent.animView.visual.visible = false;
        EffectFlashColor.create(0u,60);

    }
}
