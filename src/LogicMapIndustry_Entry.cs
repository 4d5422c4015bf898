/*
 * Sets up the industry entry map. On start it builds the node graph from named node trails, then
 * creates the background effect, shared music, collision, deco, intro tunnel, jump wheel and
 * conveyor controllers, then the water strip, and finally sets the camera background and follow
 * limit. buildGraph must come before buildAnimations, because the jump wheel takes nodes from the
 * trails. The music calls onBeat on each music spawn. Only big beats go on to camera shake, deco,
 * tunnel, water and conveyor, with the shake scaled by the boat-based music fade.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;
using UnityEngine;

public class LogicMapIndustry_Entry : LogicMap
{
	public MetaMapNodeTrail nodePart1;

	/// <summary>
	/// Return trail; buildGraph links its last node from nodePart1's third node.
	/// </summary>
	public MetaMapNodeTrail nodePart1_Return;

	public MetaMapNodeTrail nodePart2;

	public MetaMapNodeTrail nodePart3;

	public LogicMapIndustry_Entry_IntroTunnel introTunnel;

	public LogicMapIndustry_Entry_JumpWheel jumpWheel;

	public LogicMapIndustry_Entry_Convoyeur convoyeur;

	public LogicMapCavernLight logicMapCavernLight;

	public FxWaterMap fxWater;

	public LogicMap_Music logicMusicIndustry;

	public LogicMapIndustry_MusicFadeBasedOnBoat logicMusicFade;

	public LogicMapIndustry_DecoSyncWithMusicIndustry logicDeco;

	public LogicMapIndustry_CollisionWithEnemies logicCol;

	/// <summary>
	/// Read by buildGraph to override the starting node.
	/// </summary>
	public static bool DEBUG_SkipToFirstWheel;

	public static bool DEBUG_SkipToBoat = false;

	public GameEffect fxBack;

	/// <summary>
	/// Link from nodePart2's eighth node (index 7) to nodePart3; buildGraph creates it disabled.
	/// </summary>
	public MetaMapLink linkToConvoyeur;

	/// <summary>
	/// Written to the tk2d screen camera background in start.
	/// </summary>
	private UnityEngine.Color32 BGColor = new UnityEngine.Color32(12, 10, 18, 255);

	/// <summary>
	/// These accessors search the animation's children by name on every read; a missing child gives
	/// null, while a child that is not a MovieClip throws on the cast.
	/// </summary>
	private MovieClip waterContainer
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.actor.renderComponent.animView.anim).getChildByName("waterContainer");
		}
	}

	private MovieClip anim_Chute
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.actor.renderComponent.animView.anim).getChildByName("anim_Chute");
		}
	}

	private MovieClip anim_IntroTunnel
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.actor.renderComponent.animView.anim).getChildByName("anim_IntroTunnel");
		}
	}

	private MovieClip anim_JumpWheel
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.actor.renderComponent.animView.anim).getChildByName("anim_JumpWheel");
		}
	}

	private MovieClip anim_Convoyeur_TurnAround
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.actor.renderComponent.animView.anim).getChildByName("anim_Convoyeur_TurnAround");
		}
	}

	private MovieClip anim_Convoyeur_Friend
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.actor.renderComponent.animView.anim).getChildByName("anim_Convoyeur_Friend");
		}
	}

	private MovieClip anim_TuyauShake_Left
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.actor.renderComponent.animView.anim).getChildByName("anim_TuyauShake_Left");
		}
	}

	private MovieClip anim_TuyauShake_Right
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.actor.renderComponent.animView.anim).getChildByName("anim_TuyauShake_Right");
		}
	}

	private MovieClip anim_PlayerConvoyer
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.actor.renderComponent.animView.anim).getChildByName("anim_PlayerConvoyer");
		}
	}

	public MovieClip platformLongMc
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.actor.renderComponent.animView.anim).getChildByName("platformLongMc");
		}
	}

	public MovieClip anim_Convoyeur_PlantMc
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.actor.renderComponent.animView.anim).getChildByName("anim_Convoyeur_PlantMc");
		}
	}

	public LogicMapIndustry_Entry()
	{
		// The light is created and set for industry in the constructor, before start runs.
		this.logicMapCavernLight = new LogicMapCavernLight();
		this.logicMapCavernLight.setForIndustry();
	}

	public override void start()
	{
		base.start();
		// buildAnimations reads nodePart1, nodePart2 and nodePart1_Return, so the graph has to
		// exist first.
		this.buildGraph();
		this.buildAnimations();
		this.buildWater();
		tk2dCamera.Instance.ScreenCamera.backgroundColor = this.BGColor;
		// Caps the camera follow's vertical limit at 0 for this map.
		this.actorMapLogic.cameraLogic.follow.maxY = 0f;
	}

	public override void destroy()
	{
		base.destroy();
		this.fxWater.destroy();
		this.introTunnel.destroyAndRemoveFromActor();
		this.jumpWheel.destroyAndRemoveFromActor();
		this.convoyeur.destroyAndRemoveFromActor();
		this.fxBack.destroy();
	}

	private void buildGraph()
	{
		this.nodePart1 = this.createTrailOfNodeWithPrefix("nodePart1_");
		// By default the hero starts at the first node of trail 1.
		this.metaMapGraph.startingNode = this.nodePart1.getFirst();
		this.nodePart1_Return = this.createTrailOfNodeWithPrefix("nodePart1_Return_");
		this.metaMapGraph.createAndAddLink2(this.nodePart1.getAt(2), this.nodePart1_Return.getLast());
		this.nodePart2 = this.createTrailOfNodeWithPrefix("nodePart2_");
		// Jumps join the second and third nodes of part 2; the third node's left neighbour is then
		// set to NULL_NODE.
		this.addJumps(this.nodePart2.getAt(1), this.nodePart2.getAt(2));
		// The last node of part 2 carries the INDUSTRY_ENTRY_1 song entry.
		this.injectSongInNode(this.nodePart2.getLast(), ModelStoryCheckpointEnum.INDUSTRY_ENTRY_1, false, null);
		this.nodePart2.getAt(2).left = MetaMapNode.NULL_NODE;
		this.nodePart3 = this.createTrailOfNodeWithPrefix("nodePart3_");
		this.linkToConvoyeur = this.metaMapGraph.createAndAddLink2(this.nodePart2.getAt(7), this.nodePart3.getFirst());
		// With the link disabled and nodePart3's first node hidden, part 3 cannot be reached from
		// part 2 until the link is enabled.
		this.linkToConvoyeur.isEnabled = false;
		this.nodePart3.getFirst().visual.visible = false;
		if (LogicMapIndustry_Entry.DEBUG_SkipToFirstWheel)
		{
			this.metaMapGraph.startingNode = this.nodePart1.getAt(0);
		}
	}

	private void buildAnimations()
	{
		// The background effect sits on the map back layer and is sent behind the other visuals
		// there.
		this.fxBack = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_MAP_INDUSTRY_ENTRY_BACK, 0f, 0f);
		this.fxBack.renderComponent.animView.sendToBack();
		// create returns the instance already on the dummy actor if one exists for this song and
		// replaces its beat callback, so the music can carry on across maps.
		this.logicMusicIndustry = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INDUSTRY, new Callback(this.onBeat));
		// The collision component exists before the deco, so saws with pistons can register
		// collision parts while the deco is built.
		this.logicCol = new LogicMapIndustry_CollisionWithEnemies(this);
		this.actor.addComponent(this.logicCol);
		this.logicDeco = new LogicMapIndustry_DecoSyncWithMusicIndustry(this, this.logicCol);
		// The deco constructor has already scanned the map animation; this adds the gears found in
		// the background effect as well.
		this.logicDeco.createAllGears(this.fxBack.renderComponent.animView.anim);
		this.introTunnel = new LogicMapIndustry_Entry_IntroTunnel(this, this.anim_IntroTunnel);
		// The wheel joins nodePart1's fourth node with the first nodes of nodePart2 and
		// nodePart1_Return.
		this.jumpWheel = new LogicMapIndustry_Entry_JumpWheel(this, this.anim_JumpWheel, this.nodePart1.getAt(3), this.nodePart2.getFirst(), this.nodePart1_Return.getFirst(), JumpWheel.SIDE.RIGHT);
		this.convoyeur = new LogicMapIndustry_Entry_Convoyeur(this, this.anim_Convoyeur_TurnAround, this.anim_Convoyeur_Friend, this.anim_TuyauShake_Left, this.anim_TuyauShake_Right, this.anim_PlayerConvoyer);
		// Registered as complete-node logic for this map.
		this.logicCompleteNodes.addCompleteNodeLogic(this.convoyeur);
		this.logicMusicFade = new LogicMapIndustry_MusicFadeBasedOnBoat(this);
		this.actor.addComponent(this.logicMusicFade);
		// Added disabled; onBeat still reads its prct for the shake force.
		this.logicMusicFade.enabled = false;
		// Registering the wheel with the deco makes it receive beats through logicDeco.onBeat.
		this.logicDeco.addWheel(this.jumpWheel);
	}

	public void onBeat()
	{
		if (this.destroyed)
		{
			return;
		}
		// lastMetaSpawn is non-null here, because the music returns before calling back when it is
		// null; small and medium beats stop at this check.
		if (!this.logicMusicIndustry.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG))
		{
			return;
		}
		// Example: prct 0.35 gives 3.5, rounded up to 4; prct 1 gives 10; prct 0 gives no shake.
		int shakeForce = MathFlash.ceilInt(10f * this.logicMusicFade.prct);
		CameraFlash.mainCamera.kickback(90f, shakeForce);
		this.logicDeco.onBeat();
		this.introTunnel.onBeat(this.logicMusicFade.prct);
		this.fxWater.bump();
		this.convoyeur.onBeat();
	}

	private void buildWater()
	{
		this.fxWater = new FxWaterMap(CameraFlashContainers.instance.mapBackVisual, true, 5f, 0f);
		this.fxWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_INDUSTRY);
		// The water strip takes its position and width from the waterContainer clip.
		this.fxWater.px = this.waterContainer.x;
		this.fxWater.py = this.waterContainer.y;
		this.fxWater.bounds = new Rectangle();
		this.fxWater.bounds.x = this.fxWater.px;
		this.fxWater.bounds.width = this.waterContainer.width;
		this.fxWater.revolutionWidth = 5;
		this.fxWater.revolutionHeight = 10;
	}

	public override void placeHeroOnStartingPoint()
	{
		MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_ENTRY_1);
		// After this song is completed or was the last one entered, base placement is used;
		// otherwise the hero is put straight on the starting node.
		if (metaLevelFromOnModel.isCompleted() || metaLevelFromOnModel.isLastEntered())
		{
			base.placeHeroOnStartingPoint();
		}
		else
		{
			this.logicNavigateInMap.quickPlaceHeroOnNode(this.metaMapGraph.startingNode);
		}
	}

	public override bool CanPause()
	{
		// Pausing is allowed while navigating or while the boat and its control are enabled; boat
		// is null until the tunnel creates it.
		return this.logicNavigateInMap.enabled || (this.introTunnel.boat != null && this.introTunnel.boat.enabled && this.introTunnel.boat.boatControl.enabled);
	}

	public override void onEndTransition()
	{
		base.onEndTransition();
		// The intro starts only once the map transition has finished.
		this.introTunnel.StartIntro();
	}
}
