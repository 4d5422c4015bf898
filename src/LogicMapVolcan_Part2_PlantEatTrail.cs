/*
 * Runs the sequence in which an animated clip eats the trail under the hero. Four part-two map
 * nodes are moved every update to child clips of that animation, so the path travels with it.
 * Entering the last node arms a trigger on the third. Entering the third hands the camera to the
 * clip, takes navigation away, plays to frame 438 and schedules effects, sounds and the intense
 * music on set frames. After that the player moves while the clip runs on; falling behind a marker
 * clip forces a rewind, and leaving for part three restores the map cameras.
 */
using System.Collections.Generic;

public class LogicMapVolcan_Part2_PlantEatTrail : ActorComponent
{
    private LogicMapVolcan_Part2 logicMapVolcan_Part2;
    /// <summary>
    /// Plays the trail animation toward whatever frame is stored in its frame field, and calls
    /// callbackOnReach when it gets there. Every step of the sequence works by changing that
    /// target.
    /// </summary>
    private LogicGotoFrame logicFrame_PlantEatTrail;
    private MovieClip mcXRewind;
    /// <summary>
    /// Stage x of the rewind marker, recomputed on each active update from the clip's x plus the
    /// marker's local x. A hero at or left of this x triggers Rewind.
    /// </summary>
    private float xPosToRewind;
    private MovieClip mcEatNode0;
    private MetaMapNode EatNode0;
    private MovieClip mcEatNode1;
    private MetaMapNode EatNode1;
    private MovieClip mcEatNode2;
    private MetaMapNode EatNode2;
    private MovieClip mcEatNode3;
    private MetaMapNode EatNode3;
    /// <summary>
    /// True during the chase; it gates the push to the last frame, the hero snapping and the rewind
    /// check in update. PlantReach and AfterRewind set it; Rewind, ReachNextStep and a manual exit
    /// clear it.
    /// </summary>
    private bool active;
    private MetaMapLink linkToTrail6;
    private Hero hero;
    /// <summary>
    /// Seconds to wait, counted down with deltaTime, before the animation target is moved to the
    /// last frame. Both PlantReach and AfterRewind set it to 1.
    /// </summary>
    private float delayBeforeMove;
    private LogicEnterNodeGeneric activateBoss;
    private LogicEnterNodeGeneric activateBossSwitch;
    private LogicCamFollowMovieClip logicCam;
    private EffectShakeConstant effectShakeConstant;

    public LogicMapVolcan_Part2_PlantEatTrail(LogicMapVolcan_Part2 i_LogicMapVolcan_Part2, MovieClip i_PlantEatTrail)
    {
        logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;
        // Must exist before the mc_ and camFollowMc properties are read, because they look up
        // children of its visualMc.
        logicFrame_PlantEatTrail = new LogicGotoFrame(1, i_PlantEatTrail);
        logicMapVolcan_Part2.actor.addComponent(logicFrame_PlantEatTrail);       

        hero = logicMapVolcan_Part2.actorMapLogic.heroCursor;

        active = false;        
        mcXRewind = mc_XRewind;

        //set node
        mcEatNode0 = mc_EatNode0;
        // Nodes are paired with the EatNode child clips by list position: first, index 1, index 2,
        // last.
        EatNode0 = logicMapVolcan_Part2.nodePart2.getFirst();
        mcEatNode1 = mc_EatNode1;
        EatNode1 = logicMapVolcan_Part2.nodePart2.getAt(1);
        mcEatNode2 = mc_EatNode2;
        EatNode2 = logicMapVolcan_Part2.nodePart2.getAt(2);
        mcEatNode3 = mc_EatNode3;
        EatNode3 = logicMapVolcan_Part2.nodePart2.getLast();
    

        // Link from the last part-two node to the first part-three node. It is switched off right
        // away, and update turns it on only while the animation frame is between 787 and 870.
        linkToTrail6 = new MetaMapLink(logicMapVolcan_Part2.nodePart2.getLast(), logicMapVolcan_Part2.nodePart3.getFirst(), false, true, true);
        logicMapVolcan_Part2.metaMapGraph.graph.addLink(linkToTrail6);
        logicMapVolcan_Part2.addSpring(linkToTrail6.getNode1(), linkToTrail6.getNode2());
        linkToTrail6.isEnabled = false;

        // Entering the last node does not start the sequence. It only installs the EatNode2
        // trigger (see addBossActivateNodeLogic), so the cutscene fires on a later entry into
        // EatNode2.
        activateBossSwitch = new LogicEnterNodeGeneric(EatNode3, addBossActivateNodeLogic, null, null, null, null, null, null);
        logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(activateBossSwitch);
        // On leaving the last node, the animation is held only when navigation is heading into
        // part three.
        logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(EatNode3, null, null, ExitLastNode, null, null, null, null));
        // Reaching part three lets the animation finish and ends the chase.
        logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapVolcan_Part2.nodePart3.getFirst(), ReachNextStep, null, null, null, null, null, null));

        // Camera that tracks the clip's camFollowMc child. It stays off until ShowPlantEatTrail.
        logicCam = logicMapVolcan_Part2.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip; 
        logicCam.enabled = false;
        // Calls onEndGameplay for the move from the last part-two node to the first part-three
        // node.
        LogicExitNode endNodes = new LogicExitNode(logicMapVolcan_Part2.nodePart2.getLast(), logicMapVolcan_Part2.nodePart3.getFirst(), new Callback(onEndGameplay));
        logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(endNodes);
    }

    /// <summary>
    /// Undoes the camera changes of ShowPlantEatTrail. The clip camera goes off, the static and
    /// hero-follow cameras come back on and snap to the hero, then use slow easing (0.03 for
    /// follow, 0.02 for static) at zoom 1.
    /// </summary>
    private void onEndGameplay()
    {
        logicCam.enabled = false;
        logicMapVolcan_Part2.logicCamStatic.enabled = true;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.enabled = true;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.follow.enabled = true;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.gotoHeroQuick();
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.follow.easeX = 0.03f;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.follow.easeY = 0.03f;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.zoomAt(1f);
        logicMapVolcan_Part2.logicCamStatic.easeBetweenChange.x = 0.02f;
        logicMapVolcan_Part2.logicCamStatic.easeBetweenChange.y = 0.02f;
   
    }

    public void addBossActivateNodeLogic()
    {
        activateBoss = new LogicEnterNodeGeneric(EatNode2, ShowPlantEatTrail, null, null, null, null, null, null);
        logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(activateBoss);
        // Removing the switch means a second entry into EatNode3 cannot add another EatNode2
        // trigger.
        logicMapVolcan_Part2.logicEnterNodes.removeLogicEnternode(activateBossSwitch);
        
    }

    private void ExitLastNode()
    {
        //si le mec est parti à la main, on arrête l'anim a ce frame
        if (logicMapVolcan_Part2.logicNavigateInMap.gotoNode == logicMapVolcan_Part2.nodePart3.getFirst())
        {
            // Setting the target to currentFrame stops the clip where it is. Clearing active keeps
            // update from pushing it to the end again.
            logicFrame_PlantEatTrail.frame = logicFrame_PlantEatTrail.visualMc.currentFrame;
            active = false;
        }
    }

    private void ReachNextStep()
    {
        // Lets the animation run to its end. With active cleared, update no longer snaps the hero
        // or checks for a rewind.
        logicFrame_PlantEatTrail.frame = logicFrame_PlantEatTrail.visualMc.totalFrames;
        active = false;
    }

    public void ShowPlantEatTrail()
    {
        // Removed first so the cutscene fires once per armed trigger.
        logicMapVolcan_Part2.logicEnterNodes.removeLogicEnternode(activateBoss);

        logicCam.enabled = true;
        logicMapVolcan_Part2.logicCamStatic.enabled = false;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.enabled = false;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.follow.enabled = false;
     
        // Navigation stays off until PlantReach or AfterRewind turns it back on.
        logicMapVolcan_Part2.logicNavigateInMap.enabled = false;
        //mettre le hero sur le node EatNode2
        logicMapVolcan_Part2.logicNavigateInMap.quickPlaceHeroOnNode(EatNode2);
        ((DisplayObject)logicMapVolcan_Part2.camEatTrailMc).visible = false;


        // Jumps straight to frame 7, then plays toward 438. PlantReach runs when 438 is reached.
        logicFrame_PlantEatTrail.frame = 7;
        logicFrame_PlantEatTrail.quickGoto();
        logicFrame_PlantEatTrail.frame = 438;
        logicFrame_PlantEatTrail.callbackOnReach = new Callback(PlantReach);
        // Frame callbacks on the trail clip: splash and shake at 245, intense music at 390, sounds
        // at 249, 409 and 447, and four pull sounds at 568, 662, 757 and 871.
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback(bumpWater), 245, logicFrame_PlantEatTrail.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback(startMusicIntense), 390, logicFrame_PlantEatTrail.visualMc);


        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_PLANT_SHOW_UP_TO_EAT), 249, logicFrame_PlantEatTrail.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_GENERIC_TRANSITION_WOOSH_01), 409, logicFrame_PlantEatTrail.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_ENEMY_REACH), 447, logicFrame_PlantEatTrail.visualMc);

        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_ENEMY_PULL_PATH), 568, logicFrame_PlantEatTrail.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_ENEMY_PULL_PATH), 662, logicFrame_PlantEatTrail.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_ENEMY_PULL_PATH), 757, logicFrame_PlantEatTrail.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_ENEMY_PULL_PATH), 871, logicFrame_PlantEatTrail.visualMc);




        // This constant shake lasts until bumpWater removes it at frame 245.
        effectShakeConstant = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 10, 0);
        // The ambience fades over 120, and the intense track only starts at frame 390.
        logicMapVolcan_Part2.logicMusicSelect.fadeOutAmbience();

        JukeBox.playSound(ModelSoundEnum.SFX_HEX_EARTHQUAKE_LOOP);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_VOLCANO_LAVA_LOOP);
    }

    private void startMusicIntense()
    {
        // Runs at frame 390 and brings together a one-off shake, the intense music at 0.75 and the
        // camera breath setting for intense moments.
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50);
        logicMapVolcan_Part2.logicMusicSelect.startIntense();
        logicMapVolcan_Part2.logicCamBreath.setForIntenseMoment();
    }



    void bumpWater()
    {
        // The splash point is offset from the clip origin by 434 to the left and 292 down (192 +
        // 100). A clip at (1000, 300) gives (566, 592).
        float x = ((DisplayObject)logicFrame_PlantEatTrail.visualMc).x - 434;
        float y = ((DisplayObject)logicFrame_PlantEatTrail.visualMc).y + 192 + 100;

        logicMapVolcan_Part2.fxWater.fakeWaveMedium(x, 2);
        LogicMapVolcan_Part2_PlantFallInLava.splashBig(1, x, y);
        createLavaBump(x, y);
        // Ends the constant shake started in ShowPlantEatTrail and replaces it with a one-off 30,
        // 30 shake.
        effectShakeConstant.destroyAndRemoveFromActor();
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 30, 30);
    }

    private void createLavaBump(float x, float y)
    {
        // Big splash effect on the background layer, at scale 1 and 60 fps.
        GameEffectPlayOnce b = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_VOLCANO_BIG_SPLASH_BOAT_LAND_ANIM, x, y);
        b.renderComponent.animView.setScale(1);
        b.renderComponent.animView.fps = 60;
    }

    private void PlantReach()
    {
        // Target frame 438 has been reached, so the chase starts. After the 1 second delay, update
        // sends the animation to its last frame. The blink and respawn effect mark the return of
        // control.
        active = true;
        delayBeforeMove = 1f;
        logicMapVolcan_Part2.logicNavigateInMap.enabled = true;

        EffectBlinking.addToActor(hero, 30, 0xFFFFFF);
        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_RESPAWN1_ANIM, hero.px, hero.py);
    }

    public override void update()
    {
        base.update();
        // Nodes move before navigation updates, so the hero's goto point uses this frame's node
        // positions.
        NodeFollowMC();
        logicMapVolcan_Part2.logicNavigateInMap.UpdateGotoPoint(false);

        if (active)
        {
            // Counts down in seconds. At 60 fps, going from 1 to 0 takes about 60 updates, and
            // only after that is the target set to the last frame, again on every update.
            if (delayBeforeMove > 0)
            { 
                delayBeforeMove -= UnityEngine.Time.deltaTime;
            }
            else
            {
                logicFrame_PlantEatTrail.frame = logicFrame_PlantEatTrail.visualMc.totalFrames;
            }

            RefreshRewindPos();
            // With no destination, the hero is put back on the current node every update, so the
            // moving node carries the hero along.
            if (!logicMapVolcan_Part2.logicNavigateInMap.HasDestination)
            {
                SetHeroPosToCurrentNode();
            }

            // Rewinds only from frame 161 on, and only when hero x is at or below the marker x.
            // With the clip at x 500 and the marker at local x -200, the limit is 300, so a hero
            // at 295 rewinds. Rewind clears active, so this fires once per chase.
            if (logicFrame_PlantEatTrail.visualMc.currentFrame >= 161 && hero.px <= xPosToRewind)
            {
                Rewind();
            }
        }

        
        // Recomputed on every update, even when not active. The exit to part three is usable only
        // for frames 787 to 870 inclusive.
        if (logicFrame_PlantEatTrail.visualMc.currentFrame >= 787 && logicFrame_PlantEatTrail.visualMc.currentFrame <= 870)
        {
            linkToTrail6.isEnabled = true;
        }
        else
        {
            linkToTrail6.isEnabled = false;
        }

    }
    private void NodeFollowMC()
    {
        // Each node goes to the clip position plus its child clip's local position, so the nodes
        // ride along with the animation.
        EatNode0.SetPosition(((DisplayObject)logicFrame_PlantEatTrail.visualMc).x + ((DisplayObject)mcEatNode0).x, ((DisplayObject)logicFrame_PlantEatTrail.visualMc).y + ((DisplayObject)mcEatNode0).y);
        EatNode1.SetPosition(((DisplayObject)logicFrame_PlantEatTrail.visualMc).x + ((DisplayObject)mcEatNode1).x, ((DisplayObject)logicFrame_PlantEatTrail.visualMc).y + ((DisplayObject)mcEatNode1).y);
        EatNode2.SetPosition(((DisplayObject)logicFrame_PlantEatTrail.visualMc).x + ((DisplayObject)mcEatNode2).x, ((DisplayObject)logicFrame_PlantEatTrail.visualMc).y + ((DisplayObject)mcEatNode2).y);
        EatNode3.SetPosition(((DisplayObject)logicFrame_PlantEatTrail.visualMc).x + ((DisplayObject)mcEatNode3).x, ((DisplayObject)logicFrame_PlantEatTrail.visualMc).y + ((DisplayObject)mcEatNode3).y);
    }

    private void RefreshRewindPos()
    {
        xPosToRewind = ((DisplayObject)logicFrame_PlantEatTrail.visualMc).x + ((DisplayObject)mcXRewind).x;
    }

    private void SetHeroPosToCurrentNode()
    {
        logicMapVolcan_Part2.logicNavigateInMap.quickPlaceHeroOnNode(logicMapVolcan_Part2.logicNavigateInMap.currentNode);
    }

    private void Rewind()
    {        
        // Cleared first so update stops all chase checks until AfterRewind.
        active = false;

        List<LogicGotoFrame> lAnimList = new List<LogicGotoFrame>();
        lAnimList.Add(logicFrame_PlantEatTrail);
        // Hands the trail animation, frame 438 (where PlantReach gave control back) and the
        // intense music component to LogicRewindMap, which calls AfterRewind when it is done.
        LogicRewindMap.addToActor(logicMapVolcan_Part2, actor, new Callback(AfterRewind), lAnimList, 438, logicMapVolcan_Part2.logicMusicSelect.logicMusicIntense.musicComponent);

        // Navigation, both cameras and the hero's rendering are switched off, and the hero is
        // stopped while the death effect and the rewind play.
        logicMapVolcan_Part2.logicNavigateInMap.enabled = false;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.enabled = false; ;
        logicMapVolcan_Part2.logicCamStatic.enabled = false;
        hero.heroRenderer.Show(false);
        hero.physicComponent.stopMovement();

        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_DIE_ANIM, hero.px, hero.py);
        JukeBox.playSound(ModelSoundEnum.ID_SFX_EXPLOSION_5);
    }

    private void AfterRewind()
    {

        //on tp le hero et la cam au noeud 2
        delayBeforeMove = 1;
        // Restores the same chase state as PlantReach: active, with 1 second before the animation
        // is pushed on.
        active = true;
        logicMapVolcan_Part2.placeHeroAndCamOnNode(logicMapVolcan_Part2.nodePart2.getAt(2));
        hero.physicComponent.stopMovement();

        //On rend au joueur le control de la navigation
        logicMapVolcan_Part2.logicNavigateInMap.enabled = true;
        // Makes the hero visible again after Rewind hid it.
        logicMapVolcan_Part2.actorMapLogic.heroCursor.heroRenderer.Show(true);

        EffectBlinking.addToActor(hero, 30, 0xFFFFFF);
        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_RESPAWN1_ANIM, hero.px, hero.py);


    }

    /// <summary>
    /// These child clips are looked up by name on every access. The constructor reads the node and
    /// marker clips once into fields.
    /// </summary>
    MovieClip mc_EatNode0
    {
        get
        {
            return (MovieClip)logicFrame_PlantEatTrail.visualMc.getChildByName("EatNode0");
        }
    }

    MovieClip mc_EatNode1
    {
        get
        {
            return (MovieClip)logicFrame_PlantEatTrail.visualMc.getChildByName("EatNode1");
        }
    }

    MovieClip mc_EatNode2
    {
        get
        {
            return (MovieClip)logicFrame_PlantEatTrail.visualMc.getChildByName("EatNode2");
        }
    }

    MovieClip mc_EatNode3
    {
        get
        {
            return (MovieClip)logicFrame_PlantEatTrail.visualMc.getChildByName("EatNode3");
        }
    }
    MovieClip mc_XRewind
    {
        get
        {
            return (MovieClip)logicFrame_PlantEatTrail.visualMc.getChildByName("mc_XRewind");
        }
    }

    public MovieClip camFollowMc
    {
        get
        {
            return (MovieClip)logicFrame_PlantEatTrail.visualMc.getChildByName("camFollowMc");
        }
    }
}
