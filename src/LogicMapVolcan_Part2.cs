/*
 * Runs the second volcano map: start sets up camera breathing, music, the node graph, the scripted
 * scene components and the lava surface, then picks the hero's start node from song progress. The
 * scene components get this instance and reach back into its public fields (fxWater, elevatorFall,
 * plantFall, nodePart2, anim_PlantEatTrail) and into the navigation and camera switches.
 * buildGraph must run before buildAnimations, because the rock logic takes a link between
 * nodePart1 nodes. The music selector's beat callback pulses the lava and the rock. LavaUp raises
 * the lava, then fades out and switches to the elevator map, and destroy tears down the
 * backgrounds, the water and each scene component.
 */
using System;
using System.Collections.Generic;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;
using UnityEngine;

public class LogicMapVolcan_Part2 : LogicMap
{
	/// <summary>
	/// Filled by CreateMissingBG with one effect per matching background clip, and emptied in
	/// destroy.
	/// </summary>
	private List<GameEffect> allBG;

	public MetaMapNodeTrail nodePart1;

	/// <summary>
	/// Hidden node after the last nodePart1 node; entering it runs ReachElevatorNode.
	/// </summary>
	private MetaMapNode nodeElevator;

	public MetaMapNodeTrail nodePart2;

	public MetaMapNodeTrail nodePart3;

	public MetaMapNode nodeOut;

	public LogicMapVolcan_Part2_PlayerOnRock playerOnRock;

	private LogicMapVolcan_Part2_BreakElevatorRock breakElevatorRock;

	public LogicMapVolcan_Part2_ElevatorFall elevatorFall;

	public LogicMapVolcan_Part2_PlantFallInLava plantFall;

	public LogicMapVolcan_Elevator_BG botBG;

	public LogicMapVolcan_Part2_ElevatorTopVolcan elevatorTopVolcan;

	public LogicMapVolcan_Part2_PlantEatTrail eatTrail;

	public LogicMapVolcan_Part2_TopVolcan topVolcan;

	public LogicMapVolcan_Elevator_BG topBG;

	public FxWaterMap fxWater;

	/// <summary>
	/// Set by LavaUp and cleared by update once the lava surface reaches -100.
	/// </summary>
	private bool lavaUp;

	/// <summary>
	/// Constant camera shake started by LavaUp and removed in FadeInComplete.
	/// </summary>
	private EffectShakeConstant shake;

	public LogicMapVolcan_Part2_MusicSelect logicMusicSelect;

	/// <summary>
	/// Both loops are started by LavaUp or outOfDangerEatTrail and faded by fadeLavaLoop.
	/// </summary>
	private JukeboxSfxComponent sfxLavaLoop;

	private JukeboxSfxComponent sfxLavaLoop2;

	private Color32 BGColor = new Color32(26, 10, 16, byte.MaxValue);

	public LogicMapCavernCamBreath logicCamBreath;

	public LogicSpringOnPlace springOnPlace;

	/// <summary>
	/// Each of these properties looks up a named child of the map's root clip on every access; a
	/// missing child gives null, and a child that is not a MovieClip makes the cast throw.
	/// </summary>
	public MovieClip waterContainer => (MovieClip)actor.renderComponent.animView.anim.getChildByName("waterContainer");

	public MovieClip GradientBG => (MovieClip)actor.renderComponent.animView.anim.getChildByName("GradientBG");

	public MovieClip mcNodeElevator => (MovieClip)actor.renderComponent.animView.anim.getChildByName("nodeElevator");

	public MovieClip mcNodeOut => (MovieClip)actor.renderComponent.animView.anim.getChildByName("nodeOut");

	public MovieClip anim_PlayerJumpOnRock => (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_PlayerJumpOnRock");

	public MovieClip anim_ElevatorFall => (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_ElevatorFall");

	public MovieClip anim_PlantFall => (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_PlantFall");

	public MovieClip anim_TriangleUnlockElevator => (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_TriangleUnlockElevator");

	public MovieClip elevatorBG_Bot => (MovieClip)actor.renderComponent.animView.anim.getChildByName("elevatorBG_Bot");

	public MovieClip elevatorBG_Top => (MovieClip)actor.renderComponent.animView.anim.getChildByName("elevatorBG_Top");

	public MovieClip anim_ElevatorTopVolcan => (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_ElevatorTopVolcan");

	public MovieClip anim_PlantEatTrail => (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_PlantEatTrail");

	public MovieClip anim_Volcan_Top_Plant => (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Volcan_Top_Plant");

	public MovieClip camEatTrailMc => (MovieClip)actor.renderComponent.animView.anim.getChildByName("camEatTrailMc");

	public override void start()
	{
		base.start();
		// Breathing camera starts in normal mode; outOfDangerEatTrail sets it back to normal after
		// the trail scene.
		logicCamBreath = new LogicMapCavernCamBreath();
		actor.addComponent(logicCamBreath);
		logicCamBreath.setForNormal();
		// onBeat runs on each beat that the music selector reports.
		logicMusicSelect = new LogicMapVolcan_Part2_MusicSelect(new Callback(onBeat));
		buildGraph();
		buildAnimations();
		buildWater();
		tk2dCamera.Instance.ScreenCamera.backgroundColor = BGColor;
		// Camera follow limits for this map: minX 600 and maxY 370.
		actorMapLogic.cameraLogic.follow.minX = 600f;
		actorMapLogic.cameraLogic.follow.maxY = 370f;
		lavaUp = false;
		MetaSongProgress part2SongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_1);
		MetaSongProgress elevatorSongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_ELEVATOR);
		bool part2Completed = part2SongProgress.isCompleted();
		bool elevatorCompleted = elevatorSongProgress.isCompleted();
		// The song node (nodePart1 index 1) is the start until both the part 2 song and the
		// elevator checkpoint are completed; only then does the hero start on the first nodePart2
		// node.
		if (!part2Completed)
		{
			metaMapGraph.startingNode = nodePart1.getAt(1);
		}
		else if (!elevatorCompleted)
		{
			metaMapGraph.startingNode = nodePart1.getAt(1);
		}
		else
		{
			metaMapGraph.startingNode = nodePart2.getFirst();
		}
	}

	private void onBeat()
	{
		// Acts only while the map is alive and the ambience player exists.
		if (!destroyed && !destroyed && logicMusicSelect != null && logicMusicSelect.logicMusicAmbience != null)
		{
			ModelSpawn modelSpawn = logicMusicSelect.logicMusicAmbience.lastMetaSpawn.modelSpawn;
			// Volume is rounded down to a whole number before scaling the effects, e.g. 2.7
			// becomes 2.
			float volume = MathFlash.floorInt(logicMusicSelect.logicMusicAmbience.getVolume());
			// Big beats bump the lava and the rock; medium beats kick the camera with strength 5 ×
			// volume (volume 2 gives 10); other spawns do nothing.
			if (modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG))
			{
				fxWater.bumpSmall(volume);
				playerOnRock.bump();
			}
			else if (modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_MEDIUM))
			{
				CameraFlash.mainCamera.kickback(270f, (int)(5f * volume));
			}
		}
	}

	/// <summary>
	/// Starts the lava rise in update, a strong constant shake and both lava loops; fadeToComplete
	/// follows after a wait of 120.
	/// </summary>
	public void LavaUp()
	{
		lavaUp = true;
		shake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 15, 15);
		botBG.GotoSpeed(1f);
		CallbackWaitEffect.addWaitCallFctToActor(actor, fadeToComplete, 120f);
		sfxLavaLoop = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_EARTHQUAKE_LOOP, actor, true);
		sfxLavaLoop2 = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_VOLCANO_LAVA_LOOP, actor, true);
	}

	/// <summary>
	/// The null checks cover a map where neither LavaUp nor outOfDangerEatTrail has started the
	/// loops.
	/// </summary>
	public void fadeLavaLoop()
	{
		if (sfxLavaLoop != null)
		{
			sfxLavaLoop.fadeToDestroy(120);
		}
		if (sfxLavaLoop2 != null)
		{
			sfxLavaLoop2.fadeToDestroy(120);
		}
	}

	public override void update()
	{
		base.update();
		if (lavaUp)
		{
			// The surface rises by lowering py 200 units per second; from py 300 it takes 2
			// seconds to reach -100 and stop.
			fxWater.py -= 200f * Time.deltaTime;
			if (fxWater.py <= -100f)
			{
				lavaUp = false;
			}
		}
	}

	/// <summary>
	/// Fades the music and the sound loops, and starts a 60-step screen fade that ends in
	/// FadeInComplete.
	/// </summary>
	private void fadeToComplete()
	{
		logicMusicSelect.fadeToDestroy();
		EffectFlashColorFadeIn.create(0u, 60, new Callback(FadeInComplete));
		fadeLavaLoop();
	}

	/// <summary>
	/// Removes the shake before leaving; without a UI_Map the map switch does not happen.
	/// </summary>
	private void FadeInComplete()
	{
		if (shake != null)
		{
			shake.destroyAndRemoveFromActor();
			shake = null;
		}
		UI_Map uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
		if (uiMap != null)
		{
			uiMap.SwitchMap(ModelMapEnum.MAP_VOLCAN_ELEVATOR, 0u);
		}
	}

	public override void destroy()
	{
		base.destroy();
		// Runs backwards so RemoveAt never shifts an entry that is still to be visited; allBG must
		// have been filled by CreateMissingBG.
		for (int i = allBG.Count - 1; i >= 0; i--)
		{
			GameEffect gameEffect = allBG[i];
			gameEffect.destroy();
			allBG.RemoveAt(i);
		}
		fxWater.destroy();
		playerOnRock.destroyAndRemoveFromActor();
		breakElevatorRock.destroyAndRemoveFromActor();
		elevatorFall.destroyAndRemoveFromActor();
		plantFall.destroyAndRemoveFromActor();
		botBG.destroyAndRemoveFromActor();
		// The music selector is not an actor component, so it is destroyed directly.
		logicMusicSelect.destroy();
		elevatorTopVolcan.destroyAndRemoveFromActor();
		eatTrail.destroyAndRemoveFromActor();
		topVolcan.destroyAndRemoveFromActor();
		topBG.destroyAndRemoveFromActor();
	}

	/// <summary>
	/// Scans only the top-level children of the root clip. Each MovieClip whose name contains one
	/// of the three ids gets an effect of that id in the fake 3D layer at its position. A name
	/// matching two ids gets two effects; no match leaves the list empty.
	/// </summary>
	public override void CreateMissingBG()
	{
		allBG = new List<GameEffect>();
		string[] bgIds = new string[3] { "FX_VOLCAN_PART2_BG_01", "FX_VOLCAN_PART2_BG_02", "FX_VOLCAN_PART2_BG_03" };
		MovieClip anim = actor.renderComponent.animView.anim;
		for (int i = 0; i < anim.numChildren; i++)
		{
			DisplayObject child = anim.getChildAt(i);
			if (!(child is MovieClip))
			{
				continue;
			}
			MovieClip movieClip = (MovieClip)child;
			for (int j = 0; j < bgIds.Length; j++)
			{
				if (movieClip.name.Contains(bgIds[j]))
				{
					GameEffect bgFx = GameEffect.createFx(CameraFlashContainers.instance.fake3dVisual, ModelFlashAnimationEnum.getFromId(bgIds[j]), movieClip.x, movieClip.y);
					allBG.Add(bgFx);
				}
			}
		}
	}

	/// <summary>
	/// Trails come from clips named by prefix. Link, right-neighbour and jumps all connect the last
	/// nodePart1 node to the elevator node. The rock logic blocks the link from node 1 to node 2,
	/// and nodes 2 and 3 stay hidden. Springs join nodePart3 nodes 2→3 and 5→6.
	/// </summary>
	private void buildGraph()
	{
		nodePart1 = createTrailOfNodeWithPrefix("nodePart1_");
		nodeElevator = new MetaMapNode("nodeElevator", ModelMapEnum.MAP_VOLCAN_PART2, actorMapLogic);
		nodeElevator.setVisualNode(mcNodeElevator);
		nodeElevator.visual.visible = false;
		nodeOut = new MetaMapNode("nodeOut", ModelMapEnum.MAP_VOLCAN_PART2, actorMapLogic);
		nodeOut.setVisualNode(mcNodeOut);
		nodeOut.visual.visible = false;
		metaMapGraph.graph.addNode(nodeElevator);
		metaMapGraph.graph.addNode(nodeOut);
		metaMapGraph.CreateUniDirectionalLink(nodePart1.getLast(), nodeElevator, false);
		nodePart1.getLast().right = nodeElevator;
		addJumps(nodePart1.getLast(), nodeElevator);
		logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(nodeElevator, ReachElevatorNode));
		nodePart1.getAt(2).visual.visible = false;
		nodePart1.getAt(3).visual.visible = false;
		injectSongInNode(nodePart1.getAt(1), ModelStoryCheckpointEnum.VOLCAN_PART2_1);
		nodePart2 = createTrailOfNodeWithPrefix("nodePart2_");
		nodePart3 = createTrailOfNodeWithPrefix("nodePart3_");
		addSpring(nodePart3.getAt(2), nodePart3.getAt(3));
		addSpring(nodePart3.getAt(5), nodePart3.getAt(6));
		logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(nodePart3.getAt(0), outOfDangerEatTrail));
	}

	/// <summary>
	/// Runs when the hero reaches the first nodePart3 node: the music drops back from intense to
	/// ambience, the camera breathes normally and the lava loops restart.
	/// </summary>
	private void outOfDangerEatTrail()
	{
		logicMusicSelect.fadeIntenseToAmbience();
		logicCamBreath.setForNormal();
		sfxLavaLoop = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_EARTHQUAKE_LOOP, actor, true);
		sfxLavaLoop2 = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_VOLCANO_LAVA_LOOP, actor, true);
	}

	/// <summary>
	/// Starts the plant fall through elevatorFall and hides the hero; navigation stays off until
	/// another scene turns it back on.
	/// </summary>
	private void ReachElevatorNode()
	{
		elevatorFall.GoBackUp();
		actorMapLogic.heroCursor.heroRenderer.Show(visible: false);
		logicNavigateInMap.enabled = false;
	}

	private void buildAnimations()
	{
		playerOnRock = new LogicMapVolcan_Part2_PlayerOnRock(this, anim_PlayerJumpOnRock);
		actor.addComponent(playerOnRock);
		// The rock logic gets the link from nodePart1 node 1 to node 2 and is registered as
		// complete-node logic, not as an actor component.
		breakElevatorRock = new LogicMapVolcan_Part2_BreakElevatorRock(this, anim_TriangleUnlockElevator, metaMapGraph.getLink(nodePart1.getAt(1), nodePart1.getAt(2)));
		logicCompleteNodes.addCompleteNodeLogic(breakElevatorRock);
		elevatorFall = new LogicMapVolcan_Part2_ElevatorFall(this, anim_ElevatorFall);
		actor.addComponent(elevatorFall);
		plantFall = new LogicMapVolcan_Part2_PlantFallInLava(this, anim_PlantFall);
		actor.addComponent(plantFall);
		botBG = new LogicMapVolcan_Elevator_BG(elevatorBG_Bot);
		// Both elevator backgrounds get spd -1; LavaUp later sets the bottom one to speed 1.
		botBG.spd = -1f;
		actor.addComponent(botBG);
		elevatorTopVolcan = new LogicMapVolcan_Part2_ElevatorTopVolcan(this, anim_ElevatorTopVolcan);
		actor.addComponent(elevatorTopVolcan);
		eatTrail = new LogicMapVolcan_Part2_PlantEatTrail(this, anim_PlantEatTrail);
		actor.addComponent(eatTrail);
		topVolcan = new LogicMapVolcan_Part2_TopVolcan(this, anim_Volcan_Top_Plant);
		actor.addComponent(topVolcan);
		topBG = new LogicMapVolcan_Elevator_BG(elevatorBG_Top);
		topBG.spd = -1f;
		actor.addComponent(topBG);
	}

	private void buildWater()
	{
		// The lava surface sits in the map's back layer, 150 above the waterContainer clip and as
		// wide as it.
		fxWater = new FxWaterMap(CameraFlashContainers.instance.mapBackVisual, false, 25f, 0f);
		fxWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN_ELEVATOR);
		fxWater.px = waterContainer.x;
		fxWater.py = waterContainer.y - 150f;
		fxWater.bounds = new Rectangle();
		fxWater.bounds.x = fxWater.px;
		fxWater.bounds.width = waterContainer.width;
		fxWater.revolutionWidth = 10;
		fxWater.revolutionHeight = 10;
		// Index 0 puts the gradient behind everything else in the back layer.
		CameraFlashContainers.instance.mapBackVisual.addChildAt(GradientBG, 0);
	}

	/// <summary>
	/// The map counts as loaded only once the music selector has loaded.
	/// </summary>
	public override bool isAllAssetsLoaded()
	{
		return logicMusicSelect.isAllLoaded();
	}

	public override void onEndTransition()
	{
		base.onEndTransition();
		MetaSongProgress part2SongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_1);
		// On a first arrival, with the song neither completed nor last entered, navigation stays
		// off after the transition.
		if (!part2SongProgress.isCompleted() && !part2SongProgress.isLastEntered())
		{
			logicNavigateInMap.enabled = false;
		}
	}
}
