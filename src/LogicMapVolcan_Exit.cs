/*
 * Sets up and runs the volcano exit map. start builds the node trail, the top-volcano and
 * player-fall sequences, the water strip, a boat parked at the left end of its range, and the
 * rain, throw and meteor components, which stay disabled until cutscene code turns them on. The
 * player-fall sequence calls back into the map through its public fields and methods, such as
 * BoatCatchPlayer, putMinOnRain and stopShaking. CreateMissingBG moves named layers of the map
 * clip into background effects, and destroy releases them along with the water and both sequences.
 * A music helper switches between the happy and last-boss tracks and spawns piano ripples on
 * medium beats.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LogicMapVolcan_Exit : LogicMap {
    /// <summary>
    /// Because this is static and public, it applies to every instance; when true, PlayerFall jumps
    /// the fall clip straight to frame 900.
    /// </summary>
    public static bool DEBUG_FAST = false; 

    /// <summary>
    /// An opaque dark color that start assigns to the screen camera's background.
    /// </summary>
    private Color32 BGColor = new Color32(10, 15, 16, 255);
    /// <summary>
    /// Only CreateMissingBG fills this list, and destroy walks it, so CreateMissingBG must have run
    /// before destroy.
    /// </summary>
    private List<GameEffect> allBG;
    public MetaMapNodeTrail nodeExit;
    public LogicMapVolcan_Exit_TopVolcan topVolcan;
    public LogicMapVolcan_Exit_PlayerFall playerFall;
    public LogicMapVolcan_Exit_TowerIntro towerIntro;
    public LogicMapVolcan_Entry_Rain logicRain;
    public FxWaterVolcanExit fxWater;
    private LogicThrowShitAllOverVolcanoBlue logicThrowShit;
    public LogicMapVolcanoExitMeteorRain logicMeteor;
    public LogicMapVolcan_Exit_MusicSelect logicMusic;
    public Boat boat;
    /// <summary>
    /// Only onVolcanoBurst sets this, so it stays null until then, which stopShaking checks for.
    /// </summary>
    private EffectShakeConstant effectShakeConstant;

    public LogicMapVolcan_Exit() {
    }

    public override void start() {
        base.start();
        logicMusic = new LogicMapVolcan_Exit_MusicSelect(this);
        buildGraph();
        buildAnimations();
        // buildWater must run before the rain and meteor components below, because their
        // constructors take fxWater.
        buildWater();

        // Build Boat.
        boat = new Boat(actorMapLogic);
        boat.renderComponent.animView.visual.visible = true;
        boat.boatControl.enabled = false;
        // The boat starts at -7865, the left end of its allowed range of -7865 to -3550, with its
        // own control switched off.
        boat.SetBoundaries(-7865, -3550);
        boat.px = -7865;
        boat.py = 100;

        // logic.
        logicRain = new LogicMapVolcan_Entry_Rain(fxWater);
        // The rain stays off until the player-fall timeline calls startRain; its raindrop and
        // splash animations are switched to the blue variants below.
        logicRain.enabled = false;
        actor.addComponent(logicRain);
        logicRain.modelAnim = ModelFlashAnimationEnum.FX_VOLCANO_RAINDROP_BLUE;
        logicRain.modelAnimSplash = ModelFlashAnimationEnum.FX_VOLCANO_RAINDROP_SPLASH_BLUE;

        logicThrowShit = new LogicThrowShitAllOverVolcanoBlue();
        logicThrowShit.enabled = false;
        // The throw logic sits 100 units above the top-of-volcano clip and runs only once
        // onVolcanoBurst enables it.
        logicThrowShit.x = anim_Volcan_Top_End.x;
        logicThrowShit.y = anim_Volcan_Top_End.y - 100;
        actor.addComponent(logicThrowShit);

        logicMeteor = new LogicMapVolcanoExitMeteorRain(fxWater);
        logicMeteor.enabled = false;
        actor.addComponent(logicMeteor);

        tk2dCamera.Instance.ScreenCamera.backgroundColor = BGColor;

        actorMapLogic.cameraLogic.follow.maxY = 50;
    }

    public void onVolcanoBurst() {
        logicThrowShit.enabled = true;
        // This adds a constant shake to the main camera with arguments 15 and 0, which lasts until
        // stopShaking disables it; a second burst creates another shake and overwrites this
        // reference.
        effectShakeConstant =  EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 15, 0);
    }

    public void stopShaking() {
        if (effectShakeConstant == null) return;
        // This only disables the effect; it stays attached to the camera actor.
        effectShakeConstant.enabled = false;
    }

    public override void destroy() {
        base.destroy();
        // The loop walks backwards so RemoveAt never shifts an entry that has not been visited
        // yet; the list ends empty.
        for (int i = allBG.Count - 1; i >= 0; i--) {
            GameEffect fxBG = allBG[i];
            fxBG.destroy();
            allBG.RemoveAt(i);
        }
        // The tuyau and tunnel overlays made in CreateMissingBG are not kept in allBG, so they are
        // not destroyed here.
        fxWater.destroy();
        topVolcan.destroyAndRemoveFromActor();
        playerFall.destroyAndRemoveFromActor();
    }

    public void putMinOnRain() {
        // The minimum is set 500 past the boat's current x; with the boat still at its start of
        // -7865, that gives -7365.
        logicRain.min = boat.px + 500;
        logicRain.hasMinimum =  true;
    }

    public override void CreateMissingBG() {
        allBG = new List<GameEffect>();
        string[] LAYERS = new string[]{
            "FX_VOLCAN_ENTRY_BG_01",
            "FX_VOLCAN_ENTRY_BG_02",
            "FX_VOLCAN_ENTRY_BG_03",
            "FX_VOLCAN_ENTRY_BG_04",
            "FX_VOLCAN_ENTRY_BG_05",
            "FX_VOLCAN_ENTRY_MOUNTAIN_01",
            "FX_VOLCAN_ENTRY_MOUNTAIN_02",
            "FX_VOLCAN_ENTRY_MOUNTAIN_03",

             "FX_MOUNTAIN_FOREST_01",
            "FX_MOUNTAIN_FOREST_02",
            "FX_MOUNTAIN_FOREST_03",
            "FX_MOUNTAIN_FOREST_04",
            "FX_MOUNTAIN_FOREST_05",
            "FX_MOUNTAIN_FOREST_06",
            "FX_MOUNTAIN_FOREST_07",
            "FX_MOUNTAIN_FOREST_08",
            "FX_MOUNTAIN_SNOW",
            "FX_MOUNTAIN_BOSS",
        };

        // The loop scans every direct child of the map's root clip and skips any that is not a
        // MovieClip.
        MovieClip rootMc = actor.renderComponent.animView.anim;
        for (int i = 0; i < rootMc.numChildren; i++) {
            DisplayObject child = rootMc.getChildAt(i);
            if (!(child is MovieClip)) continue;
            MovieClip mcChild = (MovieClip)child;
            for (int j = 0; j < LAYERS.Length; j++) {
                // Names are matched by substring, so a child whose name contains several entries
                // gets one effect for each matching entry.
                if (!mcChild.name.Contains(LAYERS[j])) continue;
                GameEffect newFx;
                if (LAYERS[j] ==  "FX_VOLCAN_ENTRY_BG_04") {
                    //Ne pas deplacer ce calque, pour régler le probleme de décalage du star field
                    newFx = GameEffect.createFx(CameraFlashContainers.instance.fake3dVisual, ModelFlashAnimationEnum.getFromId(LAYERS[j]), mcChild.x, mcChild.y);
                } else {
                    //Déplacement de toute les couche
                    newFx = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.getFromId(LAYERS[j]), 0, 0);
                    // The child clip itself moves into the new background effect, and the effect's
                    // own clip is reset to 0,0, so the child keeps the coordinates it had in the
                    // map.
                    newFx.renderComponent.animView.addChildOnNewParent(mcChild);
                    newFx.renderComponent.animView.anim.x = 0;
                    newFx.renderComponent.animView.anim.y = 0;
                }

                // Both branches end here, so destroy releases every background effect, whichever
                // container holds it.
                allBG.Add(newFx);
            }
        }
        // These overlays are optional: when a child with this name exists, a new effect is placed
        // at its position in the foreground container.
        MovieClip FX_TUYAU_ENTRANCE = (MovieClip)rootMc.getChildByName("FX_TUYAU_ENTRANCE");
        if (FX_TUYAU_ENTRANCE != null) {
            GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_TUYAU_ENTRANCE, FX_TUYAU_ENTRANCE.x, FX_TUYAU_ENTRANCE.y);
        }

        MovieClip FX_TUNNEL_OVERLAY = (MovieClip)rootMc.getChildByName("FX_TUNNEL_OVERLAY");
        if (FX_TUNNEL_OVERLAY != null) {
            GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_TUNNEL_OVERLAY, FX_TUNNEL_OVERLAY.x, FX_TUNNEL_OVERLAY.y);
        }
    }

    private void buildGraph() {

        // Build nodeExit graph.
        {
            // This collects the map nodes named with this prefix into one trail; its first node
            // carries the song checkpoint and becomes the graph's starting node.
            nodeExit = this.createTrailOfNodeWithPrefix("nodeExit_");

            injectSongInNode(nodeExit.getFirst(), ModelStoryCheckpointEnum.VOLCAN_PART2_2, true);
            

            // put start node.
            metaMapGraph.startingNode = nodeExit.getFirst();
        }
    }

    private void buildAnimations() {
        // Top and Player fall.
        topVolcan = new LogicMapVolcan_Exit_TopVolcan(this, anim_Volcan_Top_End);
        // The top-volcano logic is registered with the complete-node logic instead of being added
        // to the actor.
        logicCompleteNodes.addCompleteNodeLogic(topVolcan);

        playerFall = new LogicMapVolcan_Exit_PlayerFall(this, playerFallFromVolcan);
        // The player-fall logic is added as an actor component so that its update runs every frame
        // to drive the water transition and the plant changes.
        actor.addComponent(playerFall);
    }

    private void buildWater() {
        fxWater = new FxWaterVolcanExit(CameraFlashContainers.instance.backgroundVisual, false, 25, 0);
        fxWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN);
        fxWater.px = waterContainer.x;
        // The water sits 150 above the container, and its bounds copy only the container's x and
        // width.
        fxWater.py = waterContainer.y - 150;
        fxWater.bounds = new Rectangle();
        fxWater.bounds.x = waterContainer.x;
        fxWater.bounds.width = waterContainer.width;
        fxWater.revolutionWidth = 10;
        fxWater.revolutionHeight = 10;
    }

    public void BoatCatchPlayer() {
        boat.boatRenderer.setAnim(ModelFlashAnimationEnum.FX_BOAT_CATCH_PLAYER);
        // When the catch animation ends, AfterCatch returns the boat to its idle loop.
        boat.boatRenderer.animView.addEndCallback(new Callback(AfterCatch));
    }

    private void AfterCatch() {
        boat.boatRenderer.setAnim(ModelFlashAnimationEnum.FX_BOAT_IDLE_ANIM);
    }

    public void animPanic()
    {
        boat.boatRenderer.setAnim(ModelFlashAnimationEnum.FX_BOAT_PANIC);
    }

    public override void onEndTransition() {
        base.onEndTransition();
        // Map navigation is switched off after the base end-of-transition handling runs.
        this.logicNavigateInMap.enabled = false;
    }

    // Volcan Animations.
    private MovieClip waterContainer { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("waterContainer"); } }
    private MovieClip anim_Volcan_Top_End { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Volcan_Top_End"); } }
    private MovieClip playerFallFromVolcan { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("playerFallFromVolcan"); } }

    public MovieClip plantChange1 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("plantChange1"); } }
    public MovieClip plantChange2 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("plantChange2"); } }
    public MovieClip plantChange3 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("plantChange3"); } }
}

public class LogicMapVolcan_Exit_BlueLava : ActorComponent {
    private LogicMapVolcan_Exit logicMapVolcan_Exit;
    private MovieClip camGotoBoat { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("camGotoBoat"); } }

    public LogicMapVolcan_Exit_BlueLava(LogicMapVolcan_Exit i_LogicMapVolcan_Exit, MovieClip i_Anim_PlantChange1, MovieClip i_Anim_PlantChange2, MovieClip i_Anim_PlantChange3) {
        logicMapVolcan_Exit = i_LogicMapVolcan_Exit;
    }

    public void StartBlueLava() {
        logicMapVolcan_Exit.fxWater.activated = true;

        // After a wait of 120, this calls the map's stopShaking, which disables the constant
        // camera shake started by onVolcanoBurst.
        CallbackWaitEffect.addWaitCallFctToActor(logicMapVolcan_Exit.actor, stopShaking, 120);
    }

    private void stopShaking() {
        logicMapVolcan_Exit.stopShaking();
    }
}

/// <summary>
/// This holds two music logics created together: the happy track, whose beat callback spawns piano
/// ripples, and the last-boss track, which has no callback.
/// </summary>
public class LogicMapVolcan_Exit_MusicSelect {
    public LogicMap_Music logicMusicHappy;
    public LogicMap_Music logicMusicLastBoss;

    private LogicMapVolcan_Exit logicMap;
    public LogicMapVolcan_Exit_MusicSelect(LogicMapVolcan_Exit pLogicMap) {
        logicMap = pLogicMap;
        logicMusicHappy = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_RAINBOW_ROAD, new Callback(onHappyBeat));
        logicMusicLastBoss = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_LAST_BOSS_GUITAR, null);
    }

    /// <summary>
    /// The callback is stored before playIfStopped so it is in place if playback starts now; the
    /// same logic is returned to the caller.
    /// </summary>
    public LogicMap_Music setHappyMusic(Callback c) {
        logicMusicHappy.callbackOnStart = c;
        logicMusicHappy.playIfStopped();
        return logicMusicHappy;
    }

    private void onBeat() {
        if (logicMap.destroyed) return;
        if (logicMusicHappy.lastMetaSpawn == null) return;
        if (!logicMusicHappy.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG)) return;
    }

    internal void destroyCurrentSong() {
        if (logicMusicHappy == null) return;
        logicMusicHappy.destroyAndRemoveFromActor();
    }

    internal void fadeVolumeForCutscene() {
        if (logicMusicHappy == null) return;
        logicMusicHappy.fadeVolumeForCutscene();
    }

    /// <summary>
    /// This runs through the happy track's callback; it fires the piano effect only for spawns of
    /// the medium preview beat, and does nothing once the map is destroyed.
    /// </summary>
    private void onHappyBeat() {
        if (logicMap.destroyed) return;
        if (logicMusicHappy.lastMetaSpawn == null) return;
        if (!logicMusicHappy.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_MEDIUM)) return;

        pianoBeat();
    }

    public void fadeOutHappy() {
        // Each fade-out lasts 300 and then destroys the track; fadeInLastBoss instead starts its
        // track and raises it to volume 1 over 300.
        logicMusicHappy.fadeToDestroy(300);
    }
    public void fadeInLastBoss() {
        logicMusicLastBoss.fadeIn();
        logicMusicLastBoss.musicComponent.fadeTo(1, 300);
    }
    public void fadeOutLastBoss() {
        logicMusicLastBoss.fadeToDestroy(300);
    }

    private void pianoBeat() {
        createPianoFx();
    }

    private void createPianoFx() {
        // The ripple starts at the camera centre at half opacity and gets physics so it can drift.
        GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_RIPPLE_PIANO, 0, 0);
        fx.px = CameraFlash.mainCamera.px;
        fx.py = CameraFlash.mainCamera.py;
        fx.renderComponent.animView.anim.alpha = .5f;
        fx.physicComponent = PhysicComponent.addToActor(fx);

        // The base scale of 0.5 is multiplied by the volcano-top triangle's scaleX when that clip
        // exists, so a scaleX of 1.4 gives 0.7; the triangle's first child also gets a fade-out
        // with 15 and white.
        float scale = .5f;
        MovieClip mcTriangle = logicMap.topVolcan.logicFrame_VolcanTop.visual.getChildByName("triangleMc") as MovieClip;
        if (mcTriangle != null) {
            scale *= mcTriangle.scaleX;
            EffectFadeOut.addToActorWithSpecificMc(logicMap.actor, mcTriangle.getChildAt(0), 15, 0xffffff);
        }

        // One random angle aF in [0, 360) sets both a gravity of 0.2 and a start speed of 0.5 in
        // the same direction, so the ripple speeds up as it moves; aF = 0 gives gravX 0.2, vx 0.5
        // and no vertical motion.
        float aF = MathFlash.random() * 360;
        fx.physicComponent.gravX = .200f * MyMath.myCos(aF);
        fx.physicComponent.gravY = .200f * MyMath.mySin(aF);
        fx.physicComponent.vx = .5f * MyMath.myCos(aF);
        fx.physicComponent.vy = .5f * MyMath.mySin(aF);
        fx.renderComponent.animView.setScale(scale);

        // The ripple spins at a random speed from 2 up to 4 and is destroyed once it leaves the
        // camera bounds.
        LogicRotate.addToActor(fx).rotateSpeed = 2 + MathFlash.random() * 2;

        LogicDestroyOutsideOfCamBounds.addToActor(fx);

        // The camera is kicked by 5 in the ripple's direction and shaken, so every medium beat is
        // felt on screen.
        EffectKickBack.addToActor(CameraFlash.mainCamera.actorForTransform, 5 * MyMath.myCos(aF), 5 * MyMath.mySin(aF));
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 5f, 5);
    }
}
