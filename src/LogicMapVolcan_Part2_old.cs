/*
 * Builds the second volcano map. start creates the node trails, then the scripted animation
 * components, then the water strip, and finally sets the background colour and the camera's max y.
 * Trails are built from child clips named by prefix, and jumps, springs and the VOLCAN_PART2_1
 * song are attached at fixed indices. Each animation helper receives this map and a named child
 * clip and is refreshed; most are also added to the actor. boomPoto goes to logicCompleteNodes
 * instead, and lavaChain and plantJump are only kept in fields. destroy tears all of these down
 * along with the background effects and the water.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Plugins.jalvelixEngine.utils;
using Assets.Plugins.jalvelix;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapVolcan_Part2_old : LogicMap {

    List<GameEffect> allBG;

    public MetaMapNodeTrail nodePart1;
    public MetaMapNodeTrail nodePart2;
    public MetaMapNodeTrail nodePart3;
    public MetaMapNodeTrail nodePart4;
    public MetaMapNodeTrail nodePart5;
    public MetaMapNodeTrail nodePart6;

    LogicMapVolcan_Part2_FloatingRock floatingRock;

    public LogicMapVolcan_Part2_PlatformDrown platformDrown;

    LogicMapVolcan_Part2_BoomPoto boomPoto;

    public LogicMapVolcan_Part2_PlatformPath01 platformPath_01;

    public LogicMapVolcan_Part2_PlantFall plantFall;

    public LogicMapVolcan_Part2_PlantJump plantJump;

    public LogicMapVolcan_Part2_PlatformPath02 platformPath_02;

    public LavaChain lavaChain;

    public LogicMapVolcan_Part2_PlatformPath03 platformPath_03;

    public FxWater fxWater;

    /// <summary>
    /// Dark background colour that start applies to the tk2d screen camera.
    /// </summary>
    private Color32 BGColor = new Color32(26, 10, 16, 255);

    public override void start()
    {
        base.start();
        // Must run before buildAnimations, which reads the node trails built here.
        buildGraph();
        buildAnimations();
        buildWater();
        tk2dCamera.Instance.ScreenCamera.backgroundColor = BGColor;
        // Caps the camera follow at y 1575.
        actorMapLogic.cameraLogic.follow.maxY = 1575;
    }

    public override void destroy()
    {
        base.destroy();
	   // Iterates backwards so that RemoveAt never shifts items that have not yet been visited;
	   // allBG must already have been created by CreateMissingBG.
	   for (int i = allBG.Count - 1; i >= 0; i--) {
			GameEffect fx = allBG[i];
			fx.destroy();
			allBG.RemoveAt(i);
		}
        fxWater.destroy();
        floatingRock.destroyAndRemoveFromActor();
        platformDrown.destroyAndRemoveFromActor();
        boomPoto.destroyAndRemoveFromActor();
        platformPath_01.destroyAndRemoveFromActor();
        plantFall.destroyAndRemoveFromActor();
        plantJump.destroy();
        platformPath_02.destroyAndRemoveFromActor();
        lavaChain.destroyAndRemoveFromActor();
        platformPath_03.destroyAndRemoveFromActor();
    }

    /// <summary>
    /// Scans the top-level children; each MovieClip whose name contains a listed id spawns an
    /// effect of that id at its position on fake3dVisual. Example: a child named
    /// FX_VOLCAN_PART2_BG_02_a spawns one BG_02 effect, and a name containing two ids spawns two.
    /// </summary>
    public override void CreateMissingBG()
	{
		allBG = new List<GameEffect> ();
        string[] paths = new string[]{
            "FX_VOLCAN_PART2_BG_01",
            "FX_VOLCAN_PART2_BG_02",
            "FX_VOLCAN_PART2_BG_03",
            "FX_VOLCAN_PART2_BG_05",
        };
        MovieClip anim = actor.renderComponent.animView.anim;
		for (int i = 0; i < anim.numChildren; i++) {
            DisplayObject mcBg = anim.getChildAt(i);
			if (mcBg is MovieClip) {
				MovieClip mc = (MovieClip)mcBg; 
				for (int j = 0; j < paths.Length; j++) {
                    if (mc.name.Contains(paths[j]))
                    {
                        GameEffect bg = GameEffect.createFx(CameraFlashContainers.instance.fake3dVisual, ModelFlashAnimationEnum.getFromId(paths[j]), mc.x, mc.y);
						allBG.Add (bg);
                    }
                }
			}
		}
	}

	private void buildGraph(){
           nodePart1 = createTrailOfNodeWithPrefix("nodePart1_");
           // Nodes 3 to 5 are hidden and linked by the jumps below from node 2 to node 6, so the
           // hero crosses them only by jumping.
           nodePart1.getAt(3).visual.visible = false;
           nodePart1.getAt(4).visual.visible = false;
           nodePart1.getAt(5).visual.visible = false;
           addJumps(nodePart1.getAt(2), nodePart1.getAt(3));
           addJumps(nodePart1.getAt(3),  nodePart1.getAt(4));
           addJumps(nodePart1.getAt(4),  nodePart1.getAt(5));
           addJumps(nodePart1.getAt(5),  nodePart1.getAt(6));
           // The VOLCAN_PART2_1 song sits at index 10 of nodePart1, with no callback.
           injectSongInNode(nodePart1.getAt(10), ModelStoryCheckpointEnum.VOLCAN_PART2_1 , false, null);
           nodePart2 = createTrailOfNodeWithPrefix("nodePart2_");
           nodePart3 = createTrailOfNodeWithPrefix("nodePart3_");
           nodePart4 = createTrailOfNodeWithPrefix("nodePart4_");
           nodePart5 = createTrailOfNodeWithPrefix("nodePart5_");
           nodePart6 = createTrailOfNodeWithPrefix("nodePart6_");
       
          
           // Springs link nodePart6 indices 2 to 3 and 5 to 6.
           addSpring(nodePart6.getAt(2), nodePart6.getAt(3));
           addSpring(nodePart6.getAt(5), nodePart6.getAt(6));

        // The starting node is the first node of nodePart1; placeHeroOnStartingPoint uses it until
        // the checkpoint is completed.
        metaMapGraph.startingNode = nodePart1.getFirst();
     }

    private void buildAnimations() {
		
		this.floatingRock = new LogicMapVolcan_Part2_FloatingRock(this, PlayerOnRock, anim_PlayerJumpOnRock);
        // Each helper is refreshed before being added to the actor.
        floatingRock.refresh();
        actor.addComponent(floatingRock);

		this.platformDrown = new LogicMapVolcan_Part2_PlatformDrown(this, anim_PlatformDrown);
        platformDrown.refresh();
        actor.addComponent(platformDrown);
					   
		this.platformPath_01 = new LogicMapVolcan_Part2_PlatformPath01(this, Platform_Path_01);
        // Platform paths bridge trail ends: 01 from nodePart1 to nodePart2, 02 from nodePart2 to
        // nodePart3, and 03 from nodePart4 to nodePart5.
        platformPath_01.SetEntryPoints(nodePart1.getLast());
        platformPath_01.SetExitPoints(nodePart2.getFirst());
        platformPath_01.refresh();
        actor.addComponent(platformPath_01);

					   
		this.boomPoto = new LogicMapVolcan_Part2_BoomPoto(this, anim_BoomPoto);
		// Registered as complete-node logic, not as a component. Its checkNewlyComplete enables
		// platformPath_01, which is built just above.
		logicCompleteNodes.addCompleteNodeLogic (boomPoto);

					   
		this.platformPath_02 = new LogicMapVolcan_Part2_PlatformPath02(this, Platform_Path_02);
        platformPath_02.SetEntryPoints(nodePart2.getLast());
        platformPath_02.SetExitPoints(nodePart3.getFirst());
        platformPath_02.refresh();
        actor.addComponent(platformPath_02);
					   
		this.platformPath_03 = new LogicMapVolcan_Part2_PlatformPath03(this, Platform_Path_03);
        platformPath_03.SetEntryPoints(nodePart4.getLast());
        platformPath_03.SetExitPoints(nodePart5.getFirst());
        platformPath_03.refresh();
        actor.addComponent(platformPath_03);
					  
        // Links the end of nodePart3 to the start of nodePart4. The callback lets plantJump check
        // the hero's arrival, and Init is left to onEndTransition.
        this.lavaChain = new LavaChain(this, nodePart3.getLast(), nodePart4.getFirst(), 1, 3, 1, new Callback(CheckPlantJumpAfterPlayerCrash));


        // The plant's target position is copied from the mcFinalPos child.
        Point pos_Plant_1 = new Point(mcFinalPos.x, mcFinalPos.y);
		this.plantJump = new LogicMapVolcan_Part2_PlantJump(this, anim_PlantJump, pos_Plant_1);
        // plantJump is not added to the actor, and destroy calls its destroy rather than
        // destroyAndRemoveFromActor.
        plantJump.refresh();

		this.plantFall = new LogicMapVolcan_Part2_PlantFall(this, anim_PlantFall);
        plantFall.refresh();
        actor.addComponent(plantFall);

	}

    private void CheckPlantJumpAfterPlayerCrash()
    {
        plantJump.CheckHeroArriveOnNode();
    }

    private void buildWater()
    {
        fxWater = new FxWater(CameraFlashContainers.instance.mapBackVisual, false, 25, 0);
        fxWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN);
        fxWater.px = waterContainer.x;
        // The water sits 150 units above waterContainer, and its bounds start at its x and span
        // the container's width. Example: a container at y=900 puts the water at y=750.
        fxWater.py = waterContainer.y - 150;
        fxWater.bounds = new Rectangle();
        fxWater.bounds.x = fxWater.px;
        fxWater.bounds.width = waterContainer.width;
        fxWater.revolutionWidth = 10;
        fxWater.revolutionHeight = 10;
        // Inserted at index 0 so GradientBG sits beneath the other mapBackVisual children.
        CameraFlashContainers.instance.mapBackVisual.addChildAt(GradientBG, 0);
    }

    public override void onEndTransition()
    {
        base.onEndTransition();
        // The lava chain is initialised only once the transition has ended.
        lavaChain.Init();
    }

    public override void placeHeroOnStartingPoint()
    {
        MetaSongProgress metaLevel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_1);
        // Until VOLCAN_PART2_1 is completed, the hero starts on the first node of nodePart1
        // instead of the default placement.
        if (metaLevel.isCompleted())
        {
            base.placeHeroOnStartingPoint();
        }
        else
        {
            logicNavigateInMap.quickPlaceHeroOnNode(metaMapGraph.startingNode);
        }
    }

    MovieClip waterContainer {
        // These getters look up the child by name on every access.
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("waterContainer"); }
    }


    MovieClip GradientBG {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("GradientBG"); }
    }


    MovieClip PlayerOnRock {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("PlayerOnRock"); }
    }


    MovieClip anim_PlayerJumpOnRock {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_PlayerJumpOnRock"); }
    }


    MovieClip anim_PlatformDrown {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_PlatformDrown"); }
    }


    MovieClip anim_BoomPoto {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_BoomPoto"); }
    }


    MovieClip Platform_Path_01 {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Platform_Path_01"); }
    }


    MovieClip Platform_Path_02 {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Platform_Path_02"); }
    }


    MovieClip Platform_Path_03 {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Platform_Path_03"); }
    }





    MovieClip anim_PlantFall {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_PlantFall"); }
    }


    MovieClip anim_PlantJump {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_PlantJump"); }
    }


    MovieClip anim_PlantEatTrail {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_PlantEatTrail"); }
    }


    MovieClip mcFinalPos {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("mcFinalPos"); }
    }


    MovieClip anim_Volcan_Top_Plant {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Volcan_Top_Plant"); }
    }
}
