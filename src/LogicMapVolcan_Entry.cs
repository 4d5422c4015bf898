/*
 * Runs the volcano entry map: start builds the node graph, the water strip and the animation
 * sub-logics, then hides the boat and sets the camera limits and the initial rain or ambience
 * state from the barracuda checkpoint's progress. buildGraph must run before buildAnimations,
 * which reads graph links. buildWater must also run before it, because the rain logic and the
 * enemy floaters read fxWater. Each update keeps the gradient background under the camera and
 * turns bridge lava plant frames into water waves and panned splash sounds. StartBoat switches the
 * player from node walking to boat control, and destroy tears down what start and CreateMissingBG
 * built.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;

public class LogicMapVolcan_Entry : LogicMap {
    /// <summary>
    /// Read only in onEndTransition; when both flags are set, DEBUG_BoatToEndAfter wins and the
    /// boat is not started.
    /// </summary>
    public static bool DEBUG_BoatToEnd = false;
    public static bool DEBUG_BoatToEndAfter=false;

    //__________________________________________________________________________________________________ GRAPH
    public MetaMapNodeTrail nodeIsland;
    /// <summary>
    /// The x of its last node sets the camera's minimum x, and its nodes 4 and 5 carry the logic
    /// that leaves this map.
    /// </summary>
    public MetaMapNodeTrail nodeMountain;

    public MetaMapNode nodeLavaBurn;
    public MetaMapNode nodeIslandLevel1;
    public MetaMapNode nodeIslandSpring;
    public MetaMapNode nodeMountainBoss;


    //__________________________________________________________________________________________________ NODE LOGIC
    public LogicSpringOnPlace springOnPlace;
    /// <summary>
    /// Reached from island node 15; that link is handed to the boat construction logic.
    /// </summary>
    public MetaMapNode node_ConstructBoat;
    /// <summary>
    /// Given no link in buildGraph; it serves only as the spot where StartBoat and BoatOnBossNode
    /// place the boat.
    /// </summary>
    public MetaMapNode nodeBoatSpawn;

    //__________________________________________________________________________________________________ ANIM LOGIC

    private Color32 BGColor = new Color32(10, 15, 16, 255);
    private LogicMapVolcan_Entry_Intro intro;
    public LogicMapVolcan_Entry_FriendIntro friendIntro;
    public LogicMapVolcan_Entry_Level1Bridge level1Bridge;
    public LogicMapVolcan_Entry_BoatConstruction boatConstruction;
    private LogicMapVolcan_Entry_BoatLavaPlants boatLavaPlants;
    private LogicMapVolcan_Entry_BoatExclamation boatExclamation;
    public LogicMapVolcan_Entry_TopVolcanBoss topVolcanBoss;
    public LogicMapVolcan_Entry_AllEnemies allEnemies;
    private LogicMapVolcan_Entry_EndTunnelShadow endTunnelShadow;
    public LogicMapVolcan_Entry_Rain logicRain;
    public LogicMapCavernCamBreath logicCamBreath;
    public LogicJumpFromNodes jumpToLevel1;
    public LogicMapVolcan_Entry_BrokeThePilone brokeThePilone;
    public LogicMapVolcan_Entry_GDC2018 logicGDC;
    public FxWaterMap fxWater;
    //__________________________________________________________________________________________________ WATER

    public Boat boat;
    /// <summary>
    /// Gradient background created in start; update pins its x to the left edge of the camera view
    /// so it never scrolls away.
    /// </summary>
    private GameEffect fxBg;
    public LogicMapVolcan_Entry_MusicSelect logicMusicAmbiance;
    public LogicMapVolcan_Entry_BoatMusicFade logicBoatMusicFade;
    public LogicMapVolcan_Entry_RainFade logicRainFade;
    /// <summary>
    /// Filled by CreateMissingBG; destroy walks it, so it must have been created before destroy
    /// runs.
    /// </summary>
    private List<GameEffect> allBG;

    public override void start() {
        base.start();

        // logicGDC and logicMusicAmbiance are held here without being added to the actor; the two
        // fade logics are added so they receive updates.
        logicGDC = new LogicMapVolcan_Entry_GDC2018(this);
        logicMusicAmbiance = new LogicMapVolcan_Entry_MusicSelect(this);
        logicBoatMusicFade = new LogicMapVolcan_Entry_BoatMusicFade(this);
        actor.addComponent(logicBoatMusicFade);
        logicRainFade = new LogicMapVolcan_Entry_RainFade(this);
        actor.addComponent(logicRainFade);

        // Order matters: the graph links and fxWater built here are read by constructors in
        // buildAnimations.
        buildGraph();
        buildWater();
        buildAnimations();

        // The tutorial view is built on the boat button's inner "buttonMc" clip and is not stored
        // here.
        MovieClip btnActivateBoatVisual = (MovieClip)btn_ActivateBoat.getChildByName("buttonMc");
        ViewButtonTuto viewButtonTuto = new ViewButtonTuto(actor, btnActivateBoatVisual);


        fxBg = GameEffect.createFx(CameraFlashContainers.instance.container, ModelFlashAnimationEnum.FX_MAP_VOLCAN_ENTRY_BG_GRADIENT_ANIM, 0, 0);
        fxBg.renderComponent.animView.sendToBack();

        // The boat exists from the start but stays hidden and uncontrollable until StartBoat or
        // BoatOnBossNode shows it.
        boat = new Boat(actorMapLogic);
        boat.renderComponent.animView.anim.visible = false;
        boat.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.mapBackVisual);
        boat.boatControl.enabled = false;
        // Movement range runs from the exclamation animation's x to -3550.
        boat.SetBoundaries(anim_Boat_Exclamation.x, -3550);

        tk2dCamera.Instance.ScreenCamera.backgroundColor = BGColor;

        CameraFlashContainers.instance.backFxVisual.addChild(anim_Node_ComeInScreen);
        CameraFlashContainers.instance.backFxVisual.addChild(anim_Jump_InLevel);


        // Camera may not go below -50 in y. Its minimum x is the last mountain node plus a 300
        // margin plus half a screen, so the view's left edge stops 300 px past that node; e.g.
        // last node x -5000 and width 1280 give minX -5000+300+640 = -4060.
        actorMapLogic.cameraLogic.follow.maxY = -50;
        actorMapLogic.cameraLogic.follow.minX = nodeMountain.getLast().x + 300 + ResolutionManager.getGameWidth() * 0.5f;

        logicCamBreath = new LogicMapCavernCamBreath();
        actor.addComponent(logicCamBreath);

        // Same colour as BGColor (0x0a,0x0f,0x10 = 10,15,16), so stage and camera backgrounds
        // match.
        MainGame.stage.color = 0x0a0f10;
       
        // Only the three bridge plants are polled in update; the mountain plants belong to
        // boatLavaPlants.
        MovieClip[] plantss = new MovieClip[] { lavaPlantBridge_01, lavaPlantBridge_02, lavaPlantBridge_03 };
        allLavaPlant = new List<MovieClip>(plantss);

        // If the barracuda checkpoint was the last one entered or is completed, the map opens
        // already raining with the dark hole checked. Otherwise only the ambience is (re)started.
        MetaSongProgress metaSongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_BARRACUDA);
        if (metaSongProgress.isLastEntered() || metaSongProgress.isCompleted()) {
            logicRain.enabled = true;
            logicRainFade.startRain();
            endTunnelShadow.CheckCreateDarkHole();
        } else {
            logicMusicAmbiance.logicMusicAmbience.playIfStopped();
        }
       
    }

    private List<MovieClip> allLavaPlant;
    public override void update() {
        base.update();
        // Follows the camera each frame so the gradient always covers the view.
        fxBg.px = CameraFlash.mainCamera.boundsFOV.x;

        for (int i = 0; i < allLavaPlant.Count; i++) {
            MovieClip mc = allLavaPlant[i];
            // Frame 5 of a plant's cycle triggers the upward wave and splash; frame 65 triggers
            // the other wave and the alternate splash. A test runs on each update while the plant
            // sits on that frame.
            if (mc.currentFrame == 5) {
                fxWater.fakeWaveSmallUp(mc.x, 0.5f);
                playSoundUpAccordingToPlayerDist(mc, ModelSoundEnum.SFX_HEX_ISLAND_SPLASH);
            }
            if (mc.currentFrame == 65) {
                fxWater.fakeWaveSmall(mc.x, 0.5f);
                playSoundUpAccordingToPlayerDist(mc, ModelSoundEnum.SFX_HEX_ISLAND_SPLASH_ALT);
            }

        }
    }
    /// <summary>
    /// Pans and fades by the plant's horizontal offset from the camera, not the hero. ratio =
    /// offset/600 clamped to [-1,1] is the pan. Volume factor is 2*(1-|ratio|) capped at 1, so it
    /// stays full within 300 px and falls to 0 at 600. E.g. offset 450 gives ratio 0.75 and factor
    /// 0.5, so the tone plays at 0.125 and the splash at 0.375.
    /// </summary>
    private void playSoundUpAccordingToPlayerDist(DisplayObject plant, ModelSound modelSoundPlus) {
        float dist = plant.x - CameraFlash.mainCamera.px;
        float ratio = dist / 600f;
        if (ratio > 1) ratio = 1;
        if (ratio < -1) ratio = -1;
        float center = 1 - System.Math.Abs(ratio);
        center *= 2;
        if (center > 1) center = 1;
        playSoundWithPan(ModelSoundEnum.islandLavaTone.pickRandom(), ratio, center * 0.25f);
        playSoundWithPan(modelSoundPlus, ratio, center * 0.75f);
    }
    private void playSoundWithPan(ModelSound modelSound, float pan, float vol) {
        // A null sound plays nothing; the random lava tone pick is passed straight in here.
        if (modelSound == null) return;
        JukeboxSfxComponent jukeboxSfxComponent = JukeBox.playSound(modelSound);
        jukeboxSfxComponent.sfxView.volume = vol;
        jukeboxSfxComponent.sfxView.soundTransform.pan = pan;
        // Volume and pan are set on the view first, and refresh applies them.
        jukeboxSfxComponent.sfxView.refresh();
    }
    public override void destroy() {
        base.destroy();
        // Walks backwards so RemoveAt does not shift entries not yet visited.
        for (int i = allBG.Count - 1; i >= 0; i--) {
            GameEffect gameEffect = allBG[i];
            gameEffect.destroy();
            allBG.RemoveAt(i);
        }
        fxBg.destroy();
        fxWater.destroy();
        intro.destroyAndRemoveFromActor();
        friendIntro.destroyAndRemoveFromActor();
        level1Bridge.destroyAndRemoveFromActor();
        boatConstruction.destroyAndRemoveFromActor();
        boatLavaPlants.destroyAndRemoveFromActor();
        boatExclamation.destroyAndRemoveFromActor();
        topVolcanBoss.destroyAndRemoveFromActor();
        endTunnelShadow.destroyAndRemoveFromActor();
        logicMusicAmbiance.destroy();

    }

    /// <summary>
    /// Scans only the direct children of the map visual and matches names by substring. Each child
    /// name containing one of the eight ids gets one effect per matching id.
    /// </summary>
    public override void CreateMissingBG() {
        allBG = new List<GameEffect>();
        string[] MAP_BG = new string[8] { "FX_VOLCAN_ENTRY_BG_01", "FX_VOLCAN_ENTRY_BG_02", "FX_VOLCAN_ENTRY_BG_03", "FX_VOLCAN_ENTRY_BG_04", "FX_VOLCAN_ENTRY_BG_05",
                                            "FX_VOLCAN_ENTRY_MOUNTAIN_01", "FX_VOLCAN_ENTRY_MOUNTAIN_02", "FX_VOLCAN_ENTRY_MOUNTAIN_03"};

        MovieClip mapVisual = actor.renderComponent.animView.anim;
        for (int i = 0; i < mapVisual.numChildren; i++) {
            DisplayObject o = mapVisual.getChildAt(i);
            if (o is MovieClip) {
                MovieClip mc = (MovieClip)o;
                for (int j = 0; j < MAP_BG.Length; j++) {
                    if (mc.name.Contains(MAP_BG[j])) {
                        GameEffect gameEffect;
                        // The five BG ids are placed in the ammo container at the clip's own
                        // position. The mountain ids are created in the background container and
                        // then reparented into the matching clip at 0,0, so they move with that
                        // clip.
                        if (MAP_BG[j] == "FX_VOLCAN_ENTRY_BG_01"
                            || MAP_BG[j] == "FX_VOLCAN_ENTRY_BG_02"
                            || MAP_BG[j] == "FX_VOLCAN_ENTRY_BG_03"
                            || MAP_BG[j] == "FX_VOLCAN_ENTRY_BG_04"
                            || MAP_BG[j] == "FX_VOLCAN_ENTRY_BG_05"
                            ) {
                            gameEffect = GameEffect.createFx(CameraFlashContainers.instance.ammoVisual, ModelFlashAnimationEnum.getFromId(MAP_BG[j]), mc.x, mc.y);
                          
                        } else {

                            gameEffect = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.getFromId(MAP_BG[j]), 0, 0);
                            
                            gameEffect.renderComponent.animView.addChildOnNewParent(mc);
                            gameEffect.renderComponent.animView.anim.x = 0;
                            gameEffect.renderComponent.animView.anim.y = 0;
                        }
                        allBG.Add(gameEffect);
                    }
                }
            }
        }
    }

    //__________________________________________________________________________________________________ EVENT
    private void buildGraph() {
        // ISLAND
        nodeIsland = createTrailOfNodeWithPrefix("nodeIsland");
        // Hides island nodes 0 to 5 inclusive (six nodes); the player can still stand on them.
        for (int i = 0; i <= 5; i++) {
            nodeIsland.getAt(i).visual.visible = false;
        }
        
        nodeMountain = createTrailOfNodeWithPrefix("nodeMountain");
        // Default start; placeHeroAndCamOnNodeBasedOnProgress can move it to node 2.
        metaMapGraph.startingNode = nodeIsland.getAt(1);

        // Hidden dead-end off island node 0: it has a jump and its left neighbour is set to
        // NULL_NODE. Entering it runs LavaBurn, which throws the player back to the trail start.
        nodeLavaBurn = createAndAddNode("nodeLavaBurn");
        nodeLavaBurn.visual.visible = false;
        metaMapGraph.createAndAddLink2(nodeIsland.getAt(0), nodeLavaBurn);
        addJumps(nodeIsland.getAt(0), nodeLavaBurn);
        nodeLavaBurn.left = MetaMapNode.NULL_NODE;
        LogicEnterNodeGeneric logicNodeLavaBurn = new LogicEnterNodeGeneric(nodeLavaBurn, LavaBurn);
        logicEnterNodes.addLogicEnternode(logicNodeLavaBurn);
        
        nodeIslandSpring = createAndAddNode("nodeIslandSpring");
        metaMapGraph.createAndAddLink2(nodeIsland.getAt(1), nodeIslandSpring);

        springOnPlace = new LogicSpringOnPlace(this, nodeIslandSpring);
        logicEnterNodes.addLogicEnternode(springOnPlace);

        // Hidden target of the jump from island node 2. Landing there disables map navigation
        // through OnLandLevel1, and its right neighbour is set to NULL_NODE.
        nodeIslandLevel1 = createAndAddNode("nodeIslandLevel1");
        nodeIslandLevel1.visual.visible = false;
        metaMapGraph.createAndAddLink2(nodeIsland.getAt(2), nodeIslandLevel1);

        jumpToLevel1 = new LogicJumpFromNodes(nodeIsland.getAt(2), nodeIslandLevel1, null);
        logicEnterNodes.addLogicEnternode(jumpToLevel1);
        jumpToLevel1.callbackOnLand = new Callback(OnLandLevel1);
        nodeIslandLevel1.right = MetaMapNode.NULL_NODE;
        
        node_ConstructBoat = createAndAddNode("node_ConstructBoat");
        node_ConstructBoat.visual.visible = false;
        metaMapGraph.createAndAddLink2(nodeIsland.getAt(15), node_ConstructBoat);
        
        nodeBoatSpawn = createAndAddNode("nodeBoatSpawn");
        nodeBoatSpawn.visual.visible = false;
        

        // Each bridge gap between consecutive island nodes gets a lava plant jump in both
        // directions.
        AddLavaMonsterJump(nodeIsland.getAt(5), nodeIsland.getAt(6), lavaPlantBridge_01);
        AddLavaMonsterJump(nodeIsland.getAt(7), nodeIsland.getAt(8), lavaPlantBridge_02);
        AddLavaMonsterJump(nodeIsland.getAt(9), nodeIsland.getAt(10), lavaPlantBridge_03);

        // MOUNTAIN
        nodeMountainBoss = createAndAddNode("nodeMountainBoss");
        metaMapGraph.createAndAddLink2(nodeMountain.getAt(2), nodeMountainBoss);

        // Songs sit on the level 1 node, island nodes 14 to 16 and the boss node; node 15 also
        // leads to the boat construction.
        injectSongInNode(nodeIslandLevel1, ModelStoryCheckpointEnum.VOLCAN_ENTRY_1, false);
        injectSongInNode(nodeIsland.getAt(14), ModelStoryCheckpointEnum.VOLCAN_ENTRY_2, false);
        injectSongInNode(nodeIsland.getAt(15), ModelStoryCheckpointEnum.VOLCAN_ENTRY_3, false);
        injectSongInNode(nodeIsland.getAt(16), ModelStoryCheckpointEnum.VOLCAN_ENTRY_4, false);
        injectSongInNode(nodeMountainBoss, ModelStoryCheckpointEnum.VOLCAN_ENTRY_BARRACUDA, false);

        // Mountain node 4 is given LeaveVolcanEntry as its fourth argument and node 5 gets
        // LoadVolcanPart1, so walking toward node 5 freezes input and camera before the map
        // switch.
        LogicEnterNodeGeneric logicNodeMountain5 = new LogicEnterNodeGeneric(nodeMountain.getAt(4), null, null, LeaveVolcanEntry);
        logicEnterNodes.addLogicEnternode(logicNodeMountain5);
        
        LogicEnterNodeGeneric logicNodeMountain6 = new LogicEnterNodeGeneric(nodeMountain.getAt(5), LoadVolcanPart1);
        logicEnterNodes.addLogicEnternode(logicNodeMountain6);

        
    }

    private void OnLandLevel1() {
        logicNavigateInMap.enabled = false;
    }
    private void LeaveVolcanEntry() {
        // Only acts when the walk target is mountain node 5; otherwise passing node 4 leaves
        // navigation and camera untouched.
        if (logicNavigateInMap.gotoNode == nodeMountain.getAt(5)) {
            logicNavigateInMap.enabled = false;
            actorMapLogic.cameraLogic.enabled = false;
            logicCamStatic.enabled = false;
        }
    }

    private void LoadVolcanPart1() {
        // The colour fade runs with a duration of 120 before its callback switches maps; music and
        // rain start fading at the same time.
        EffectFlashColorFadeIn.create(0, 120, new Callback(LoadVolcanPart1Map));
        logicMusicAmbiance.getInVolcan();
        logicRainFade.fadeOut();
    }
    private void LoadVolcanPart1Map() {
        UI_Map uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        // With no UI_Map open the switch is skipped and the map stays faded.
        if (uiMap != null) {
            uiMap.SwitchMap(ModelMapEnum.MAP_VOLCAN_PART1);
        }
    }
    private void AddLavaMonsterJump(MetaMapNode node1, MetaMapNode node2, MovieClip lavaPlant) {
        // The -1 and +1 cancel, so randomF = random * totalFrames. Flooring gives a start frame
        // from 0 to totalFrames-1, which desynchronises the three plants; e.g. 80 frames and
        // random 0.5 give frame 40.
        float randomF = MathFlash.random() * lavaPlant.totalFrames - 1 + 1;
        int randomFrame = MathFlash.floorInt(randomF);
        lavaPlant.gotoAndPlay(randomFrame);

        // Two logics, one per direction, share the same plant clip.
        LogicLavaPlantJump lnNode1 = new LogicLavaPlantJump(this, node1, node2, lavaPlant);
        LogicLavaPlantJump lnNode2 = new LogicLavaPlantJump(this, node2, node1, lavaPlant);
        logicEnterNodes.addLogicEnternode(lnNode1);
        logicEnterNodes.addLogicEnternode(lnNode2);
    }

    private void LavaBurn() {
        // The crash sends the player back to the first island node, and EndLavaBurn is the empty
        // completion callback.
        LogicPlayerCrashFromLava logicCrashPlayer = new LogicPlayerCrashFromLava(this, nodeIsland.getFirst(), EndLavaBurn);
        logicCrashPlayer.CrashPlayer();
        fxWater.crashPlayer();
    }

    private void EndLavaBurn() {

    }

    //__________________________________________________________________________________________________ ANIM

    private void buildAnimations() {
        //INTRO
        intro = new LogicMapVolcan_Entry_Intro(this, anim_Intro_Volcan);
        // Refreshed before being added so its initial state is set before it first updates.
        intro.refresh();
        actor.addComponent(intro);

        //INTRO_Friend
        friendIntro = new LogicMapVolcan_Entry_FriendIntro(this, anim_Intro_Friend);
        friendIntro.refresh();
        actor.addComponent(friendIntro);

        //LEVEL 1 Bridge
        level1Bridge = new LogicMapVolcan_Entry_Level1Bridge(this, anim_Node_ComeInScreen, anim_Jump_InLevel, anim_OpenPont);
        // Registered as a complete-node logic instead of an actor component, like boatConstruction
        // and brokeThePilone.
        logicCompleteNodes.addCompleteNodeLogic(level1Bridge);

        //Boat
        boatConstruction = new LogicMapVolcan_Entry_BoatConstruction(this, anim_Boat_IdleHandler, anim_Boat_Assemble, btn_ActivateBoat, metaMapGraph.getLink(nodeIsland.getAt(15), node_ConstructBoat));
        // The three unlock animations map to levels 1, 2 and 3 in this order.
        boatConstruction.SetLevel1(anim_BotVoile_Unlock);
        boatConstruction.SetLevel2(anim_Body_Unlock);
        boatConstruction.SetLevel3(anim_TopVoile_Unlock);
        logicCompleteNodes.addCompleteNodeLogic(boatConstruction);

        boatLavaPlants = new LogicMapVolcan_Entry_BoatLavaPlants(this, lavaPlantMountain_01, lavaPlantMountain_02, lavaPlantMountain_03);
        actor.addComponent(boatLavaPlants);

        boatExclamation = new LogicMapVolcan_Entry_BoatExclamation(this, anim_Boat_Exclamation);
        actor.addComponent(boatExclamation);

        topVolcanBoss = new LogicMapVolcan_Entry_TopVolcanBoss(this, anim_TopVolcan_Boss);
        actor.addComponent(topVolcanBoss);

        endTunnelShadow = new LogicMapVolcan_Entry_EndTunnelShadow(this);
        actor.addComponent(endTunnelShadow);

        allEnemies = new LogicMapVolcan_Entry_AllEnemies(this);
        actor.addComponent(allEnemies);

        brokeThePilone = new LogicMapVolcan_Entry_BrokeThePilone(this, anim_BrokeThePilone, metaMapGraph.getLink(nodeMountain.getAt(2), nodeMountain.getAt(3)));
        logicCompleteNodes.addCompleteNodeLogic(brokeThePilone);

        // Stays off until start finds the barracuda checkpoint reached or StartBoat calls
        // startRain. Its minimum is the exclamation animation's x, the same left bound used for
        // the boat and water.
        logicRain = new LogicMapVolcan_Entry_Rain(fxWater);
        logicRain.enabled = false;
        actor.addComponent(logicRain);
        logicRain.hasMinimum = true;
        logicRain.min = anim_Boat_Exclamation.x;
    }

    /// <summary>
    /// Water sits 150 px above the waterContainer clip.
    /// </summary>
    private void buildWater() {
        fxWater = new FxWaterMap(CameraFlashContainers.instance.backgroundVisual, false);
        fxWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN);
        fxWater.px = waterContainer.x;
        fxWater.py = waterContainer.y - 150;
        fxWater.bounds = new Rectangle();
        // Starts 200 px left of the exclamation animation. Width is -x + 4000, so the right edge
        // is always at x = 4000; e.g. x -3000 gives width 7000.
        fxWater.bounds.x = anim_Boat_Exclamation.x - 200;
        fxWater.bounds.width = -fxWater.bounds.x + 4000;

        fxWater.revolutionWidth = 10;
        fxWater.revolutionHeight = 10;
        fxWater.distBetweenSlice = 16;
    }

    /// <summary>
    /// Hands control to the boat: the camera now follows it 100 px higher, and the splash, shake,
    /// upward kick (vy -20) and double-size 60 fps landing effect 200 px below it play together.
    /// Rain turns on after a wait of 60.
    /// </summary>
    public void StartBoat() {
        boat.placeOnNode(nodeBoatSpawn);
        boat.renderComponent.animView.anim.visible = true;
        boat.boatControl.enabled = true;
        logicCamStatic.enabled = false;
        actorMapLogic.cameraLogic.follow.actorToFollow = boat;
        actorMapLogic.cameraLogic.follow.offsetY = -100;
        fxWater.fakeWaveBigBoat(boat.px, 1);
        boat.boatParticle.splashBig();
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50);
        boat.physicComponent.vy = -20;
        GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_VOLCANO_BIG_SPLASH_BOAT_LAND_ANIM, boat.px, boat.py + 200);
        fx.renderComponent.animView.setScale(2);
        fx.renderComponent.animView.fps = 60;

        CallbackWaitEffect.addWaitCallFctToActor(actor, startRain, 60);

        logicCamBreath.setForBoatGamePlay();
        
    }
    /// <summary>
    /// Shows the boat parked at the spawn node with the sail scale flipped and control off, for the
    /// boss node state.
    /// </summary>
    public void BoatOnBossNode() {
        boat.renderComponent.animView.anim.visible = true;
        boat.boatRenderer.setScaleVoile(-1);
        boat.boatControl.enabled= false;
        boat.placeOnNode(nodeBoatSpawn);
    }


    private void startRain() {
        logicRain.enabled = true;
    }

    //__________________________________________________________________________________________________ PROP

    private MovieClip waterContainer { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("waterContainer")); } }

    /// <summary>
    /// Each property looks its child up by name on every access; a missing child yields null, and a
    /// non-MovieClip child throws on the cast.
    /// </summary>
    private MovieClip anim_Intro_Volcan { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Intro_Volcan")); } }
    private MovieClip anim_Intro_Friend { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Intro_Friend")); } }
    private MovieClip anim_Node_ComeInScreen { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Node_ComeInScreen")); } }
    public MovieClip anim_Jump_InLevel { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Jump_InLevel")); } }
    private MovieClip anim_OpenPont { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_OpenPont")); } }
    private MovieClip lavaPlantBridge_01 { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("lavaPlantBridge_01")); } }
    private MovieClip lavaPlantBridge_02 { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("lavaPlantBridge_02")); } }
    private MovieClip lavaPlantBridge_03 { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("lavaPlantBridge_03")); } }
    private MovieClip anim_Boat_Assemble { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Boat_Assemble")); } }
    private MovieClip anim_Boat_IdleHandler { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Boat_IdleHandler")); } }
    private MovieClip btn_ActivateBoat { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("btn_ActivateBoat")); } }
    private MovieClip anim_TopVoile_Unlock { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_TopVoile_Unlock")); } }
    private MovieClip anim_Body_Unlock { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Body_Unlock")); } }
    private MovieClip anim_BotVoile_Unlock { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_BotVoile_Unlock")); } }
    private MovieClip lavaPlantMountain_01 { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("lavaPlantMountain_01")); } }
    private MovieClip lavaPlantMountain_02 { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("lavaPlantMountain_02")); } }
    public MovieClip lavaPlantMountain_03 { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("lavaPlantMountain_03")); } }
    public MovieClip anim_Boat_Exclamation {
        get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Boat_Exclamation")); }
    }
    public MovieClip anim_TopVolcan_Boss { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_TopVolcan_Boss")); } }
    public MovieClip anim_allEnemies { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_allEnemies")); } }
    public MovieClip anim_bossDunk { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_bossDunk")); } }
    public MovieClip anim_BrokeThePilone { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_BrokeThePilone")); } }
    public MovieClip islandSpotMc { get { return ((MovieClip)actor.renderComponent.animView.anim.getChildByName("islandSpotMc")); } }
    /// <summary>
    /// Looked up inside anim_Boat_Assemble, not the map root.
    /// </summary>
    public MovieClip camFollowMc { get { return ((MovieClip)anim_Boat_Assemble.getChildByName("camFollowMc")); } }


    public override void onEndTransition() {
        base.onEndTransition();
        // The intro check runs before the debug shortcuts, and the GDC and exclamation checks run
        // after them.
        intro.CheckInitialAnimation();
        if (DEBUG_BoatToEndAfter) {
            logicNavigateInMap.quickPlaceHeroOnNode(nodeMountain.getFirst());
        } else if (DEBUG_BoatToEnd) {
            StartBoat();
            // Puts the boat 10 px past its physics minimum once StartBoat has placed it.
            boat.px = boat.boatPhysics.boundariesMin+10;
            logicMusicAmbiance.startBoatGameplayMusic();
        }
        logicGDC.checkForGDC2018();
        boatExclamation.InitBoatExclamation();
    }


    public override bool CanPause() {
        // Pausing is allowed while the hero can navigate, or while a boat exists, is enabled and
        // has control on.
        return logicNavigateInMap.enabled || ((boat != null && boat.enabled == true) && boat.boatControl.enabled == true);
    }


    public override void placeHeroAndCamOnNodeBasedOnProgress(MetaSongProgress metaLevelProgress) {
        base.placeHeroAndCamOnNodeBasedOnProgress(metaLevelProgress);
        // While level 1 is not completed, the hero starts on island node 2, the node that jumps
        // into level 1.
        if (!metaLevelProgress.isCompleted() && metaLevelProgress.modelSong.isEquals(ModelStoryCheckpointEnum.VOLCAN_ENTRY_1)) {
            metaMapGraph.startingNode = nodeIsland.getAt(2);
        }
        placeHeroOnStartingPoint();
        logicCamStatic.quickChangeToNearSpot();
    }

    public override bool isAllAssetsLoaded() {
        // Readiness depends only on the music ambience assets.
        return logicMusicAmbiance.isAllLoaded();
    }
}

/// <summary>
/// Collects the children of anim_allEnemies and orders them left to right. Each one gets a
/// staggered start frame and a LogicStayOnTopOfWater that tracks fxWater. The boat collision logic
/// is built in the constructor and added to the actor in start, so fxWater must exist before this
/// component starts.
/// </summary>
public class LogicMapVolcan_Entry_AllEnemies : ActorComponent {
    private MovieClip visual;
    private LogicMapVolcan_Entry logicMapVolcan_Entry;
    private VectorFlash<MovieClip> allChilds = new VectorFlash<MovieClip>();
    public LogicMapVolcan_CollisionBoat logicBoatCollision;

    public LogicMapVolcan_Entry_AllEnemies(LogicMapVolcan_Entry pLogicMapVolcan_Entry) {
        logicMapVolcan_Entry = pLogicMapVolcan_Entry;
        this.visual = logicMapVolcan_Entry.anim_allEnemies;
        logicBoatCollision = new LogicMapVolcan_CollisionBoat(logicMapVolcan_Entry, visual);
    }

    public override void start() {
        base.start();
        actor.addComponent(logicBoatCollision);
        for (int i = 0; i < visual.numChildren; i++) {
            // Children are cast with as, so any non-MovieClip child enters the list as null.
            allChilds.push(visual.getChildAt(i) as MovieClip);
        }
      
        // Sorting first makes the frame stagger follow screen order from left to right.
        allChilds.sort(sortOnX);

        for (int i = 0; i < allChilds.length; i++) {
            initChild(i);
        }
    }

    private void initChild(int i) {
        playOnRandomFrame(i);
        rotateAccordingToWater(i);
    }
    private void rotateAccordingToWater(int i) {
        MovieClip movieClip = allChilds[i];
        LogicStayOnTopOfWater logicStayOnTopOfWater = new LogicStayOnTopOfWater(movieClip, logicMapVolcan_Entry.fxWater);
        actor.addComponent(logicStayOnTopOfWater);
    }

    private void playOnRandomFrame(int i) {
        MovieClip movieClip = allChilds[i];
        if (movieClip.totalFrames <= 1) return;
        // Offsets each clip by three frames per position, wrapped by its frame count; e.g. index 7
        // with 12 frames gives 21 % 12 = 9. Single-frame clips are left alone.
        int randFrame = i * 3;
        randFrame = randFrame % movieClip.totalFrames;
        movieClip.gotoAndPlay(randFrame);
    }

    /// <summary>
    /// Ascending x, with equal x keeping a zero result.
    /// </summary>
    private int sortOnX(MovieClip mc1, MovieClip mc2) {
        if (mc1.x < mc2.x) return -1;
        if (mc1.x > mc2.x) return 1;
        return 0;
    }
}
