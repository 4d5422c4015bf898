/*
 * Builds the first industry map in a fixed order: music with a beat callback, then the node graph,
 * then the animation-driven components, then the water effect, then the background layering and
 * colour. The graph has to exist before buildAnimations, because the jump wheels and the helico
 * control receive nodes from the nodePart trails. Only big preview beats fan out to the camera
 * kick, the decoration, the water bump and the intro. Scene clips are found by name in the actor's
 * animation on each property read, and destroy takes down the water effect and the components
 * built in buildAnimations.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelixEngine.utils;


public class LogicMapIndustry_Part1 : LogicMap
{
    /// <summary>
    /// Trails are built from anchors named with a nodePartN_ prefix. Later code reaches index 15 in
    /// nodePart1 and index 6 in nodePart4, so those trails must be at least that long.
    /// </summary>
    public MetaMapNodeTrail nodePart1;
    public MetaMapNodeTrail nodePart2;
    public MetaMapNodeTrail nodePart3;
    public MetaMapNodeTrail nodePart4;

    /// <summary>
    /// Level nodes sit off the trail, linked from nodePart1 nodes 8, 9 and 10, and each carries one
    /// INDUSTRY_PART1 checkpoint song.
    /// </summary>
    public MetaMapNode nodeLevel1;
    public MetaMapNode nodeLevel2;
    public MetaMapNode nodeLevel3;

    public LogicMapIndustry_Part1_Intro intro;
    public LogicMapIndustry_Part1_WaterLevel waterLevel;
    public LogicMapIndustry_Part1_JumpWheel_01 jumpWheel_01;
    public LogicMapIndustry_Part1_JumpWheel_02 jumpWheel_02;
    public LogicMapIndustry_Part1_HelicoState helicoState;
    public LogicMapIndustry_Part1_HelicoControl helicoControl;

    public FxWater fxWater;
    /// <summary>
    /// When true, buildGraph moves the starting node from the first nodePart1 node to nodePart4
    /// node 4.
    /// </summary>
    public bool fastDebug = false;
    public LogicMap_Music logicMusic;

    //BackGraund Visual
    GameEffect fxBack;
    LogicMapIndustry_DecoSyncWithMusicIndustry logicDeco;
    public LogicMapIndustry_CollisionWithEnemies logicCol;

    /// <summary>
    /// Static switch read by the helico state component; when it is set, isHelicoAlreadyLanded
    /// returns true without checking song progress.
    /// </summary>
    public static bool DEBUG_FastHelico = false;
    /// <summary>
    /// Applied to the screen camera as its background colour at the end of start.
    /// </summary>
    Color32 BGColor = new Color32(12, 10, 18, 255);
    public LogicMapIndustry_Part1() : base()
    {
    }

    public override void start()
    {
        base.start();
        // Registers onBeat as the beat callback. onBeat uses logicDeco, fxWater and intro, which
        // only the build steps below assign.
        logicMusic = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INDUSTRY, new Callback(onBeat));
        logicMusic.fadeIn();

        // Graph
        buildGraph();
        // Anim
        buildAnimations();
        //Water
        buildWater();

        // Inserting at index 0 puts the water-level clip below the other children of the back
        // container. The back effect is then sent to the back, so the order of these two calls
        // decides which one ends up lowest.
        CameraFlashContainers.instance.mapBackVisual.addChildAt(anim_StatesWaterLevel, 0);
        fxBack.renderComponent.animView.sendToBack();

        tk2dCamera.Instance.ScreenCamera.backgroundColor = BGColor;
    }

    void onBeat()
    {
        // Once the map is destroyed, beats do nothing, so torn-down components are never touched.
        if (destroyed) return;
        // Only spawns of kind PREVIEW_BEAT_BIG trigger effects; every other beat returns here.
        if (!logicMusic.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG)) return;

        // The 0–1 volume is scaled by 10 and floored, so 0.73 becomes 7, and that value is passed
        // as the second kickback argument.
        int volume = MathFlash.floorInt(logicMusic.getVolume() * 10);
        CameraFlash.mainCamera.kickback(90, volume);
        logicDeco.onBeat();
        fxWater.bump();
        intro.onBeat();
    }

    /// <summary>
    /// After the base teardown, destroys the water effect and removes each component built in
    /// buildAnimations from the actor.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        fxWater.destroy();
        intro.destroyAndRemoveFromActor();
        waterLevel.destroyAndRemoveFromActor();
        jumpWheel_01.destroyAndRemoveFromActor();
        jumpWheel_02.destroyAndRemoveFromActor();
        helicoState.destroyAndRemoveFromActor();
        helicoControl.destroyAndRemoveFromActor();
    }

    void buildGraph()
    {
        nodePart1 = createTrailOfNodeWithPrefix("nodePart1_");
        // The start node defaults to the first node of nodePart1; fastDebug may override it
        // further down.
        metaMapGraph.startingNode = nodePart1.getFirst();
        nodePart2 = createTrailOfNodeWithPrefix("nodePart2_");
        nodePart3 = createTrailOfNodeWithPrefix("nodePart3_");
        nodePart4 = createTrailOfNodeWithPrefix("nodePart4_");
        // Adds two-way links inside nodePart4 between nodes 1 and 2 and between nodes 4 and 5.
        // Each pair is reachable through both right/left and down/up, so either input direction
        // moves between them.
        nodePart4.getAt(1).right = nodePart4.getAt(2);
        nodePart4.getAt(2).left = nodePart4.getAt(1);
        nodePart4.getAt(1).down = nodePart4.getAt(2);
        nodePart4.getAt(2).up = nodePart4.getAt(1);
        nodePart4.getAt(4).right = nodePart4.getAt(5);
        nodePart4.getAt(5).left = nodePart4.getAt(4);
        nodePart4.getAt(4).down = nodePart4.getAt(5);
        nodePart4.getAt(5).up = nodePart4.getAt(4);

        // Joins nodePart1 node 13 to the start of nodePart2 with both a graph link and a spring.
        metaMapGraph.createAndAddLink2(nodePart1.getAt(13), nodePart2.getFirst());
        addSpring(nodePart1.getAt(13), nodePart2.getFirst());

        if (fastDebug)
        {
            metaMapGraph.startingNode = nodePart4.getAt(4);
        }


        nodeLevel1 = createAndAddNode("nodeLevel1");
        metaMapGraph.createAndAddLink2(nodePart1.getAt(8), nodeLevel1);
        injectSongInNode(nodeLevel1, ModelStoryCheckpointEnum.INDUSTRY_PART1_1, false);

        nodeLevel2 = createAndAddNode("nodeLevel2");
        metaMapGraph.createAndAddLink2(nodePart1.getAt(9), nodeLevel2);
        injectSongInNode(nodeLevel2, ModelStoryCheckpointEnum.INDUSTRY_PART1_2, false);

        nodeLevel3 = createAndAddNode("nodeLevel3");
        metaMapGraph.createAndAddLink2(nodePart1.getAt(10), nodeLevel3);
        injectSongInNode(nodeLevel3, ModelStoryCheckpointEnum.INDUSTRY_PART1_3, false);

        // Nodes 5 and 6 of nodePart4 stay in the graph but their markers are hidden. The helico
        // control attaches its button logic to node 6.
        nodePart4.getAt(5).visual.visible = false;
        nodePart4.getAt(6).visual.visible = false;
    }

    void buildAnimations()
    {
        // The back effect's animation is passed to logicDeco to create the gears, and start later
        // sends this effect to the back.
        fxBack = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_MAP_INDUSTRY_PART1_BACK, 0, 0);

        // The collision logic is created and added first, because the deco logic takes it as a
        // constructor argument.
        logicCol = new LogicMapIndustry_CollisionWithEnemies(this);
        actor.addComponent(logicCol);
        logicDeco = new LogicMapIndustry_DecoSyncWithMusicIndustry(this, logicCol);
        logicDeco.createAllGears(fxBack.renderComponent.animView.anim);

        intro = new LogicMapIndustry_Part1_Intro(this, anim_FriendIntro, anim_TuyauShake_Top, anim_TuyauShake_Right);
        waterLevel = new LogicMapIndustry_Part1_WaterLevel(this, anim_StatesWaterLevel, anim_TurnOffWater_Left, anim_TurnOffWater_Center, anim_TurnOffWater_Right);
        logicCompleteNodes.addCompleteNodeLogic(waterLevel);
        // Wheel 1 enters at nodePart2 node 1, continues to the start of nodePart3 and drops to
        // nodePart1 node 15. Wheel 2 enters at nodePart3 node 1, continues to nodePart4 and drops
        // to nodePart1 node 12. These indices depend on the trails built in buildGraph.
        jumpWheel_01 = new LogicMapIndustry_Part1_JumpWheel_01(this, mcJumpWheel_01, nodePart2.getAt(1), nodePart3.getFirst(), nodePart1.getAt(15), JumpWheel.SIDE.LEFT);
        jumpWheel_02 = new LogicMapIndustry_Part1_JumpWheel_02(this, mcJumpWheel_02, nodePart3.getAt(1), nodePart4.getFirst(), nodePart1.getAt(12), JumpWheel.SIDE.RIGHT);

        jumpWheel_01.distToValidateNode = 100;
        jumpWheel_02.distToValidateNode = 100;

        // helicoState is built before helicoControl, whose button activation calls
        // helicoState.SetGrab.
        helicoState = new LogicMapIndustry_Part1_HelicoState(this, anim_Helico_State);
        helicoControl = new LogicMapIndustry_Part1_HelicoControl(this, btnHelico);

        logicDeco.addWheel(jumpWheel_01);
        logicDeco.addWheel(jumpWheel_02);
    }

    void buildWater()
    {
        // The water starts at the WaterContainer clip's position and spans its width. Only x and
        // width are set on bounds; y and height keep whatever the new Rectangle holds.
        fxWater = new FxWater(CameraFlashContainers.instance.mapBackVisual, true, 5, 0);
        fxWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_INDUSTRY);
        fxWater.px = waterContainer.x;
        fxWater.py = waterContainer.y;
        fxWater.bounds = new Rectangle();
        fxWater.bounds.x = fxWater.px;
        fxWater.bounds.width = waterContainer.width;
        fxWater.revolutionWidth = 5;
        fxWater.revolutionHeight = 10;
    }

    /// <summary>
    /// If the intro is due, navigation is turned off right after the hero is placed, so the player
    /// cannot move before onEndTransition checks the intro.
    /// </summary>
    public override void placeHeroAndCamOnNode(MetaMapNode metaNode)
    {
        base.placeHeroAndCamOnNode(metaNode);
        if (intro.shouldStartIntro())
        {
            logicNavigateInMap.enabled = false;
        }
    }

    public override void onEndTransition()
    {
        base.onEndTransition();
        // The intro check runs only after the transition has finished.
        intro.CheckPlayIntro();
    }

    ///////////////////////////////////////////////////////////////////////////////////////
    /// FROM ANIM
    ///////////////////////////////////////////////////////////////////////////////////////
    MovieClip waterContainer
    {
        // Each clip property below does a fresh name lookup on the actor's animation every time it
        // is read. A null result passes through the cast as null, while a child of the wrong type
        // makes the cast throw.
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("WaterContainer");
        }
    }

    MovieClip HelicoStartPos
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("HelicoStartPos");
        }
    }

    MovieClip anim_FriendIntro
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("anim_FriendIntro");
        }
    }

    public MovieClip anim_PlantConvoyerMc
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("anim_PlantConvoyerMc");
        }
    }
    MovieClip anim_TuyauShake_Top
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("anim_TuyauShake_Top");
        }
    }

    MovieClip anim_TuyauShake_Right
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("anim_TuyauShake_Right");
        }
    }

    MovieClip mcJumpWheel_01
    {
        get
        {
            // The looked-up names are JumpWheel_01 and JumpWheel_02, which differ from the
            // property names.
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("JumpWheel_01");
        }
    }
    MovieClip mcJumpWheel_02
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("JumpWheel_02");
        }
    }
    MovieClip anim_TurnOffWater_Left
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("anim_TurnOffWater_Left");
        }
    }
    MovieClip anim_TurnOffWater_Center
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("anim_TurnOffWater_Center");
        }
    }

    MovieClip anim_TurnOffWater_Right
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("anim_TurnOffWater_Right");
        }
    }

    MovieClip anim_StatesWaterLevel
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("anim_StatesWaterLevel");
        }
    }

    MovieClip anim_Helico_State
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("anim_Helico_State");
        }
    }

    public MovieClip animThrowPlayer
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("animThrowPlayer");
        }
    }

    MovieClip btnHelico
    {
        get
        {
            return (MovieClip)(actor.renderComponent.animView.anim).getChildByName("btnHelico");
        }
    }
}
