/*
 * Sets up one volcano map screen: it builds the walkable node graph from named trail nodes,
 * attaches the mushroom, lava-platform, breaking-rock and lava-chain helpers that move the player
 * between trail segments, and places water strips and background effects. start must run
 * buildGraph before buildAnimations, because the helpers are handed nodes and links from the
 * graph. While the map runs, the music selector calls onBeat, and the kind of the last spawned
 * beat decides whether the water bumps, the camera kicks or the lava platforms move. destroy tears
 * down the effects and helpers that start and CreateMissingBG created.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;
using System;
using System.Collections.Generic;
using UnityEngine;

public class LogicMapVolcan_Part1 : LogicMap
{
    /// <summary>
    /// Entry trail: springs join its nodes 2-3 and 6-7, node 15 links to the lantern, and the jump
    /// link from node 16 to 17 stays disabled by the big mushroom until its song is done.
    /// </summary>
    public MetaMapNodeTrail nodeEntry;
    private MetaMapNode nodeLantern;

    public MetaMapNodeTrail nodePart1;
    public MetaMapNodeTrail nodePart2;
    public MetaMapNodeTrail nodePart3;
    public MetaMapNodeTrail nodePart4;
    public MetaMapNodeTrail nodePart5;

    /// <summary>
    /// Also set as the screen camera's clear colour in start.
    /// </summary>
    Color32 BGColor = new Color32((byte)26, (byte)10, (byte)16, (byte)255);
    /// <summary>
    /// Filled only by CreateMissingBG and emptied by destroy.
    /// </summary>
    private List<GameEffect> allBG;

    private LogicMapVolcan_Part1_BigShroom bigShroom;
    public LogicMapVolcan_Part1_SmallShrooms smallShrooms;
    private LogicMapVolcan_Part1_LavaPlatform platform1;
    private LogicMapVolcan_Part1_LavaPlatform platform2;
    private LogicMapVolcan_Part1_LavaPlatform platform3;
    private LogicMapVolcan_Part1_LavaPlatform platform4;
    private LogicMapVolcan_Part1_BreakRock breakRock;
    private LavaChain lavaChain;

    public FxWater fxWater01;
    public FxWater fxWater02;
    public FxWater fxWater03;

    public LogicMapCavernCamBreath logicCamBreath;

    private GameEffect bgGradient;

    public LogicVolcanFlameche logicFlame;
    public LogicMap_Volcan_Part1_MusicSelect logicMusic;


    public override void start()
    {
        base.start();

        // The music selector is created first because onBeat reads logicMusic.currentMusic and
        // isAllAssetsLoaded asks it whether the music is loaded.
        logicMusic = new LogicMap_Volcan_Part1_MusicSelect(this, new Callback(onBeat));
        logicFlame = new LogicVolcanFlameche();
        actor.addComponent(logicFlame);
        // Graph first: buildAnimations looks up trail nodes and the link between entry nodes 16
        // and 17, which exist only after buildGraph.
        buildGraph();
        buildAnimations();
        buildWater();

        bgGradient = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_VOLCAN_PART_1_BG_GRADIENT, -5344, -269);

        tk2dCamera.Instance.ScreenCamera.backgroundColor = BGColor;

        // The camera may not follow above y 0 here; the big mushroom's Complete later moves this
        // limit to -285.65.
        actorMapLogic.cameraLogic.follow.maxY = 0;
    }

    private void onBeat()
    {
        // Beats can still arrive after destroy, so a destroyed map ignores them.
        if (destroyed) return;
        if (logicMusic.currentMusic == null) return;        
        ModelSpawn modelSpawn = logicMusic.currentMusic.lastMetaSpawn.modelSpawn;
        // Volume floored to a whole strength, e.g. a volume of 2.7 gives 2, so a medium beat kicks
        // the camera by 10.
        int i = MathFlash.floorInt(logicMusic.currentMusic.getVolume());

        // At most one reaction per beat; any spawn kind other than these three does nothing.
        if (modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG))
        {
            fxWater01.bumpSmall(i);
            fxWater02.bumpSmall(i);
            fxWater03.bumpSmall(i);
        }
        else if (modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_MEDIUM))
        {
            CameraFlash.mainCamera.kickback(270, 5 * i);
        } else if (modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_SMALL))
        {
            moveAllPlatform();
        }
    }

    private void moveAllPlatform()
    {
        lavaChain.MoveAllPlatform();
        platform1.movePlatform();
        platform2.movePlatform();
        platform3.movePlatform();
        platform4.movePlatform();
    }

    //======Destroy====
    public override void destroy()
    {
        base.destroy();
        // Walks backwards so that RemoveAt never shifts an item that has not been visited yet.
        for (int i = allBG.Count - 1; i >= 0; i--)
        {
            GameEffect fx = allBG[i];
            fx.destroy();
            allBG.RemoveAt(i);
        }

        fxWater01.destroy();
        fxWater02.destroy();
        fxWater03.destroy();
        bgGradient.destroy();

        // These helpers were added as actor components in buildAnimations, so each is removed from
        // the actor as well as destroyed.
        bigShroom.destroyAndRemoveFromActor();
        smallShrooms.destroyAndRemoveFromActor();
        platform1.destroyAndRemoveFromActor();
        platform2.destroyAndRemoveFromActor();
        platform3.destroyAndRemoveFromActor();
        platform4.destroyAndRemoveFromActor();
        breakRock.destroyAndRemoveFromActor();
        lavaChain.destroyAndRemoveFromActor();
    }

    public override void CreateMissingBG()
    {
        allBG = new List<GameEffect>();

        // Names are matched as substrings of the child clip names below, so one child can match
        // several entries and gets one effect per match.
        string[] effectNames = new string[] {
            "FX_VOLCAN_PART1_BG_01",
            "FX_VOLCAN_PART1_BG_02",
            "FX_VOLCAN_PART1_BG_03",
            "FX_VOLCAN_PART1_BG_04",
            "FX_VOLCAN_PART1_BG_05",
            "FX_VOLCAN_PART1_BG_06",
            "FX_VOLCAN_PART1_BG_06",
            "FX_VOLCAN_PART1_BG_07"
        };

        MovieClip mc = actor.renderComponent.animView.anim;
        // Scans only the direct children of the map animation; each matching child gets an effect
        // at its own x and y on the fake 3D layer.
        for (int i = 0; i < mc.numChildren; i++)
        {
            var child = mc.getChildAt(i);
            if (child is MovieClip)
            {
                var childMC = (MovieClip)child;
                for (int j = 0; j < effectNames.Length; j++)
                {
                    if (childMC.name.Contains(effectNames[j]))
                    {
                        var effect = GameEffect.createFx(CameraFlashContainers.instance.fake3dVisual, ModelFlashAnimationEnum.getFromId(effectNames[j]), childMC.x, childMC.y);
                        allBG.Add(effect);
                    }
                }

            }
        }
    }    
    private void buildGraph()
    {
        nodeEntry = createTrailOfNodeWithPrefix("entryNode");
        addSpring(nodeEntry.getAt(2), nodeEntry.getAt(3));
        addSpring(nodeEntry.getAt(6), nodeEntry.getAt(7));

        nodeLantern = createAndAddNode("nodeLantern");
        // The lantern is a side node hanging off entry node 15 and carries the first checkpoint
        // song.
        metaMapGraph.createAndAddLink2(nodeEntry.getAt(15), nodeLantern);

        // buildAnimations hands this jump link to the big mushroom, which enables it only once the
        // lantern song is complete.
        addJumps(nodeEntry.getAt(16), nodeEntry.getAt(17));


        injectSongInNode(nodeLantern, ModelStoryCheckpointEnum.VOLCAN_PART1_1);

        nodePart1 = createTrailOfNodeWithPrefix("nodePart1_");
        nodePart2 = createTrailOfNodeWithPrefix("nodePart2_");
        nodePart3 = createTrailOfNodeWithPrefix("nodePart3_");
        addSpring(nodePart3.getAt(1), nodePart3.getAt(2));

        nodePart4 = createTrailOfNodeWithPrefix("nodePart4_");

        nodePart5 = createTrailOfNodeWithPrefix("nodePart5_");

        // The second checkpoint song sits on node 3 of the last trail.
        injectSongInNode(nodePart5.getAt(3), ModelStoryCheckpointEnum.VOLCAN_PART1_2);

        // The player starts on the first entry node.
        metaMapGraph.startingNode = nodeEntry.getFirst();
    }
    /// <summary>
    /// When true, the big mushroom animation jumps to 100 frames before its end and the music
    /// starts without the bridge sound.
    /// </summary>
    public static bool DEBUG_quickEndShroom = false;
    private void buildAnimations()
    {
        bigShroom = new LogicMapVolcan_Part1_BigShroom(this, anim_BigShroom, metaMapGraph.getLink(nodeEntry.getAt(16), nodeEntry.getAt(17)));
        logicCompleteNodes.addCompleteNodeLogic(bigShroom);

        // The local shadows the field and is copied into it at once, because the big mushroom
        // reaches smallShrooms through this map.
        var smallShrooms = new LogicMapVolcan_Part1_SmallShrooms(this, actor.renderComponent.animView.anim);
        this.smallShrooms = smallShrooms;
        actor.addComponent(smallShrooms);
        smallShrooms.refresh();


        // Each lava platform carries the player across a gap between trails: platform 1 from entry
        // node 18 to part 1, platform 2 from part 1 node 1 to part 2, platform 3 from part 2 node
        // 1 to part 3, platform 4 from part 3 node 4 to part 4.
        platform1 = new LogicMapVolcan_Part1_LavaPlatform(this, 1, 20, Lava_Platform_01,Lava_Platform_01_PlatformNode, "lavaPlatform1");
        platform1.SetPreviousNode(nodeEntry.getAt(18), 0, Lava_Platform_01_PrevFail);
        platform1.SetNextNode(nodePart1.getFirst(), 1, 0, Lava_Platform_01_NextFail);

        // Init is called only after both ends and their fail clips are set.
        platform1.Init();

        actor.addComponent(platform1);

        platform2 = new LogicMapVolcan_Part1_LavaPlatform(this, 1, 20, Lava_Platform_02, Lava_Platform_02_PlatformNode, "lavaPlatform2");
        platform2.SetPreviousNode(nodePart1.getAt(1), 1);
        platform2.SetNextNode(nodePart2.getFirst(), 0, 0);
        platform2.Init();
        actor.addComponent(platform2);

        platform3 = new LogicMapVolcan_Part1_LavaPlatform(this, 1, 20, Lava_Platform_03, Lava_Platform_03_PlatformNode, "lavaPlatform3");
        platform3.SetPreviousNode(nodePart2.getAt(1), 0, Lava_Platform_03_PrevFail);
        platform3.SetNextNode(nodePart3.getFirst(), 1, 1);

        // Platform 3 also names part 2 node 1 as a special fail target for its forward side.
        platform3.SetSpecialFailNextNode(nodePart2.getAt(1));

        platform3.Init();
        actor.addComponent(platform3);

        platform4 = new LogicMapVolcan_Part1_LavaPlatform(this, 1, 20, Lava_Platform_04, Lava_Platform_04_PlatformNode,"lavaPlatform4");
        platform4.SetPreviousNode(nodePart3.getAt(4), 1);
        platform4.SetNextNode(nodePart4.getFirst(), 1, 0, Lava_Platform_04_NextFail);
        platform4.Init();
        actor.addComponent(platform4);

        breakRock = new LogicMapVolcan_Part1_BreakRock(this, anim_EndLevel_BreakRock, anim_Champi_Drop);
        logicCompleteNodes.addCompleteNodeLogic(breakRock);

        // The lava chain joins the last node of part 4 to the first node of part 5; it is
        // initialised later, in onEndTransition.
        lavaChain = new LavaChain(this, nodePart4.getLast(), nodePart5.getFirst(),3,2,0,null);
        logicCamBreath = new LogicMapCavernCamBreath();
        actor.addComponent(logicCamBreath);
    }

    private void buildWater()
    {
        // Three alike water strips, each placed 150 units above its container clip, with bounds
        // starting at that x and spanning the container's width; the third goes on the map back
        // layer instead of the background layer.
        fxWater01 = new FxWater(CameraFlashContainers.instance.backgroundVisual, false, 25, 0);
        fxWater01.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN);
        fxWater01.px = waterContainer01.x;
        fxWater01.py = waterContainer01.y - 150;
        fxWater01.bounds = new Rectangle();
        fxWater01.bounds.x = fxWater01.px;
        fxWater01.bounds.width = waterContainer01.width;
        fxWater01.revolutionWidth = 10;
        fxWater01.revolutionHeight = 10;

        fxWater02 = new FxWater(CameraFlashContainers.instance.backgroundVisual, false, 25, 0);
        fxWater02.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN);
        fxWater02.px = waterContainer02.x;
        fxWater02.py = waterContainer02.y - 150;
        fxWater02.bounds = new Rectangle();
        fxWater02.bounds.x = fxWater02.px;
        fxWater02.bounds.width = waterContainer02.width;
        fxWater02.revolutionWidth = 10;
        fxWater02.revolutionHeight = 10;

        fxWater03 = new FxWater(CameraFlashContainers.instance.mapBackVisual, false, 25, 0);
        fxWater03.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN);
        fxWater03.px = waterContainer03.x;
        fxWater03.py = waterContainer03.y - 150;
        fxWater03.bounds = new Rectangle();
        fxWater03.bounds.x = fxWater03.px;
        fxWater03.bounds.width = waterContainer03.width;
        fxWater03.revolutionWidth = 10;
        fxWater03.revolutionHeight = 10;
    }

    public override bool isAllAssetsLoaded()
    {
        // The map counts as loaded as soon as the music selector reports its music loaded.
        return logicMusic.isAllMusicLoaded();
    }

    public override void onEndTransition()
    {
        base.onEndTransition();
        // The lava chain is started only once the screen transition has ended, not in start.
        lavaChain.Init();

        logicMusic.DEPRECATED_CheckSkipForBridge();
    }

    /// <summary>
    /// Each accessor looks the child clip up by name on every read and casts it; nothing is cached.
    /// </summary>
    private MovieClip waterContainer01 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("waterContainer01"); } }
    private MovieClip waterContainer02 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("waterContainer02"); } }
    private MovieClip waterContainer03 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("waterContainer03"); } }

    private MovieClip anim_BigShroom { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_BigShroom"); } }

    private MovieClip Lava_Platform_01 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_01"); } }
    private MovieClip Lava_Platform_01_PlatformNode { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_01_PlatformNode"); } }
    private MovieClip Lava_Platform_01_PrevFail { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_01_PrevFail"); } }
    private MovieClip Lava_Platform_01_NextFail { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_01_NextFail"); } }

    private MovieClip Lava_Platform_02 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_02"); } }
    private MovieClip Lava_Platform_02_PlatformNode { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_02_PlatformNode"); } }

    private MovieClip Lava_Platform_03 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_03"); } }
    private MovieClip Lava_Platform_03_PlatformNode { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_03_PlatformNode"); } }
    private MovieClip Lava_Platform_03_PrevFail { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_03_PrevFail"); } }

    private MovieClip Lava_Platform_04 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_04"); } }
    private MovieClip Lava_Platform_04_PlatformNode { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_04_PlatformNode"); } }
    private MovieClip Lava_Platform_04_NextFail { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Lava_Platform_04_NextFail"); } }

    private MovieClip anim_EndLevel_BreakRock { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_EndLevel_BreakRock"); } }
    private MovieClip anim_Champi_Drop { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Champi_Drop"); } }

    public MovieClip camSpot0 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("camSpot0"); } }





}
