/*
 * Builds and runs the part 4 industry map. start creates the guitar ambiance track and a camera
 * breath component, which it stops at once. It then builds the node graph, the cutscene and switch
 * components, and two water strips. After that it moves the chute clips into the back container
 * and sets the background colour. The graph is a trail of nodes: three level nodes branch off
 * trail nodes 1 to 3, and the last trail node enters the boss song. destroy removes the background
 * effects, both water strips, and the gate, intro, trail and switch components.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;

public class LogicMapIndustry_Part4 : LogicMap
{
    //======================================================================
    //SERIALIZED
    //======================================================================
    Color32 BGColor = new Color32(12, 10, 18, 255);

    //======================================================================
    //REFERENCES
    //======================================================================
    List<GameEffect> allBG;
    public MetaMapNodeTrail node;
    public MetaMapNode nodeLevel1;
    public MetaMapNode nodeLevel2;
    public MetaMapNode nodeLevel3;


    //======================================================================
    //VARIABLES
    //======================================================================
    public LogicMapIndustry_Part4_GateManager gateManager;
    public LogicMapIndustry_Part4_Intro intro;
    public LogicMapIndustry_Part4_Goodbye logicGoodbye;
    public LogicMapIndustry_Part4_TrailToFinalBoss trailToFinalBoss;
    public LogicMapIndustry_Part4_FriendSwitch friendSwitch;
    public LogicMapIndustry_Part4_HelicoSwitch helicoSwitch;
    public LogicMapIndustry_Part4_BoatSwitch boatSwitch;
    public FxWaterMap boatWater;
    public FxWaterMap surfaceWater;
    public LogicMapCavernCamBreath logicCamBreath;
    public LogicEnterSong logicEnterLastBoss;
    public LogicMap_Music logicMusic;

    //======================================================================
    //CONSTRUCTOR AND OVERRIDE METHODS
    //======================================================================
    public override void start() {
        base.start();
        // onBeat is empty, so beats of this track trigger nothing on this map.
        logicMusic = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_LAST_BOSS_GUITAR, new Callback(onBeat));

        logicCamBreath = new LogicMapCavernCamBreath();
        actor.addComponent(logicCamBreath);
        logicCamBreath.stopBreath();

        // The order matters. buildAnimations reads trail nodes 3 and 4 and their link, which
        // buildGraph creates. buildWater comes later, so boatWater does not exist yet while the
        // switch constructors run.
        buildGraph();
        buildAnimations();
        buildWater();

        // Both clips go in at index 0. mcChuteTrap is added second, so it ends up below mcChutes
        // at the very back.
        CameraFlashContainers.instance.mapBackVisual.addChildAt(mcChutes,0);
        CameraFlashContainers.instance.mapBackVisual.addChildAt(mcChuteTrap,0);
        
        tk2dCamera.Instance.ScreenCamera.backgroundColor = BGColor;

        actorMapLogic.cameraLogic.follow.offsetY = 0;


    }

    private void onBeat() {
    }

    public override void destroy() {
        base.destroy();
        // The loop walks backwards so each RemoveAt only shifts items already visited. allBG ends
        // empty. It must have been filled by CreateMissingBG beforehand.
        for (int i = allBG.Count - 1; i >= 0; i--) {
            GameEffect fx = allBG[i];
            fx.destroy();
            allBG.RemoveAt(i);
        }

        boatWater.destroy();
        surfaceWater.destroy();

        gateManager.destroyAndRemoveFromActor();
        intro.destroyAndRemoveFromActor();
        trailToFinalBoss.destroyAndRemoveFromActor();
        friendSwitch.destroyAndRemoveFromActor();
        helicoSwitch.destroyAndRemoveFromActor();
        boatSwitch.destroyAndRemoveFromActor();
    }

    /// <summary>
    /// Scans the direct children of the map animation for MovieClips whose name contains one of the
    /// four background ids. Each match is wrapped in a new background effect of that id. For
    /// example, a child named FX_INDUSTRY_PART4_BG_02_a gets an effect built from
    /// FX_INDUSTRY_PART4_BG_02. A name containing two ids would produce two effects.
    /// </summary>
    public override void CreateMissingBG() {
        allBG = new List<GameEffect>();
        string[] bgNames = new string[]{
            "FX_INDUSTRY_PART4_BG_01",
            "FX_INDUSTRY_PART4_BG_02",
            "FX_INDUSTRY_PART4_BG_03",
            "FX_INDUSTRY_PART4_BG_04"
        };

        MovieClip tmc = actor.renderComponent.animView.anim;
        for (int i = 0; i < tmc.numChildren; i++) {
            DisplayObject child = tmc.getChildAt(i);
            if (child is MovieClip) {
                MovieClip mc = (MovieClip)child;
                for (int j = 0; j < bgNames.Length; j++) {
                    if (mc.name.Contains(bgNames[j])) {
                        GameEffect fxBG;
                        fxBG = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.getFromId(bgNames[j]), 0, 0);
                        fxBG.renderComponent.animView.addChildOnNewParent(mc);
                        // The effect's own animation offset is zeroed after the clip is handed to
                        // it.
                        fxBG.renderComponent.animView.anim.x = 0;
                        fxBG.renderComponent.animView.anim.y = 0;
                        allBG.Add(fxBG);
                    }
                }
            }
        }
    }

    //======================================================================
    //CUSTOM METHODS
    //======================================================================
    void buildGraph() {
        // Trail nodes come from map children with the prefix "node". The first trail node becomes
        // the graph's starting node, which placeHeroOnStartingPoint falls back to.
        node = createTrailOfNodeWithPrefix("node");
        metaMapGraph.startingNode = node.getFirst();

        nodeLevel1 = createAndAddNode("nodeLevel1");
        // Level node N is linked to trail node N, for N = 1, 2, 3. Each level node receives its
        // own part 4 song.
        metaMapGraph.createAndAddLink2(node.getAt(1), nodeLevel1);
        injectSongInNode(nodeLevel1, ModelStoryCheckpointEnum.INDUSTRY_PART4_1, false, null);

        nodeLevel2 = createAndAddNode("nodeLevel2");
        metaMapGraph.createAndAddLink2(node.getAt(2), nodeLevel2);
        injectSongInNode(nodeLevel2, ModelStoryCheckpointEnum.INDUSTRY_PART4_2, false, null);

        nodeLevel3 = createAndAddNode("nodeLevel3");
        metaMapGraph.createAndAddLink2(node.getAt(3), nodeLevel3);
        injectSongInNode(nodeLevel3, ModelStoryCheckpointEnum.INDUSTRY_PART4_3, false, null);

        // Trail nodes from index 4 onward are hidden. The last of them still receives the boss
        // song, and its LogicEnterSong is kept in logicEnterLastBoss.
        for (int i = 4; i < node.nodes.length; i++) {
            node.nodes[i].visual.visible = false;
        }
        logicEnterLastBoss = injectSongInNode(node.getLast(), ModelStoryCheckpointEnum.TOWER_BOSS_1, true, null);

    }

    /// <summary>
    /// Each property looks up its child by name on every access, with no caching. The direct casts
    /// throw if the named child is not a MovieClip.
    /// </summary>
    MovieClip mcChutes { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("mcChutes"); } }
    DisplayObject mcChuteTrap { get { return actor.renderComponent.animView.anim.getChildByName("mcChuteTrap"); } }
    MovieClip boatWaterContainer  { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("BoatWater"); } }
    MovieClip surfaceWaterContainer { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("SurfaceWater"); } }
    MovieClip anim_PlantUpTunnel { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_PlantUpTunnel"); } }
    MovieClip anim_GroupArrive { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Group_Arrive"); } }
    MovieClip anim_TrailToFinalBoss { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_TrailToFinalBoss"); } }
    MovieClip GateCamPos { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("gateCamPos"); } }
    MovieClip anim_FriendSwitch { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_FriendSwitch"); } }
    MovieClip anim_BreakWall_Friend { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_BreakWall_Friend"); } }
    MovieClip anim_HelicoSwitch { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_HelicoSwitch"); } }
    MovieClip anim_BreakWall_Helico { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_BreakWall_Helico"); } }
    MovieClip anim_BoatSwitch { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_BoatSwitch"); } }
    MovieClip anim_BreakWall_Boat { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_BreakWall_Boat"); } }
    MovieClip anim_GoodBye { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_GoodBye"); } }
    public MovieClip bossGuitarContainerMc { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("bossGuitarContainerMc"); } }
    public MovieClip camSpot3Mc { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("camSpot3Mc"); } }

    public static bool DEBUG_AlwaysPlayGoodbye = false;

    /// <summary>
    /// Switches the static camera, the map camera logic and its follow on or off together.
    /// BoatSwitch turns them off for its cutscene.
    /// </summary>
    internal void enableCam(bool b) {
        logicCamStatic.enabled = b;
        actorMapLogic.cameraLogic.enabled = b;
        actorMapLogic.cameraLogic.follow.enabled = b;
    }

    void buildAnimations() {
        // gateManager is built first because the BoatSwitch constructor calls
        // gateManager.InstantOpen when level 1 is already completed.
        gateManager = new LogicMapIndustry_Part4_GateManager(this);

        logicGoodbye = new LogicMapIndustry_Part4_Goodbye(this, anim_GoodBye);

        intro = new LogicMapIndustry_Part4_Intro(this, anim_PlantUpTunnel, anim_GroupArrive);

        // The trail-to-boss component receives the link between trail nodes 3 and 4 along with its
        // clips.
        trailToFinalBoss = new LogicMapIndustry_Part4_TrailToFinalBoss(this, anim_TrailToFinalBoss, GateCamPos, metaMapGraph.getLink(node.getAt(3), node.getAt(4)));

        friendSwitch = new LogicMapIndustry_Part4_FriendSwitch(this, anim_FriendSwitch, anim_BreakWall_Friend);
        // Only the three switch components are registered with logicCompleteNodes. The gate
        // manager, intro and trail component are not.
        logicCompleteNodes.addCompleteNodeLogic(friendSwitch);

        helicoSwitch = new LogicMapIndustry_Part4_HelicoSwitch(this, anim_HelicoSwitch, anim_BreakWall_Helico);
        logicCompleteNodes.addCompleteNodeLogic(helicoSwitch);

        boatSwitch = new LogicMapIndustry_Part4_BoatSwitch(this, anim_BoatSwitch, anim_BreakWall_Boat);
        logicCompleteNodes.addCompleteNodeLogic(boatSwitch);

    }

    void buildWater() {
        // Both water strips are set up the same way. Each sits at its container's position, with
        // bounds starting at that x and spanning the container's width, and both revolution sizes
        // set to 10.
        boatWater = new FxWaterMap(CameraFlashContainers.instance.mapBackVisual, true);
        boatWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_INDUSTRY);
        boatWater.px = boatWaterContainer.x;
        boatWater.py = boatWaterContainer.y;
        boatWater.bounds = new Rectangle();
        boatWater.bounds.x = boatWater.px;
        boatWater.bounds.width = boatWaterContainer.width;
        boatWater.revolutionWidth = 10;
        boatWater.revolutionHeight = 10;


        surfaceWater = new FxWaterMap(CameraFlashContainers.instance.mapBackVisual, true);
        surfaceWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_INDUSTRY);
        surfaceWater.px = surfaceWaterContainer.x;
        surfaceWater.py = surfaceWaterContainer.y;
        surfaceWater.bounds = new Rectangle();
        surfaceWater.bounds.x = surfaceWater.px;
        surfaceWater.bounds.width = surfaceWaterContainer.width;
        surfaceWater.revolutionWidth = 10;
        surfaceWater.revolutionHeight = 10;

    }

    /// <summary>
    /// If any of the three part 4 levels is completed or was last entered, the base placement is
    /// used. Otherwise the hero is put straight on the first trail node.
    /// </summary>
    public override void placeHeroOnStartingPoint() {
        MetaSongProgress msp1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_1);
        MetaSongProgress msp2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_2);
        MetaSongProgress msp3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_3);


        if (msp1.isCompleted() || msp1.isLastEntered() || msp2.isCompleted() || msp2.isLastEntered() || msp3.isCompleted() || msp3.isLastEntered()) {
            base.placeHeroOnStartingPoint();
        } else {
            logicNavigateInMap.quickPlaceHeroOnNode(metaMapGraph.startingNode);
        }


    }

    public override void onEndTransition() {
        base.onEndTransition();
        // Map navigation is turned off after the base end-of-transition handling whenever the
        // intro still has to play.
        if (intro.hasToPlayIntro()) {
            logicNavigateInMap.enabled = false;
        }
    }

}
