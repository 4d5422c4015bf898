/*
 * Runs the cavern elevator map. start attaches helper components to the map actor, builds a
 * three-node graph on the bird elevator's clips, and keeps the hero hidden and navigation off
 * until startClimbing. A wait of 180 triggers the boss intro and the music. Each update eases
 * BG_SPEED toward BG_SPEED_GOTO, and the background component reads that value. Attack either
 * starts a rewind or hits a bird, and the Rewind/AfterRewind pair brackets a span in which attacks
 * are ignored. Once end is set and the elevator leaves the screen, a fade runs and FadeInComplete
 * records story progress and switches map.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapCavern_Elevator : LogicMap
{
    private const float elevatorSpeed = 150f; 
    /// <summary>
    /// Current scroll speed, read by LogicMapCavern_Elevator_BG every update to move the
    /// stalactites.
    /// </summary>
    public float BG_SPEED;
    /// <summary>
    /// Target speed that updateBGSpeed eases BG_SPEED toward, so speed changes ramp in rather than
    /// jump.
    /// </summary>
    public float BG_SPEED_GOTO;

    /// <summary>
    /// NORMAL_BG_SPEED is used while climbing and after a rewind; FAST_BG_SPEED is set only by
    /// startScrollingfast.
    /// </summary>
    const float NORMAL_BG_SPEED = 2000f;
    const float FAST_BG_SPEED = 3000f;

    LogicMapCavern_Elevator_ParalaxManager paralaxManager;
    LogicMapCavern_Elevator_BG elevatorBG;
    public LogicMapCavern_Elevator_Boss elevatorBoss;
    public LogicMapCavern_Elevator_BirdElevator logicElevator;
    LogicMapCavern_Elevator_Music logicMusic;
    public LogicMapCavernCamBreath logicCamBreath;
    public LogicMapCavern_Elevator_Particle logicParticle;
    public bool end = false;

    /// <summary>
    /// Dark, fully opaque clear colour that start gives the screen camera.
    /// </summary>
    UnityEngine.Color32 BGColor = new UnityEngine.Color32(Convert.ToByte(10), Convert.ToByte(14), Convert.ToByte(15), Convert.ToByte(255));


    public override void start()
    {
        base.start();
        logicCamBreath = new LogicMapCavernCamBreath();
        actor.addComponent(logicCamBreath);
        elevatorBoss = new LogicMapCavern_Elevator_Boss(this);
        actor.addComponent(elevatorBoss);
        logicElevator = new LogicMapCavern_Elevator_BirdElevator(this);
        actor.addComponent(logicElevator);
        logicMusic = new LogicMapCavern_Elevator_Music(this);
        actor.addComponent(logicMusic);
        logicParticle = new LogicMapCavern_Elevator_Particle(this);
        actor.addComponent(logicParticle);
        // Particles are created disabled and stay off unless another component enables them.
        logicParticle.enabled = false;
        // buildGraph has to come after logicElevator is created, because each node's visual is a
        // clip taken from the elevator effect.
        buildGraph();
        buildAnimations();


        tk2dCamera.Instance.ScreenCamera.backgroundColor = BGColor;


        // Detaches the camera from the hero, centres it at the origin and adds a rotation effect
        // to it.
        actorMapLogic.cameraLogic.follow.actorToFollow = null;
        logicCamStatic.enabled = false;
        CameraFlash.mainCamera.px = 0;
        CameraFlash.mainCamera.py = 0;
        EffectRotate.addToActorAdvanced(CameraFlash.mainCamera, 0, 7.5f, 0, 3);

        // The hero is placed on the first node but hidden, with input-driven movement off, until
        // startClimbing reveals it.
        logicNavigateInMap.setPosOfHeroOnNode(elevatorNode1);
        actorMapLogic.controlFromMap.autoMoveBasedOnInput = false;
        actorMapLogic.heroCursor.heroRenderer.Show(false);
        actor.renderComponent.animView.stop();

        // The background component gets the map actor's animation clip, which holds the stalactite
        // children it scrolls.
        elevatorBG = new LogicMapCavern_Elevator_BG(this, actor.renderComponent.animView.anim);
        actor.addComponent(elevatorBG);
        BG_SPEED = 0;
        BG_SPEED_GOTO = 0;
        logicNavigateInMap.enabled = false;
        actorMapLogic.heroCursor.heroRenderer.Show(false);
        // Scrolling stays at zero through this wait; the boss intro and the music start only when
        // it ends.
        CallbackWaitEffect.addWaitCallFctToActor(actor, onTimerIntroDone, 180);
    }

    public override void destroy()
    {
        base.destroy();

        paralaxManager.destroyAndRemoveFromActor();
        logicElevator.destroyAndRemoveFromActor();
        elevatorBG.destroyAndRemoveFromActor();
        elevatorBoss.destroyAndRemoveFromActor();
    }

    void onTimerIntroDone()
    {
        elevatorBoss.startIntro();
        logicMusic.startMusic();
    }

    public void startScrollingfast()
    {
        // Only the target changes here, so updateBGSpeed ramps from the current speed up to 3000.
        BG_SPEED_GOTO = FAST_BG_SPEED;
        logicCamBreath.setForIntenseMoment();
    }

    public void startClimbing()
    {
        // Reveals the elevator and moves each bird's wobble from the boss intro clips back onto
        // the elevator's own clips.
        logicElevator.show(true);
        logicElevator.afterIntro();
        actorMapLogic.heroCursor.heroRenderer.Show(true);
        BG_SPEED_GOTO = NORMAL_BG_SPEED;
        logicNavigateInMap.enabled = true;
        Hero hero = actorMapLogic.heroCursor;

        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.HERO_RESPAWN1_ANIM, hero.px, hero.py);
    }


    public override void update()
    {
        base.update();
        updateNodePosition();
        updateBGSpeed();
        updateHeroFollowNode();
        // hasFinishOutro lifts the elevator a little on every call, so it runs each update while
        // end is true. Clearing end makes the fade start only once.
        if (end && logicElevator.hasFinishOutro())
        {
            end = false;
            EffectFlashColorFadeIn.create(0x00000000, 120, new Callback(FadeInComplete));
            return;
        }
    }

    private void updateBGSpeed()
    {
        // Closes 20% of the gap per update. For example, from 0 toward 2000 the speed goes 400,
        // then 720, then 976.
        BG_SPEED += (BG_SPEED_GOTO - BG_SPEED) * 0.2f;
    }

    private void updateNodePosition()
    {
        // Keeps every node at depth 3 on each update.
        elevatorNode1.SetDepthPos(3);
        elevatorNode2.SetDepthPos(3);
        elevatorNode3.SetDepthPos(3);
    }

    void FadeInComplete()
    {
        // Marks story progress up to and including the elevator-out checkpoint. The map switch
        // happens only if a UI_Map instance is found.
        MetaGameProgress.instance.metaStoryProgress.completeUpToSongAndIncluding(ModelStoryCheckpointEnum.FAKE_SONG_CAVERN_ELEVATOR_OUT, true);
        UI_Map uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (uiMap != null)
        {
            uiMap.SwitchMap(ModelMapEnum.MAP_PARADISE_ENTRY, 0u);
        }
    }

    void updateHeroFollowNode()
    {
        // Every jump receives the current node on each update, even while navigation is disabled.
        for (int i = 0; i < allJumps.length; i++)
        {
            allJumps[i].setPosOfJumpLand(logicNavigateInMap.currentNode);
        }

        if (!logicNavigateInMap.enabled) return;
        if (actorMapLogic.controlFromMap.isMoving()) return;

        // While idle, the hero is snapped back onto the current node on each update, so it follows
        // that node's visual as the bird clip carrying it moves.
        logicNavigateInMap.setPosOfHeroOnNode(logicNavigateInMap.currentNode);
        logicNavigateInMap.UpdateGotoPoint(true);
    }

    public MetaMapNode elevatorNode1;
    public MetaMapNode elevatorNode2;
    public MetaMapNode elevatorNode3;


    void buildGraph()
    {
        // Clears the starting node; the hero is placed explicitly on elevatorNode1 in start.
        metaMapGraph.startingNode = null;
        elevatorNode1 = new MetaMapNode("elevatorNode1", ModelMapEnum.MAP_VOLCAN_ELEVATOR, actorMapLogic);
        metaMapGraph.graph.addNode(elevatorNode1);
        elevatorNode1.setVisualNode(logicElevator.mc_elevatorNode1);

        elevatorNode2 = new MetaMapNode("elevatorNode2", ModelMapEnum.MAP_VOLCAN_ELEVATOR, actorMapLogic);
        metaMapGraph.graph.addNode(elevatorNode2);
        elevatorNode2.setVisualNode(logicElevator.mc_elevatorNode2);

        elevatorNode3 = new MetaMapNode("elevatorNode3", ModelMapEnum.MAP_VOLCAN_ELEVATOR, actorMapLogic);
        metaMapGraph.graph.addNode(elevatorNode3);
        elevatorNode3.setVisualNode(logicElevator.mc_elevatorNode3);

        updateNodePosition();

        metaMapGraph.createAndAddLink2(elevatorNode1, elevatorNode2);
        metaMapGraph.createAndAddLink2(elevatorNode2, elevatorNode3);

        addJumpToList(elevatorNode1, elevatorNode2);
        addJumpToList(elevatorNode2, elevatorNode3);
    }

    private void addJumpToList(MetaMapNode node1, MetaMapNode node2)
    {
        // Adds one jump per direction, each registered in allJumps and in logicEnterNodes.
        // buildGraph's two calls therefore produce four jumps.
        LogicJumpFromNodesElevatorCavern jumpAonB = new LogicJumpFromNodesElevatorCavern(this, node1, node2);
        allJumps.push(jumpAonB);
        logicEnterNodes.addLogicEnternode(jumpAonB);
        LogicJumpFromNodesElevatorCavern jumpBonA = new LogicJumpFromNodesElevatorCavern(this, node2, node1);
        allJumps.push(jumpBonA);
        logicEnterNodes.addLogicEnternode(jumpBonA);
    }

    VectorFlash<LogicJumpFromNodes> allJumps = new VectorFlash<LogicJumpFromNodes>();

    private void buildAnimations()
    {
        paralaxManager = new LogicMapCavern_Elevator_ParalaxManager(this);
        actor.addComponent(paralaxManager);
    }

    bool isRewind;
    public void Rewind()
    {
        // The rewind music effect calls AfterRewind when it finishes. Until then isRewind makes
        // Attack ignore hits, and the hero stays hidden with navigation off.
        LogicMapCavern_Elevator_RewindMusic.addToActor(actor, new Callback(AfterRewind), logicMusic.logicMusicBossElevator.musicComponent);
        elevatorBoss.Rewind();
        Hero hero = actorMapLogic.heroCursor;

        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.HERO_DIE_ANIM, hero.px, hero.py);
        hero.heroRenderer.Show(false);
        logicNavigateInMap.enabled = false;
        JukeBox.playSound(ModelSoundEnum.ID_SFX_EXPLOSION_5);
        isRewind = true;
    }

    public void AfterRewind()
    {
        isRewind = false;
        // Setting both speeds directly resumes scrolling at full normal speed with no ramp.
        BG_SPEED = NORMAL_BG_SPEED;
        BG_SPEED_GOTO = NORMAL_BG_SPEED;
        elevatorBoss.AfterRewind();
        logicElevator.afterRewind();
        actorMapLogic.heroCursor.heroRenderer.Show(true);
        logicNavigateInMap.enabled = true;
        Hero hero = actorMapLogic.heroCursor;

        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.HERO_RESPAWN1_ANIM, hero.px, hero.py);
    }

    public override void onEndTransition()
    {
        base.onEndTransition();
        // Navigation is switched off once the map's end transition runs.
        logicNavigateInMap.enabled = false;
    }


    /// <summary>
    /// Returns true only when the attack started a rewind. The distance test includes its limit: a
    /// hero at (0,0) and a node at (60,80) are exactly 100 apart, so a rewind starts. Otherwise the
    /// bird under the node is hit and false is returned.
    /// </summary>
    public bool Attack(MetaMapNode nodeToAttack)
    {
        if (isRewind) return false;
        Hero h = actorMapLogic.heroCursor;
        if (UnityEngine.Vector2.Distance(new UnityEngine.Vector2(h.px, h.py), new UnityEngine.Vector2(nodeToAttack.x, nodeToAttack.y)) <= 100)
        {
            Rewind();
            return true;
        }

        logicElevator.hitBasedOnNode(nodeToAttack);
        return false;
    }

    public override bool isAllAssetsLoaded()
    {
        // Only the music asset gates whether the map counts as loaded.
        if (!logicMusic.isAssetLoaded())
        {
            return false;
        }
        return true;
    }

}
