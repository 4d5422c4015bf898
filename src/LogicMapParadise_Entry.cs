/*
 * Runs one map screen: it builds the node graph, three scripted sub-logics and a water effect, and
 * tints the camera background as the camera moves. start creates the music helper first, because
 * killBoss.refresh inside buildAnimations may call startMusic at once. buildGraph must also run
 * before buildAnimations, which reads the link between trail nodes 4 and 5. The sub-logics call
 * back into this class through startMusic, ToggleColorBG, camSpot0 and the inherited navigation
 * and camera fields. destroy releases the background effects gathered by CreateMissingBG, the
 * water and the three sub-logics.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelixEngine.utils;
using Assets.Plugins.jalvelixEngine;
using Rewired;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapParadise_Entry : LogicMap
{
    /// <summary>
    /// Effects that wrap the background clips. Only CreateMissingBG fills this list, and destroy
    /// expects it to exist.
    /// </summary>
    private List<GameEffect>  allBG;
    /// <summary>
    /// Trail built from nodes named with the prefix "node_ParadiseEntry_". Index 0 is the starting
    /// node, indices 2 to 4 branch to the level nodes, and index 18 carries the boss checkpoint.
    /// </summary>
    public MetaMapNodeTrail nodeParadiseEntry;

    private MetaMapNode nodeParadiseEntryLevel1;
    private MetaMapNode nodeParadiseEntryLevel2;
    private MetaMapNode nodeParadiseEntryLevel3;

    private FxWaterMap    fxWater;
    
    private LogicMapParadise_Entry_KillBoss       killBoss;
    private LogicMapParadise_Entry_TriangleWall   triangleWall;
    public LogicMapParadise_Entry_PortalOpen  portalOpen;

    //Color
    Color32 InitialColor = new Color32(10, 15, 16,255);
    /// <summary>
    /// DarkColor is the tint at camera X 0 or below, and InitialColor is the tint at 5000 or above;
    /// see update.
    /// </summary>
    Color32 DarkColor = new Color32(4, 6, 7,255);
    /// <summary>
    /// Set by ToggleColorBG and cleared only by start, so once turned on the fade stays active
    /// while the map lives.
    /// </summary>
    private bool colorEffectBG;

    // Nouvelle variable pour la musique
    private LogicMap_ParadiseEntry_MusicSelect logicMusic;

    public override void start()
    {  
        base.start();
        logicMusic = new LogicMap_ParadiseEntry_MusicSelect(this);
        buildGraph();
        // Upper follow limit while the intro may play; KillBoss.Complete sets it to 0.
        actorMapLogic.cameraLogic.follow.maxY = 2000;
        buildAnimations();
        buildWater();
        colorEffectBG = false;
        // The fade in update stays off until ToggleColorBG is called, so the background starts at
        // InitialColor wherever the camera is.
        tk2dCamera.Instance.ScreenCamera.backgroundColor = InitialColor;

    }

    /// <summary>
    /// The portal logic calls this either at once, when all three levels were already completed, or
    /// from a frame callback of its opening animation.
    /// </summary>
    public void ToggleColorBG (){
        colorEffectBG = true;
    }

    public override void update()
    {
        base.update();

        if (colorEffectBG)
        {
            float px = ( CameraFlash.mainCamera.px);  // position X de la Camera


            // Maps camera X linearly onto 0..1 across 0 to 5000. px 2500 gives t 0.5, a colour
            // midway between DarkColor and InitialColor; a negative px stays at DarkColor, and
            // anything past 5000 stays at InitialColor.
            float t = Mathf.Clamp(px / 5000, 0f, 1f);
            tk2dCamera.Instance.ScreenCamera.backgroundColor = Color32.Lerp(DarkColor, InitialColor, t);
            
        }
    }


    public override void destroy()
    {
        base.destroy();
        
        // Walks backward so that RemoveAt never shifts an element that has not been destroyed yet.
        for (int i = allBG.Count - 1; i >= 0; i--)
        {
            GameEffect bg = allBG[i];
            bg.destroy();
            allBG.RemoveAt(i);
        }

        fxWater.destroy();

        // Detaches the three sub-logics created in buildAnimations.
        killBoss.destroyAndRemoveFromActor();
        triangleWall.destroyAndRemoveFromActor();
        portalOpen.destroyAndRemoveFromActor();
    }




    /// <summary>
    /// Scans the direct children of the map animation. Each MovieClip whose name contains one of
    /// the eight background ids gets an effect in the background layer, using the animation of that
    /// id. The clip is moved into that effect and its position is zeroed, so it sits at the
    /// effect's origin. Children that match no id stay in the map animation.
    /// </summary>
    public override void CreateMissingBG() {
        allBG = new List<GameEffect>();
        string[] idBgAnim = new string[] {"FX_PARADISE_BG_01", "FX_PARADISE_BG_02", "FX_PARADISE_BG_03", "FX_PARADISE_BG_04", "FX_PARADISE_BG_05", "FX_PARADISE_BG_06", "FX_PARADISE_BG_07", "FX_PARADISE_BG_08" };
        MovieClip tmpMovieClip = actor.renderComponent.animView.anim;
        for (int i = 0; i < tmpMovieClip.numChildren; i++)
        {
            DisplayObject child = tmpMovieClip.getChildAt(i);
            if (child is MovieClip)
            {
                MovieClip mc = (MovieClip)child;
                for (int j = 0; j < idBgAnim.Length; j++)
                {
                    if (mc.name.Contains(idBgAnim[j]))
                    {
                        GameEffect bgParadise = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.getFromId(idBgAnim[j]), 0, 0);
                        bgParadise.renderComponent.animView.addChildOnNewParent(mc);
                        bgParadise.renderComponent.animView.anim.x = 0;
                        bgParadise.renderComponent.animView.anim.y = 0;
                        allBG.Add(bgParadise);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Entry point KillBoss uses to start the music, either at once during refresh or from a frame
    /// callback of the intro.
    /// </summary>
    internal void startMusic()
    {
        logicMusic.StartMusic();
    }

    /// <summary>
    /// Trail node 0 becomes the start, and trail nodes 2, 3 and 4 each get a link to one level
    /// node. The trail must hold at least 19 nodes, because index 18 receives the boss checkpoint.
    /// </summary>
    private void buildGraph()
    {
        nodeParadiseEntry = createTrailOfNodeWithPrefix("node_ParadiseEntry_");
        metaMapGraph.startingNode = nodeParadiseEntry.getFirst();
        nodeParadiseEntryLevel1 = createAndAddNode("node_ParadiseEntry_Level_1");
        nodeParadiseEntryLevel2 = createAndAddNode("node_ParadiseEntry_Level_2");
        nodeParadiseEntryLevel3 = createAndAddNode("node_ParadiseEntry_Level_3");

        metaMapGraph.createAndAddLink2(nodeParadiseEntry.getAt(2), nodeParadiseEntryLevel1);
        metaMapGraph.createAndAddLink2(nodeParadiseEntry.getAt(3), nodeParadiseEntryLevel2);
        metaMapGraph.createAndAddLink2(nodeParadiseEntry.getAt(4), nodeParadiseEntryLevel3);

        injectSongInNode(this.nodeParadiseEntryLevel1, ModelStoryCheckpointEnum.PARADISE_ENTRY_1);
        injectSongInNode(this.nodeParadiseEntryLevel2, ModelStoryCheckpointEnum.PARADISE_ENTRY_2);
        injectSongInNode(this.nodeParadiseEntryLevel3, ModelStoryCheckpointEnum.PARADISE_ENTRY_3);
        injectSongInNode(nodeParadiseEntry.getAt(18), ModelStoryCheckpointEnum.PARADISE_ENTRY_BOSS, true);

        // Hides the visuals of trail nodes 5 through 18, fourteen nodes that lie past the link the
        // triangle wall is bound to.
        for (int i = 5; i <= 18; i++)
        {
            nodeParadiseEntry.getAt(i).visual.visible = false;
        }
    }

    /// <summary>
    /// Each getter searches the map animation by name on every access. It yields null when the
    /// child is missing or is not a MovieClip.
    /// </summary>
    private MovieClip anim_KillBoss { get { return actor.renderComponent.animView.anim.getChildByName("anim_KillBoss") as MovieClip; } }
    private MovieClip anim_Triangle { get { return actor.renderComponent.animView.anim.getChildByName("anim_Triangle") as MovieClip; } }
    private MovieClip anim_BreakWall_01 { get { return actor.renderComponent.animView.anim.getChildByName("anim_BreakWall_01") as MovieClip; } }
    private MovieClip anim_BreakWall_02 { get { return actor.renderComponent.animView.anim.getChildByName("anim_BreakWall_02") as MovieClip; } }
    private MovieClip anim_BreakWall_03 { get { return actor.renderComponent.animView.anim.getChildByName("anim_BreakWall_03") as MovieClip; } }
    private MovieClip anim_Unlock_3Triangle { get { return actor.renderComponent.animView.anim.getChildByName("anim_Unlock_3Triangle") as MovieClip; } }
    private MovieClip anim_Paradise_Triangles { get { return actor.renderComponent.animView.anim.getChildByName("anim_Paradise_Triangles") as MovieClip; } }
    private MovieClip TriangleMountain { get { return actor.renderComponent.animView.anim.getChildByName("TriangleMountain") as MovieClip;}}

    private DisplayObject MapMountain { get { return actor.renderComponent.animView.anim.getChildByName("MapMountain") as DisplayObject; } }
    public MovieClip camSpot0 { get { return actor.renderComponent.animView.anim.getChildByName("camSpot0") as MovieClip; } }
    private MovieClip waterContainer { get { return actor.renderComponent.animView.anim.getChildByName("waterContainer") as MovieClip; } }


    /// <summary>
    /// refresh must run before CheckInitialAnimation. On a first visit, refresh's else branch
    /// rewinds the intro to frame 1, and CheckInitialAnimation then sets the last frame as the
    /// target so the intro plays.
    /// </summary>
    private void buildAnimations()
    {
        killBoss = new LogicMapParadise_Entry_KillBoss(anim_KillBoss, this);
        actor.addComponent(killBoss);
        killBoss.refresh();
        killBoss.CheckInitialAnimation();

        // The wall is bound to the link between trail nodes 4 and 5, where the hidden part of the
        // trail begins.
        triangleWall = new LogicMapParadise_Entry_TriangleWall(this, anim_Triangle, metaMapGraph.getLink(nodeParadiseEntry.getAt(4), nodeParadiseEntry.getAt(5)));
        triangleWall.SetLevel1(anim_BreakWall_01);
        triangleWall.SetLevel2(anim_BreakWall_02);
        triangleWall.SetLevel3(anim_BreakWall_03);
        logicCompleteNodes.addCompleteNodeLogic(triangleWall);

        // TriangleMountain is read here, before buildWater moves it into the map back layer.
        portalOpen = new LogicMapParadise_Entry_PortalOpen(this, anim_Unlock_3Triangle, anim_Paradise_Triangles, TriangleMountain);
        logicCompleteNodes.addCompleteNodeLogic(portalOpen);
    }

    private void buildWater()
    {       
        // Water sits in the map back layer at waterContainer's position. Its bounds start at the
        // same x and span the container's width, while the bounds' y and height are not set here.
        fxWater = new FxWaterMap(CameraFlashContainers.instance.mapBackVisual, true, 25, 25);
        fxWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_BLACK_ANIM);
        fxWater.px = waterContainer.x;
        fxWater.py = waterContainer.y;
        fxWater.bounds = new Rectangle();
        fxWater.bounds.x = fxWater.px;
        fxWater.bounds.width = waterContainer.width;
        fxWater.revolutionWidth = 10;
        fxWater.revolutionHeight = 15;
        // TriangleMountain and MapMountain move into the water's layer. portalOpen already holds
        // TriangleMountain, because start runs buildAnimations first.
        CameraFlashContainers.instance.mapBackVisual.addChild(TriangleMountain);     
        CameraFlashContainers.instance.mapBackVisual.addChild(MapMountain);
    }



    public override void onEndTransition()
    {
        base.onEndTransition();
        // Disables navigation again after the transition if the boss intro is still running.
        killBoss.CheckNavigate();
    }

    public override bool isAllAssetsLoaded() {
        // Only the music decides readiness; no other asset is checked here.
        bool isLoaded = logicMusic.isAllMusicLoaded();
        return isLoaded;
    }
    //Gestion des FX de check (il faut faire l'heritage car la check est trop generique sinon

    public override ModelFlashAnimation GetEnterNodeAnim(ModelStoryCheckpoint i_ModelSongOfNode)
    { 
        
        // The three level checkpoints use the cavern variant, and every other checkpoint on this
        // map, the boss included, uses the map model's default. The open, close and game-over
        // overrides below follow the same split.
        if (i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_1.id ||
            i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_2.id ||
            i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_3.id)
        {
            return ModelFlashAnimationEnum.FX_ENTER_LEVEL_CAVERN;
        }

        return actorMapLogic.fxMap.modelMap.enterNodeAnim;
    }

    public override ModelFlashAnimation GetOpenNodeAnim(ModelStoryCheckpoint i_ModelSongOfNode)
    {


        if (i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_1.id ||
            i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_2.id ||
            i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_3.id)
        {
            return ModelFlashAnimationEnum.FX_OPEN_NODE_CAVERN;
        }

        return actorMapLogic.fxMap.modelMap.openNodeAnim;
    }

    public override ModelFlashAnimation GetCloseNodeAnim(ModelStoryCheckpoint i_ModelSongOfNode)
    {

        if (i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_1.id ||
            i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_2.id ||
            i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_3.id)
        {
            return ModelFlashAnimationEnum.FX_CLOSE_NODE_CAVERN;
        }
        return actorMapLogic.fxMap.modelMap.closeNodeAnim;
    }

    public override ModelFlashAnimation GetGameOverNodeAnim(ModelStoryCheckpoint i_ModelSongOfNode)
    {
        if (i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_1.id ||
            i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_2.id ||
            i_ModelSongOfNode.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_3.id)
        {
            return ModelFlashAnimationEnum.FX_GAMEOVER_NODE_CAVERN;
        }
        return actorMapLogic.fxMap.modelMap.gameOverNodeAnim;
    }    
}
