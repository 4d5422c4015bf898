/*
 * Runs a timed elevator ride on the volcano map. start builds a ring of six nodes whose visuals
 * live inside the elevator animation, and sets up the water, parallax, background, music and
 * attack helpers. update then moves through three phases: it eases the elevator into place, lets
 * the hero move while under attack, and finally drops the elevator and fades to the next map once
 * the music passes ELEVATOR_DURATION. Attacks call Rewind on a hit, which kills the hero and
 * replays the music backward; MidRewind and AfterRewind then set init so the ride resumes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LogicMapVolcan_Elevator : LogicMap
{
    /// <summary>
    /// Compared against logicMusic.getPosition(); once reached, and with no attack running, update
    /// starts the exit sequence.
    /// </summary>
    private const float ELEVATOR_DURATION = 75000;//75000

    private LogicMapVolcan_Elevator_ParalaxManager paralaxManager;
    private LogicMapVolcan_Elevator_BG elevatorBG;

    private LogicGotoFrame speedLines;

    private Color32 BGColor = new Color32(26, 10, 16, 255);
    private GameEffect elevator;
    public FxWaterMap fxWater;

    /// <summary>
    /// init, inElevator and end mark the ride phases that update handles in order: arrival,
    /// interactive ride, exit drop.
    /// </summary>
    private bool init = false;
    private bool inElevator = false;
    private bool end = false;
    /// <summary>
    /// Grows by one each frame during the exit phase, so the drop accelerates.
    /// </summary>
    private float elevatorSpeed = 0;

    /// <summary>
    /// Seconds left before CheckAttack fires; it is reset to 2 each time it expires.
    /// </summary>
    private float attackDelay = 0;
    private List<int> attackList;

    public MetaMapNode elevatorNode0;
    public MetaMapNode elevatorNode1;
    public MetaMapNode elevatorNode2;
    public MetaMapNode elevatorNode3;
    public MetaMapNode elevatorNode4;
    public MetaMapNode elevatorNode5;

    /// <summary>
    /// While set, update re-places the hero on its current node every frame. AfterAttack and
    /// RewindAllVerticalAttacks also check this flag, so they ignore calls during a rewind or the
    /// exit.
    /// </summary>
    private Boolean followCurrentNode = false;
    private Boolean canAttack = false;
    private Boolean InAttack = false;

    private Boolean InRewind = false;
    private Boolean InMidRewind;

    /// <summary>
    /// Every vertical lava attack created here is kept so RewindAllVerticalAttacks can rewind them
    /// together; EndLavaVerticalAttacks empties it.
    /// </summary>
    private List<LogicMapVolcan_Elevator_LavaVerticalAttack> allLavaVerticalAttacks = new List<LogicMapVolcan_Elevator_LavaVerticalAttack>();

    private LogicMapVolcan_Elevator_Music logicMusic;
    public LogicMapCavernCamBreath logicCamBreath;
    private LogicMapVolcan_Elevator_RockAttackGroup logicAttack1;

    public override void start()
    {
        base.start();

        // Must exist before buildGraph, because the node visuals are looked up inside this
        // animation's nodeGroup child. It starts at y 560, and the init phase eases it down.
        elevator = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_ELEVATOR_VOLCAN, 0, 560);

        elevator.renderComponent.animView.recurPlay(elevator.renderComponent.animView.anim);

        logicMusic = new LogicMapVolcan_Elevator_Music(this);
        actor.addComponent(logicMusic);

        //Map Building
        buildGraph();
        buildAnimations();
        buildWater();

        tk2dCamera.Instance.ScreenCamera.backgroundColor = BGColor;

        // The camera is detached from the hero and set at the origin at zoom 1, so the ride is
        // framed without following anyone.
        actorMapLogic.cameraLogic.follow.actorToFollow = null;
        actorMapLogic.cameraLogic.zoomAt(1);
        logicCamStatic.enabled = false;
        CameraFlash.mainCamera.px = 0;
        CameraFlash.mainCamera.py = 0;

        attackDelay = 2;
        CreateAttackList();

        EffectRotate.addToActorAdvanced(CameraFlash.mainCamera, 0, 7.5f, 0, 3);
        EffectRotate.addToActorAdvanced(fxWater, 0, 15, 0, 5);
        // The hero is placed on node1 but stays hidden until onEndTransition shows it.
        logicNavigateInMap.setPosOfHeroOnNode(elevatorNode1);
        followCurrentNode = false;
        canAttack = false;
        InAttack = false;
        InRewind = false;
        InMidRewind = false;

        actorMapLogic.heroCursor.heroRenderer.Show(false);

        // The actor's own animation is stopped and taken off time-based play, then handed to the
        // background component, which steps its frames itself.
        actor.renderComponent.animView.stop();
        elevatorBG = new LogicMapVolcan_Elevator_BG(actor.renderComponent.animView.anim);
        actor.renderComponent.animView.timeBased = false;
        actor.addComponent(elevatorBG);

        logicAttack1 = new LogicMapVolcan_Elevator_RockAttackGroup(this);

        this.logicCamBreath = new LogicMapCavernCamBreath();
        this.logicCamBreath.dist.x = 50;
        this.logicCamBreath.dist.y = 30;
        this.logicCamBreath.effectRotate.speedRotX = 2.5f;
        this.logicCamBreath.effectRotate.speedRotX = 1;
        actor.addComponent(this.logicCamBreath);

        // The speed lines clip is driven toward frame 1; AfterRewind later sends it to 120 and
        // back.
        speedLines = new LogicGotoFrame(1, SpeedLines);
        actor.addComponent(speedLines);
    }

    /// <summary>
    /// Jolts the elevator and the hero cursor with short kickbacks, shakes the elevator, and
    /// flashes it white at 25%; the flash ignores game speed.
    /// </summary>
    public void bumpElevator()
    {
        EffectKickBack k1 = EffectKickBack.addToActor(elevator, 0, 20);
        k1.kickbackEase.y = 0.5f;

        EffectKickBackUI k2 = EffectKickBackUI.addToActor(actorMapLogic.heroCursor, actorMapLogic.heroCursor.renderComponent.animView.anim, 0, 20);
        k2.kickbackEase.y = 0.5f;

        EffectShake s1 = EffectShake.addToActor(elevator, 0, 35);

        EffectFadeOut e1 = EffectFadeOut.addToActorWithPrct(elevator, 5, 0xFFFFFF, 0.25f);
        e1.relatedToGameSpeed = false;
    }

    public override void update()
    {
        base.update();
        // The depth of all six nodes is reapplied every frame.
        elevatorNode0.SetDepthPos(2);
        elevatorNode1.SetDepthPos(2);
        elevatorNode2.SetDepthPos(2);
        elevatorNode3.SetDepthPos(2);
        elevatorNode4.SetDepthPos(2);
        elevatorNode5.SetDepthPos(2);

        if (init)
        {
            // Each frame the elevator closes 2.5% of the gap to -60, which is ten below its stop
            // at -50, so it crosses -50 rather than creeping toward it. From 560 the first step is
            // 560 + (-60 - 560) * 0.025 = 544.5. After a rewind it is already at -50, so the first
            // step gives -50.25 and the phase ends at once.
            float finalY = -50;
            float finalY2 = 190;
            elevator.py = elevator.py + ((finalY - 10) - elevator.py) * 0.025f;
            fxWater.py = fxWater.py + ((finalY2 - 10) - fxWater.py) * 0.025f;

            // On arrival both are snapped to their final heights, the interactive phase opens, and
            // the hero respawns on its node with an effect.
            if (elevator.py <= finalY)
            {
                elevator.py = finalY;
                fxWater.py = finalY2;
                init = false;
                inElevator = true;
                canAttack = true;
                followCurrentNode = false;
                UpdateHeroFollowNode();

                Hero hero = actorMapLogic.heroCursor;
                GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_RESPAWN1_ANIM, hero.px, hero.py);
                logicNavigateInMap.enabled = true;
            }
        }

        // The exit waits for any running attack (InAttack) to finish. It then shuts off navigation
        // and attacks, starts the fade and stops the music; FadeInComplete moves on to the next
        // map.
        if (inElevator && logicMusic.getPosition() >= ELEVATOR_DURATION && !InAttack)
        {
            end = true;
            followCurrentNode = true;
            inElevator = false;
            logicNavigateInMap.enabled = false;
            canAttack = false;
            EffectFlashColorFadeIn.create(0, 250, new Callback(FadeInComplete));
            logicMusic.stopMusic();
        }

        if (end)
        {
            // Elevator and water both move by elevatorSpeed per second, which rises by one each
            // frame. Once py reaches -560 the phase ends, and the early return skips hero
            // following and attacks for that frame.
            elevator.py = elevator.py - elevatorSpeed * Time.deltaTime;
            fxWater.py = fxWater.py - elevatorSpeed * Time.deltaTime;
            elevatorSpeed++;
            if (elevator.py <= -560)
            {
                end = false;
                return;
            }
        }

        if (followCurrentNode)
            UpdateHeroFollowNode();

        if (canAttack)
            CheckAttack();
    }

    /// <summary>
    /// Runs when the fade finishes: it records story progress through the elevator checkpoint, then
    /// switches to the second volcano map if a UI_Map is open.
    /// </summary>
    private void FadeInComplete()
    {
        MetaGameProgress.instance.metaStoryProgress.completeUpToSongAndIncluding(ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_ELEVATOR_OUT, true);
        UI_Map ui_map = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (ui_map != null)
            ui_map.SwitchMap(ModelMapEnum.MAP_VOLCAN_PART2);

    }

    private void UpdateHeroFollowNode()
    {
        logicNavigateInMap.setPosOfHeroOnNode(logicNavigateInMap.currentNode);
    }

    /// <summary>
    /// Releases the water, parallax, elevator effect and background component created in start.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        fxWater.destroy();
        paralaxManager.destroyAndRemoveFromActor();
        if (elevator != null)
            elevator.destroy();
        elevatorBG.destroyAndRemoveFromActor();
    }

    private void buildGraph()
    {
        // No starting node is set; start places the hero explicitly.
        metaMapGraph.startingNode = null;

        elevatorNode0 = new MetaMapNode("elevatorNode0", ModelMapEnum.MAP_VOLCAN_ELEVATOR, actorMapLogic);
        metaMapGraph.graph.addNode(elevatorNode0);
        elevatorNode0.setVisualNode(mc_elevatorNode0);

        elevatorNode1 = new MetaMapNode("elevatorNode1", ModelMapEnum.MAP_VOLCAN_ELEVATOR, actorMapLogic);
        metaMapGraph.graph.addNode(elevatorNode1);
        elevatorNode1.setVisualNode(mc_elevatorNode1);

        elevatorNode2 = new MetaMapNode("elevatorNode2", ModelMapEnum.MAP_VOLCAN_ELEVATOR, actorMapLogic);
        metaMapGraph.graph.addNode(elevatorNode2);
        elevatorNode2.setVisualNode(mc_elevatorNode2);

        elevatorNode3 = new MetaMapNode("elevatorNode3", ModelMapEnum.MAP_VOLCAN_ELEVATOR, actorMapLogic);
        metaMapGraph.graph.addNode(elevatorNode3);
        elevatorNode3.setVisualNode(mc_elevatorNode3);

        elevatorNode4 = new MetaMapNode("elevatorNode4", ModelMapEnum.MAP_VOLCAN_ELEVATOR, actorMapLogic);
        metaMapGraph.graph.addNode(elevatorNode4);
        elevatorNode4.setVisualNode(mc_elevatorNode4);

        elevatorNode5 = new MetaMapNode("elevatorNode5", ModelMapEnum.MAP_VOLCAN_ELEVATOR, actorMapLogic);
        metaMapGraph.graph.addNode(elevatorNode5);
        elevatorNode5.setVisualNode(mc_elevatorNode5);

        //Links
        metaMapGraph.createAndAddLink2(elevatorNode0, elevatorNode1);
        metaMapGraph.createAndAddLink2(elevatorNode1, elevatorNode2);
        metaMapGraph.createAndAddLink2(elevatorNode2, elevatorNode3);
        metaMapGraph.createAndAddLink2(elevatorNode3, elevatorNode4);
        metaMapGraph.createAndAddLink2(elevatorNode4, elevatorNode5);
        metaMapGraph.createAndAddLink2(elevatorNode5, elevatorNode0);
    }

    private void buildAnimations()
    {
        paralaxManager = new LogicMapVolcan_Elevator_ParalaxManager();
        actor.addComponent(paralaxManager);
    }

    private void buildWater()
    {
        fxWater = new FxWaterMap(CameraFlashContainers.instance.foreFxVisual, true, 25);
        fxWater.setAnimdId(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN_ELEVATOR);
        // The water spans x from -700 to 700, since its bounds start at its px and are 1400 wide.
        fxWater.px = -700;
        fxWater.py = 750;
        fxWater.bounds = new Assets.Plugins.jalvelixEngine.utils.Rectangle();
        fxWater.bounds.x = fxWater.px;
        fxWater.bounds.width = 1400;
        fxWater.revolutionWidth = 10;
        fxWater.revolutionHeight = 10;
    }

    private void CheckAttack()
    {
        // Counts down in seconds. When it expires, the delay resets to 2 and canAttack is cleared,
        // so the countdown stays stopped until AfterAttack sets canAttack again.
        attackDelay -= Time.deltaTime;
        if (attackDelay <= 0)
        {
            attackDelay = 2;
            canAttack = false;
            Attack();
        }
    }

    private void CreateAttackList()
    {
        // The list holds the three indexes 0, 1 and 2.
        attackList = new List<int>();

        attackList.Add(0);
        attackList.Add(1);
        attackList.Add(2);
    }

    private void Attack()
    {
    }

    /// <summary>
    /// Entry points that hand each attack kind to the shared rock attack group.
    /// </summary>
    public void attack1()
    {
        logicAttack1.createRandomAttack();
    }

    public void attackBigJump()
    {
        logicAttack1.createBigJump();
    }

    public void attackRoundSpikeFalling()
    {
        logicAttack1.createHeadAttack();
    }

    /// <summary>
    /// Position 0 uses nodes 0 and 1, position 1 uses nodes 5 and 2, and any other value, negatives
    /// included, uses nodes 4 and 3. Each attack reports back through AfterAttack and is kept in
    /// allLavaVerticalAttacks.
    /// </summary>
    private void CreateLavaVerticalAttack(int i_VerticalPosition)
    {
        LogicMapVolcan_Elevator_LavaVerticalAttack logicLavaVerticalAttack;
        if (i_VerticalPosition == 0)
        {
            logicLavaVerticalAttack = new LogicMapVolcan_Elevator_LavaVerticalAttack(this, elevatorNode0, elevatorNode1, fxWater, new Callback(AfterAttack));
        }
        else if (i_VerticalPosition == 1)
        {
            logicLavaVerticalAttack = new LogicMapVolcan_Elevator_LavaVerticalAttack(this, elevatorNode5, elevatorNode2, fxWater, new Callback(AfterAttack));
        }
        else
        {
            logicLavaVerticalAttack = new LogicMapVolcan_Elevator_LavaVerticalAttack(this, elevatorNode4, elevatorNode3, fxWater, new Callback(AfterAttack));
        }
        actor.addComponent(logicLavaVerticalAttack);
        allLavaVerticalAttacks.Add(logicLavaVerticalAttack);
    }

    /// <summary>
    /// Re-arms the attack countdown only while the hero is free to move; during an exit or rewind
    /// followCurrentNode is set and the call does nothing.
    /// </summary>
    private void AfterAttack()
    {
        if (!followCurrentNode)
        {
            canAttack = true;
            InAttack = false;
        }
    }

    public void RewindAllVerticalAttacks()
    {
        if (!followCurrentNode)
        {
            Rewind();
            for (int i = 0; i < allLavaVerticalAttacks.Count; i++)
            {
                allLavaVerticalAttacks[i].Rewind();
            }
        }
    }

    public void EndLavaVerticalAttacks()
    {
        allLavaVerticalAttacks.Clear();
    }

    /// <summary>
    /// Restarts the ride after the hero is hit. The navigation guard makes it run once per hit: it
    /// disables navigation itself, so later calls from other attacks, and calls during the init or
    /// exit phases, return early.
    /// </summary>
    public void Rewind()
    {

        if (!logicNavigateInMap.enabled)
            return;

        // Plays the music backward; MidRewind fires partway through and AfterRewind at the end.
        LogicMapCavern_Elevator_RewindMusic logicRewind = LogicMapCavern_Elevator_RewindMusic.addToActor(actor, new Callback(AfterRewind), logicMusic.musicElevator);
        logicRewind.callbackOnRewind = new Callback(MidRewind);

        JukeBox.playSound(ModelSoundEnum.ID_SFX_EXPLOSION_5);

        // Spawn detection stays off until AfterRewind turns it back on after a wait of 60.
        logicMusic.enableSpawnDetect(false);

        EffectShake s1 = EffectShake.addToActor(CameraFlash.mainCamera, 20, 20);
        // All phase flags are cleared, so until AfterRewind update only keeps the hero on its
        // node.
        canAttack = false;
        InAttack = false;
        init = false;
        inElevator = false;
        end = false;

        InRewind = true;

        elevatorBG.Rewind();
        speedLines.frame = 100;

        Hero hero = actorMapLogic.heroCursor;
        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_DIE_ANIM, hero.px, hero.py);

        hero.heroRenderer.Show(false);
        logicNavigateInMap.enabled = false;
        followCurrentNode = true;
    }

    /// <summary>
    /// Second half of the rewind: the parallax layers run in rewind mode until AfterRewind clears
    /// it.
    /// </summary>
    private void MidRewind()
    {
        InRewind = false;
        InMidRewind = true;

        paralaxManager.InRewind = true;
    }

    /// <summary>
    /// Sets init so update replays the arrival step, which re-enables navigation and attacks. It
    /// also resets the rocks and removes any left over, and sends the speed lines to frame 120,
    /// returning them to 1 once reached.
    /// </summary>
    public void AfterRewind()
    {
        init = true;

        paralaxManager.InRewind = false;
        elevatorBG.AfterRewind();
        speedLines.frame = 120;
        speedLines.callbackOnReach = new Callback(AfterSpeedLineAppear);

        actorMapLogic.heroCursor.heroRenderer.Show(true);

        InMidRewind = false;

        logicMusic.resetCheckSpawnToMusicPos();

        logicAttack1.reset();
        logicAttack1.destroyAllRemainingRocks();

        Hero hero = actorMapLogic.heroCursor;
        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_RESPAWN1_ANIM, hero.px, hero.py);
        CallbackWaitEffect.addWaitCallbackToActor(actor, new Callback<bool>(logicMusic.enableSpawnDetect, true), 60);
    }

    private void AfterSpeedLineAppear()
    {
        speedLines.frame = 1;
        speedLines.quickGoto();
    }


    /// <summary>
    /// Runs after the map transition: it shows the hero and starts the init phase, with navigation
    /// off until the elevator arrives.
    /// </summary>
    public override void onEndTransition()
    {
        base.onEndTransition();
        init = true;
        logicNavigateInMap.enabled = false;
        followCurrentNode = true;
        actorMapLogic.heroCursor.heroRenderer.Show(true);
    }

    /// <summary>
    /// Uses the top variant of the target marker for nodes 1 to 3 and the plain one for every other
    /// node, placed at the node's position.
    /// </summary>
    public GameEffect createXAccordingToNode(MetaMapNode nodeToAttack)
    {
        GameEffect xTarget;
        if (isNodeOnTop(nodeToAttack))
        {
            xTarget = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_TARGET_X_VOLCAN_TOP, nodeToAttack.x, nodeToAttack.y);
        }
        else
        {
            xTarget = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_TARGET_X_VOLCAN, nodeToAttack.x, nodeToAttack.y);
        }
        return xTarget;
    }

    /// <summary>
    /// Nodes 1, 2 and 3 count as top. isNodeOnBottom is the plain negation, so any other node,
    /// including one not on this map, counts as bottom.
    /// </summary>
    public bool isNodeOnTop(MetaMapNode nodeToAttack)
    {
        if (nodeToAttack == elevatorNode1)
            return true;
        if (nodeToAttack == elevatorNode2)
            return true;
        if (nodeToAttack == elevatorNode3)
            return true;
        return false;
    }

    public bool isNodeOnBottom(MetaMapNode nodeToAttack)
    {
        return !isNodeOnTop(nodeToAttack);
    }

    /// <summary>
    /// Left is nodes 0 and 1 and right is nodes 3 and 4, so nodes 2 and 5 are neither.
    /// </summary>
    public bool isNodeOnLeft(MetaMapNode nodeToAttack)
    {
        if (nodeToAttack == elevatorNode0)
            return true;
        if (nodeToAttack == elevatorNode1)
            return true;

        return false;
    }

    public bool isNodeOnRight(MetaMapNode nodeToAttack)
    {
        if (nodeToAttack == elevatorNode3)
            return true;
        if (nodeToAttack == elevatorNode4)
            return true;
        return false;
    }

    //MovieClips

    public MovieClip SpeedLines
    {
        // Child clips are looked up by name on every access inside the elevator animation; the
        // node clips sit under its nodeGroup child.
        get
        {
            return (MovieClip)elevator.renderComponent.animView.anim.getChildByName("SpeedLines");
        }
    }

    public MovieClip mc_NodeGroup
    {
        get
        {
            return (MovieClip)elevator.renderComponent.animView.anim.getChildByName("nodeGroup");
        }
    }

    public MovieClip mc_elevatorNode0
    {
        get
        {
            return (MovieClip)mc_NodeGroup.getChildByName("elevatorNode0");
        }
    }

    public MovieClip mc_elevatorNode1
    {
        get
        {
            return (MovieClip)mc_NodeGroup.getChildByName("elevatorNode1");
        }
    }

    public MovieClip mc_elevatorNode2
    {
        get
        {
            return (MovieClip)mc_NodeGroup.getChildByName("elevatorNode2");
        }
    }

    public MovieClip mc_elevatorNode3
    {
        get
        {
            return (MovieClip)mc_NodeGroup.getChildByName("elevatorNode3");
        }
    }

    public MovieClip mc_elevatorNode4
    {
        get
        {
            return (MovieClip)mc_NodeGroup.getChildByName("elevatorNode4");
        }
    }

    public MovieClip mc_elevatorNode5
    {
        get
        {
            return (MovieClip)mc_NodeGroup.getChildByName("elevatorNode5");
        }
    }
}
