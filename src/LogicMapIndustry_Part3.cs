/*
 * Runs the third industry map. On start it builds a helicopter whose controls are off, sets camera
 * limits and collisions, then builds the node graph, the backdrop animations and the water. The
 * story beats go to helper components it creates: intro, rescue trigger, crane push, friend saved,
 * triangle squeeze and music select. Each frame it tests the helicopter against an open-door
 * collision kept apart from the rest. Progress on the INDUSTRY_PART3_2 checkpoint decides whether
 * the map starts from the intro, the boss battle or after it, and in the intro case map navigation
 * is kept off. Most scene pieces are found by child name in the map animation each time they are
 * read.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapIndustry_Part3 : LogicMap {

    public MetaMapNodeTrail nodeBot;
    public MetaMapNodeTrail nodeTop;

    public LogicMapIndustry_Part3_Intro logicIntro;
    public LogicMapIndustry_Part3_FriendRescueTrigger logicRescueTrigger;
    public LogicMapIndustry_Part3_HelicoPushCrane logicHelicoPushCrane;
    public LogicMapIndustry_Part3_FriendSaved logicFriendJuiced;
    public LogicMapIndustry_Part3_TriangleSqueeze triangleSqueeze;
    public LogicMapIndustry_Part3_MusicSelect logicMusicSelect;
    public LogicMapCavernCamBreath logicCamBreath;

    public Helico helico;

    private HelicoCollision_AABB_Rectangle openedDoorCol;
    public FxWater fxWater;
    private GameEffect fxBack;
    public LogicMapIndustry_DecoSyncWithMusicIndustry logicDeco;

    public static bool DEBUG_SKIP_HELICO_PUSH_CRANE = false;
    Color32 BGColor = new Color32(12, 10, 18, 255);
    public override void start() {
        base.start();

        logicCamStatic.enabled = false;
        logicCamBreath = new LogicMapCavernCamBreath();
        actor.addComponent( logicCamBreath);
        // The breath camera is attached but stopped at once, so the map opens with a still camera.
        logicCamBreath.stopBreath();
        logicMusicSelect = new LogicMapIndustry_Part3_MusicSelect(this);
        helico = new Helico(actorMapLogic);
        helico.px = HelicoStartPos.x;
        helico.py = HelicoStartPos.y;
        // The helico is built in its flying pose with controls off, so it stays at HelicoStartPos
        // until helicoControl.enabled is set.
        helico.helicoControl.speed = 1;
        helico.helicoControl.enabled = false;
        helico.helicoRender.fly();
        
        logicCamStatic.enabled = false;
        // Camera follow is clamped to x from -1200 to 5000 and y from 0 to 1450.
        actorMapLogic.cameraLogic.follow.CamBoundaries.xMin = -1200;
        actorMapLogic.cameraLogic.follow.CamBoundaries.xMax = 5000;
        actorMapLogic.cameraLogic.follow.CamBoundaries.yMin = 0;
        actorMapLogic.cameraLogic.follow.CamBoundaries.yMax = 1450;
        // All collisions of the map animation are registered, then both door shapes are taken out
        // of that set. The open-door shape is wrapped on its own in openedDoorCol and tested in
        // update, while physics collision handling starts disabled.
        helico.helicoCollisionsPhysic.AddCollisions(actor.renderComponent.animView.anim, null, null);
        helico.helicoCollisionsPhysic.enabled = false;
        helico.helicoCollisionsPhysic.RemoveCol(closeDoorCol);
        helico.helicoCollisionsPhysic.RemoveCol(openDoorCol);
        openedDoorCol = new HelicoCollision_AABB_Rectangle(openDoorCol);

        // Order matters: the rescue trigger built in buildAnimations reads helico and nodeTop's
        // first node in its constructor, so the helico and buildGraph must come first.
        buildGraph();
        buildAnimations();
        buildWater();
        tk2dCamera.Instance.ScreenCamera.backgroundColor = BGColor;
    }

    /// <summary>
    /// Starts the INDUSTRY_PART3_2 song through the map UI; nothing happens if no UI_Map is found.
    /// </summary>
    private void toIngame() {
        MetaSongProgress metaSong = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART3_2);
        UI_Map uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (uiMap != null) {
            uiMap.toIngame(metaSong);
        }
    }
    public override void update() {
        base.update();
        // The door collision is checked apart from the physics set, and only while it reports it
        // needs updating; the helico position is shifted by -1 and -4 for the test.
        if (openedDoorCol.ShouldBeUpdated()) {
            openedDoorCol.CheckCollision(helico, helico.px - 1, helico.py - 4, 30f);
        }
    }

    public void LoadIndustryPart4(){
        // The map switch happens only from the flash effect's callback, so it follows the fade-in.
        EffectFlashColorFadeIn.create(0, 60, new Callback(LoadIndustryPart4Map));
    }
    private void LoadIndustryPart4Map() {
        UI_Map uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (uiMap != null) {
            uiMap.SwitchMap(ModelMapEnum.MAP_INDUSTRY_PART4, 0);
        }
    }
    public override void destroy() {
        base.destroy();
        // helico is null-checked, but the other helpers are destroyed without checks, so destroy
        // expects start to have completed.
        if (helico != null) {
            helico.destroy();
        }
        fxWater.destroy();
        logicIntro.destroyAndRemoveFromActor();
        logicRescueTrigger.destroyAndRemoveFromActor();
        logicHelicoPushCrane.destroyAndRemoveFromActor();
        logicFriendJuiced.destroyAndRemoveFromActor();
    }
    /// <summary>
    /// Two node trails come from prefixed clips. The top trail is hidden except for its first node,
    /// which is also where the hero starts, and its last node carries the INDUSTRY_PART3_2 song.
    /// </summary>
    private void buildGraph() {
        nodeBot = createTrailOfNodeWithPrefix("botNode");
        nodeTop = createTrailOfNodeWithPrefix("topNode");
        nodeTop.setVisible(false);
        nodeTop.getFirst().visual.visible = true;
        metaMapGraph.startingNode = nodeTop.getFirst();

        injectSongInNode(nodeTop.getLast(), ModelStoryCheckpointEnum.INDUSTRY_PART3_2, true);
    }

    private void buildAnimations() {
        // The backdrop effect goes into the back container and is pushed behind its siblings; the
        // music-synced gears are created from its animation, so it must exist first.
        fxBack = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_MAP_INDUSTRY_PART3_BACK, 0, 0);
        fxBack.renderComponent.animView.sendToBack();
        logicDeco = new LogicMapIndustry_DecoSyncWithMusicIndustry(this, null);
        logicDeco.createAllGears(fxBack.renderComponent.animView.anim);

        triangleSqueeze = new LogicMapIndustry_Part3_TriangleSqueeze(this);
        actor.addComponent(triangleSqueeze);

        logicIntro = new LogicMapIndustry_Part3_Intro(this, anim_Intro);

        logicHelicoPushCrane = new LogicMapIndustry_Part3_HelicoPushCrane(this);
        // Crane push and friend-saved logic are registered as complete-node logic, while the
        // rescue trigger attaches itself to the actor in its own constructor.
        logicCompleteNodes.addCompleteNodeLogic(logicHelicoPushCrane);


        logicFriendJuiced = new LogicMapIndustry_Part3_FriendSaved(this);
        logicCompleteNodes.addCompleteNodeLogic(logicFriendJuiced);
        logicRescueTrigger = new LogicMapIndustry_Part3_FriendRescueTrigger(this, mcHeliPad_02_LandingPos, nodeTop.getFirst());
    }

    private void buildWater() {
        // The water strip is placed at WaterContainer; only bounds x and width are set, and both
        // revolution sizes are zeroed.
        fxWater = new FxWater(CameraFlashContainers.instance.backgroundVisual, true);
		fxWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_INDUSTRY);
        fxWater.px = waterContainer.x;
        fxWater.py = waterContainer.y;
        fxWater.bounds = new Assets.Plugins.jalvelixEngine.utils.Rectangle();
        fxWater.bounds.x = fxWater.px;
        fxWater.bounds.width = waterContainer.width;
        fxWater.revolutionWidth = 0;
        fxWater.revolutionHeight = 0;
    }

    /// <summary>
    /// This and each scene property below look up their child by name on every read and yield null
    /// when the child is missing or is not a MovieClip.
    /// </summary>
    private MovieClip waterContainer {
        get { return actor.renderComponent.animView.anim.getChildByName("WaterContainer") as MovieClip; }
    }

    private MovieClip HelicoStartPos {
        get { return actor.renderComponent.animView.anim.getChildByName("HelicoStartPos") as MovieClip; }
    }

    private MovieClip anim_Intro {
        get { return actor.renderComponent.animView.anim.getChildByName("anim_Intro") as MovieClip; }
    }

    private MovieClip anim_OpenDoor {
        get { return actor.renderComponent.animView.anim.getChildByName("anim_OpenDoor") as MovieClip; }
    }

    private MovieClip closeDoorCol {
        get { return actor.renderComponent.animView.anim.getChildByName("closeDoorCol") as MovieClip; }
    }
    private MovieClip openDoorCol {
        get { return actor.renderComponent.animView.anim.getChildByName("openDoorCol") as MovieClip; }
    }

    private MovieClip mcHeliPad_02_LandingPos {
        get { return actor.renderComponent.animView.anim.getChildByName("Helipad_02_LandingPos") as MovieClip; }
    }

    public MovieClip anim_PlantDrop {
        get { return actor.renderComponent.animView.anim.getChildByName("anim_PlantDrop") as MovieClip; }
    }

    public MovieClip anim_HelicoRescue {
        get { return actor.renderComponent.animView.anim.getChildByName("anim_HelicoRescue") as MovieClip; }
    }

    public MovieClip plantsDanceMc {
        get { return actor.renderComponent.animView.anim.getChildByName("plantsDanceMc") as MovieClip; }
    }
    public MovieClip plantContainerMc {
        get { return actor.renderComponent.animView.anim.getChildByName("plantContainerMc") as MovieClip; }
    }

    public MovieClip triangleSqueezeMc {
        get { return actor.renderComponent.animView.anim.getChildByName("triangleSqueezeMc") as MovieClip; }
    }

    public MovieClip convoyeurMc {
        get { return actor.renderComponent.animView.anim.getChildByName("convoyeurMc") as MovieClip; }
    }

    public override void placeHeroOnStartingPoint() {
        base.placeHeroOnStartingPoint();
        // Clears the follow offsets so the camera tracks the hero with no offset from the starting
        // point.
        actorMapLogic.cameraLogic.follow.offsetX = 0;
        actorMapLogic.cameraLogic.follow.offsetY = 0;
    }

    public static bool DEBUG_SKIP_INTRO = false;

    /// <summary>
    /// Pausing is allowed while map navigation is on, or while the helico exists, is enabled and
    /// has its control enabled.
    /// </summary>
    public override bool CanPause() {
        return logicNavigateInMap.enabled || (helico != null && helico.enabled && helico.helicoControl.enabled);
    }

    public override void placeHeroAndCamOnNode(MetaMapNode metaNode) {
        base.placeHeroAndCamOnNode(metaNode);
        // On a first visit, with the intro still pending, navigation stays off after the hero is
        // placed.
        if (isStartingFromIntro()) {
            logicNavigateInMap.enabled = false;
        }
    }

    public override void onEndTransition() {
        base.onEndTransition();
        // The intro check runs before the rescue check, and in the intro case navigation is turned
        // off again afterwards, as in placeHeroAndCamOnNode.
        logicIntro.CheckStartIntro();
        logicRescueTrigger.CheckAfterTransition();
        if (isStartingFromIntro()) {
            logicNavigateInMap.enabled = false;
        }
    }

    /// <summary>
    /// The three isStarting checks split INDUSTRY_PART3_2 progress into exclusive cases. Not
    /// completed and not last entered means intro, not completed but last entered means boss
    /// battle, and completed means after the battle, so exactly one is true for any song state.
    /// </summary>
    public bool isStartingFromIntro() {
        MetaSongProgress metaSong = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART3_2);
        return !metaSong.isCompleted() && !metaSong.isLastEntered();
    }

    public bool isStartingFromBossBattle() {
        MetaSongProgress metaSong = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART3_2);
        return !metaSong.isCompleted() && metaSong.isLastEntered();
    }


    public bool isStartingAfterBossBattle() {
        MetaSongProgress metaSong = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART3_2);
        return metaSong.isCompleted();
    }

}
