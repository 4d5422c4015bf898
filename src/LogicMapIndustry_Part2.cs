/*
 * Drives the second industry map. start hides the trail clip's children, caches clip references
 * and builds the secured node trail. It then creates the intro, trash gameplay, helicopter, plants
 * and music-synced decoration components, sets fixed camera bounds and hides the hero. Progress
 * goes from the intro to the trash gameplay, then to finish1stGamePlay, which starts the ambience
 * music and the helicopter and clears the trash. The helicopter's last checkpoint calls gotoPart3,
 * which waits, fades out and switches to the next map. Big ambience beats kick the camera, notify
 * decoration and plants, and shake visible room parts.
 */
using System.Collections.Generic;

using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapIndustry_Part2 : LogicMap
{
    public LogicMapIndustry_Part2_Intro logicIntro;
    public LogicMapIndustry_Part2_TrashGameplay logicTrashGameplay;
    public LogicMapIndustry_Part2_Helico logicHelico;
    public LogicMapIndustry_Part2_Plants logicPlants;
    public LogicMap_Music logicMusicPanic;
    public LogicMap_Music logicMusicAmbience;
    public MetaMapNodeTrail nodeSecured;
    public List<LogicMovieClipSpeedModifier> allSpeedModifier;
    private Color32 BGColor = new Color32(12, 10, 18, 0xff);
    private GameEffect fxBack;
    private LogicMapIndustry_DecoSyncWithMusicIndustry logicDeco;
    public LogicMapCavernCamBreath logicCamBreath;

    /// <summary>
    /// Of these two debug statics, only DEBUGFastCheckPoint is read here, by the helicopter once
    /// its physics turns on.
    /// </summary>
    public static string DEBUGFastCheckPointName = string.Empty;
    public static bool DEBUGFastCheckPoint = false;
         
    /// <summary>
    /// Junk pieces use this clip as their render parent and as the origin for their node and edge
    /// positions.
    /// </summary>
    public MovieClip mcTrailRef;
    private MovieClip firstRoomMcRef;
    private MovieClip DemiWheelTurnRef;

    /// <summary>
    /// A negative value turns the periodic visibility check off, and finish1stGamePlay arms it.
    /// </summary>
    private float checkVisibleCounter;
    private const float TIME_BETWEEN_VISIBLE_CHECK = 0.05f;
    private bool inTransition;

    public LogicMapIndustry_Part2()
    {
        checkVisibleCounter = -1;
    }

    public override void start()
    {
        base.start();
        this.inTransition = false;

        logicCamBreath = new LogicMapCavernCamBreath();

        actor.addComponent(logicCamBreath);

        logicCamBreath.setForNormal();

        //Hide all children trail mc
        for (int i = 0; i < this.trailMc.numChildren; i++)
        {
            this.trailMc.getChildAt(i).visible = false;
           
        }

        // The getters below look a child up by name on every access, so references used often are
        // cached here.
        this.mcTrailRef = this.trailMc;
        this.collisionMc.visible = false;
        this.firstRoomMc.visible = false;
        this.firstRoomMcRef = this.firstRoomMc;

        DemiWheelTurnRef = this.anim_DemiWheelTurn;
        buildGraph();
        // Building the intro may at once disable navigation, the cameras and the hero display if
        // the intense song is not completed yet.
        buildAnimations();

        this.logicNavigateInMap.enabled = false;
        this.actorMapLogic.controlFromMap.enabled = false;
        this.actorMapLogic.cameraLogic.follow.offsetY = -240;
        actorMapLogic.heroCursor.heroRenderer.Show(false);

        // Wide starting camera bounds; helicopter checkpoints narrow them later.
        this.actorMapLogic.cameraLogic.follow.minX = -2200f;
        this.actorMapLogic.cameraLogic.follow.maxX = 5850f;
        this.actorMapLogic.cameraLogic.follow.minY = -3000f;
        this.actorMapLogic.cameraLogic.follow.maxY = 10500f;


        
        allSpeedModifier = new List<LogicMovieClipSpeedModifier>();

        tk2dCamera.Instance.ScreenCamera.backgroundColor = this.BGColor;
    }

    public void loadIntenseMusic()
    {
        // The intense music is loaded only once, even if the intro asks for it more than once.
        if (logicMusicPanic != null) return;
        logicMusicPanic = LogicMap_Music.create(ModelStoryCheckpointEnum.FAKE_SONG_INDUSTRY_GAMEPLAY_INTENSE, new Callback(onBeatPanic));

    }
    private void onBeatPanic()
    {
    }

    private void onBeat()
    {
        if (destroyed) return;

        // Only beats whose last spawn is the big preview beat react; every other beat is ignored.
        if (!logicMusicAmbience.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG)) return;


        // The ambience volume, times ten and rounded down, sets the kickback strength. Example: a
        // volume of 0.73 gives 7.
        var volumeRatio = MathFlash.floorInt(logicMusicAmbience.getVolume() * 10);

        CameraFlash.mainCamera.kickback(90, volumeRatio);

        logicDeco.onBeat();
        logicPlants.onBeat();

        shakeAllPartOf(firstRoomMcRef);
        shakeAllPartOf(DemiWheelTurnRef);
    }

    private void shakeAllPartOf(MovieClip mc)
    {
        for (int i = 0; i < mc.numChildren; i++)
        {
            var movie = mc.getChildAt(i);

            var x = firstRoomMc.x + movie.x;
            var y = firstRoomMc.y + movie.y;
            // Only children inside the camera's view, with a 100-unit margin, get a shake effect.
            if (CameraFlash.mainCamera.IsPosInFieldOfView(x, y, 100, 100))
            {
               
                EffectShakeUI.addToActor(actor, mc.getChildAt(i), 15, 15);
            }
        }
    }

    private void CheckVisbleMC()
    {
        var mc = firstRoomMcRef;

        for (int i = 0; i < mc.numChildren; i++)
        {
            var movie = mc.getChildAt(i);

            var x = firstRoomMcRef.x + movie.x;
            var y = firstRoomMcRef.y + movie.y;


            // Children more than the 500-unit margin outside the view are hidden and come back
            // when they return to view.
            movie.visible = CameraFlash.mainCamera.IsPosInFieldOfView(x, y, 500, 500);
          
            
        }
    }

    VectorFlash<LogicJumpFromNodes> allJumps = new VectorFlash<LogicJumpFromNodes>();

    public void addJumpToList(MetaMapNode node1,MetaMapNode node2)
    {
        // Each jump is kept in allJumps for landing updates and also registered with
        // logicEnterNodes.
        var jump = new LogicJumpFromNodes(node1, node2, null);
        this.allJumps.push(jump);
        this.logicEnterNodes.addLogicEnternode(jump);
    }
    public void updateHeroFollowNode()
    {
        for (int i = 0; i < allJumps.length; i++)
        {
            // Every jump recomputes its landing from the node the hero is on right now.
            allJumps[i].setPosOfJumpLand(logicNavigateInMap.currentNode);
        }

        if (!logicNavigateInMap.enabled) return;

        if (this.actorMapLogic.controlFromMap.isMoving()) return;
    }

    public override void update()
    {
        base.update();
        updateHeroFollowNode();

        // Counts down only while armed; each time it reaches zero it resets to 0.05 s and rechecks
        // room visibility.
        if (checkVisibleCounter > 0)
        {
            checkVisibleCounter -= Time.deltaTime;
            if (checkVisibleCounter <= 0)
            {
                checkVisibleCounter = TIME_BETWEEN_VISIBLE_CHECK;
                CheckVisbleMC();
            }
        }
    }
    public void fadeMusicBackAfterTrashGameplay()
    {
        logicMusicAmbience = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INDUSTRY, new Callback(onBeat));
        logicMusicAmbience.fadeIn();
        logicMusicAmbience.fadeVolumeForCutscene();
    }

    internal void finish1stGamePlay()
    {
        // Marking the intense song complete makes canStartIntro false on later visits, so the
        // intro is skipped.
        MetaGameProgress.instance.metaStoryProgress.
           completeUpToSongAndIncluding(ModelStoryCheckpointEnum.FAKE_SONG_INDUSTRY_GAMEPLAY_INTENSE, true);

        logicMusicAmbience = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INDUSTRY, new Callback(onBeat));
        logicMusicAmbience.fadeIn();
        logicHelico.enabled = true;
        logicHelico.startFromAfterGamePlay();
        logicTrashGameplay.destroyAllTrash();
        this.logicNavigateInMap.enabled = false;
        // Starts the repeating visibility check of first-room children.
        checkVisibleCounter = TIME_BETWEEN_VISIBLE_CHECK;
        this.anim_TuyauShake_Right.visible = false;
    }

    internal void gotoPart3()
    {
        logicNavigateInMap.enabled = false;
        // The map load is delayed by a wait of 60 after navigation and the helicopter are turned
        // off.
        CallbackWaitEffect.addWaitCallFctToActor(actor, LoadIndustryPart3, 60);
        logicHelico.enabled = false;
    }
    public void LoadIndustryPart3()
    {
        // While the transition runs, CanPause returns false.
        inTransition = true;
        // Fades to colour 0 over 120, and only then switches the map.
        EffectFlashColorFadeIn.create(0u, 120, new Callback(LoadIndustryPart3Map));
    }

    private void LoadIndustryPart3Map()
    {
        // The switch happens only if a UI_Map is open; otherwise nothing loads.
        var map = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (map != null)
            map.SwitchMap(ModelMapEnum.MAP_INDUSTRY_PART3, 0u);
    }

    private void buildGraph()
    {
        this.nodeSecured = this.createTrailOfNodeWithPrefix("nodeSecured");
        this.nodeSecured.getFirst().visual.visible = false;
    }
    private void buildAnimations()
    {
        logicIntro = new LogicMapIndustry_Part2_Intro(this, this.animIntro);
        actor.addComponent(logicIntro);

        logicTrashGameplay = new LogicMapIndustry_Part2_TrashGameplay(this);
        actor.addComponent(logicTrashGameplay);

        logicHelico = new LogicMapIndustry_Part2_Helico(this);
        actor.addComponent(logicHelico);
        // The helicopter stays disabled until finish1stGamePlay.
        logicHelico.enabled = false;


        logicPlants = new LogicMapIndustry_Part2_Plants(this);
        actor.addComponent(logicPlants);

        fxBack = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_MAP_INDUSTRY_PART2_BACK, 0, 0);
        // Background effect goes behind everything, and its animation then hosts the decoration
        // gears.
        fxBack.renderComponent.animView.sendToBack();

        logicDeco = new LogicMapIndustry_DecoSyncWithMusicIndustry(this, null);

        logicDeco.createAllGears(fxBack.renderComponent.animView.anim);
        logicDeco.createAllSaw(pistonGroup1Mc);
        logicDeco.createAllSaw(animPlantMc);
    }

    public override bool CanPause()
    {
        // Pausing is allowed outside a transition when map navigation is on, or when a helicopter
        // exists with both itself and its control enabled.
        return !inTransition && (logicNavigateInMap.enabled || (logicHelico.helico != null && logicHelico.helico.enabled && logicHelico.helico.helicoControl.enabled));
    }

    public override void placeHeroAndCamOnNode(MetaMapNode metaNode)
    {
        base.placeHeroAndCamOnNode(metaNode);
        // On a visit where the intro will play, navigation is held off after the base placement.
        if (logicIntro.canStartIntro())
        {
            logicNavigateInMap.enabled = false;
        }
    }

    public override void onEndTransition()
    {
        base.onEndTransition();
        // The intro decision waits until the map transition has ended.
        logicIntro.checkToStartAnim();
    }

    #region Helpers

    public MovieClip HelicoStartPos { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("HelicoStartPos"); } }
    public MovieClip anim_FinalDive { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_FinalDive"); } }
    public MovieClip anim_DiveDoors { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_DiveDoors"); } }
    public MovieClip animHelicoRescue { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("animHelicoRescue"); } }
    public MovieClip helicoEnd { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("helicoEnd"); } }
    public MovieClip animIntro { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("animIntro"); } }
    public MovieClip anim_TuyauShake_Right { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_TuyauShake_Right"); } }

    public MovieClip trailMc { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("trailMc"); } }
    public MovieClip trailConvoyeurMc { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("trailConvoyeurMc"); } }
    public MovieClip sawGroup { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("sawGroup"); } }
    public MovieClip collisionMc { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("collisionMc"); } }
    public MovieClip pistonGroup1Mc { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("pistonGroup1Mc"); } }
    public MovieClip animPlantMc { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("animPlantMc"); } }
    public MovieClip firstRoomMc { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("firstRoomMc"); } }
    public MovieClip anim_DemiWheelTurn { get { return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_DemiWheelTurn"); } }

    #endregion
}
