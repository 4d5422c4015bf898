/*
 * Runs the paradise map: start builds the node graph, then the scene components bound to named
 * child clips of the map animation, then the water effect. Until ParadiseFinishAppear hands
 * control back, the camera stays fixed with a breathing component. The public methods switch
 * camera modes, move the helper friend, enable rain, meteors and fireworks, and run the bridge
 * crash sequence. CreateMissingBG wraps named background clips into GameEffects kept in allBG, and
 * destroy tears those and the scene components down. Static debug flags let onEndTransition jump
 * straight to later scenes.
 */
using System;
using System.Collections.Generic;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

public class LogicMapParadise : LogicMap {

	/// <summary>
	/// Holds every GameEffect created by CreateMissingBG and its helpers, and destroy empties it in
	/// reverse. It is assigned only in CreateMissingBG, so destroy needs that to have run first.
	/// </summary>
	private List<GameEffect> allBG;
	public MetaMapNodeTrail nodeParadise;
	public MetaMapNode nodeReturn;

	private LogicMapParadise_ParadiseAppear paradiseAppear;

	private LogicMapParadise_FriendWaitFollow friendWaitFollow;
	private LogicMapParadise_FriendFollow friendFollow;
	public LogicMapParadise_FriendSlide friendSlide;
	private LogicMapParadise_FriendIdleWater friendIdleWater;
	private LogicMapParadise_FriendReturnOnGround friendReturnGround;
	
	public LogicMapParadise_OpenPlant openPlant;
	
	private LogicMapParadise_ActivateBoss activateBoss;
	public LogicMapParadise_BossAppear bossAppear;

	public LogicMapParadise_Bridge bridge;
	public LogicMapParadise_PlantGetPunched plantPunched;

	private LogicMapParadise_FriendReturnOnGround2 friendReturnGround2;
	public LogicMapParadise_Music logicMusic;

	public LogicMapParadise_Firework logicFirework;
	public LogicMapParadise_MusicBy logicMusicByFx;
	public LogicMapParadise_DesignBy logicDesignByFx;

	public LogicMapParadise_BossBreakTree logicBreakTree;

	public LogicMapParadise_OptimizeVisible logicOptimize;

	public FxWaterMapParadise fxWater;
	public LogicMapParadiseMeteorRain logicMeteor;
	public LogicMapVolcan_Entry_Rain logicRain;
	public LogicMapParadiseBGColor logicBG;

	public MovieClip cavernMC;
	private LogicMapCavernCamBreath logicCamBreath;

	/// <summary>
	/// Order matters here: buildGraph creates nodeReturn and its link to trail node 4, and
	/// buildAnimations then looks that link up for friendReturnGround2.
	/// </summary>
	override public void start() {
		base.start();
		buildGraph();
		buildAnimations();
		buildWater();

		// Cam static do not refresh
		logicCamStatic.canZoom = false;
		logicCamStatic.enabled = false;

		// Camera logic and its follow stay off during the opening animation. ParadiseFinishAppear
		// turns both back on, and onCrashPlayer later lowers maxY to 150.
		actorMapLogic.cameraLogic.enabled = false;
		actorMapLogic.cameraLogic.follow.enabled = false;
		actorMapLogic.cameraLogic.follow.maxY = 200;

		// Breathing starts in normal mode, and CamIntense switches it to the intense setting.
		logicCamBreath = new LogicMapCavernCamBreath();
		actor.addComponent(logicCamBreath);
		logicCamBreath.setForNormal();
	}

	public void CamIntense() {
		logicCamBreath.setForIntenseMoment();
	}

	override public void update() {
		base.update();
	}

	override public void destroy() {
		base.destroy();

		// Walking backwards keeps RemoveAt from shifting entries not yet visited.
		for (int i = allBG.Count - 1; i >= 0; i--) {
			GameEffect go = allBG[i];
			go.destroy();
			allBG.RemoveAt(i);
		}

		fxWater.destroy();

		// friendFollow exists only after ActivateFollowFriend is called with 0, hence the null
		// check. friendIdleWater is never added as a component, so it is destroyed directly rather
		// than removed from the actor.
		if (friendFollow != null) friendFollow.destroy();
		if (friendIdleWater != null) friendIdleWater.destroy();

		paradiseAppear.destroyAndRemoveFromActor();

		if (friendWaitFollow != null) friendWaitFollow.destroyAndRemoveFromActor();
		friendSlide.destroyAndRemoveFromActor();
		friendReturnGround.destroyAndRemoveFromActor();
		
		openPlant.destroyAndRemoveFromActor();
		
		activateBoss.destroyAndRemoveFromActor();
		bossAppear.destroyAndRemoveFromActor();

		bridge.destroyAndRemoveFromActor();
		plantPunched.destroyAndRemoveFromActor();
		friendReturnGround2.destroyAndRemoveFromActor();

		logicMusic.destroyAndRemoveFromActor();
	}

	/// <summary>
	/// Two matching rules feed allBG. AddBGFromMC accepts a child whose name contains a list entry,
	/// so a child named FX_PARADISE_SUN_SCARED matches both itself and FX_PARADISE_SUN and gets an
	/// effect for each. addBGToMovieClip needs an exact name.
	/// </summary>
	override public void CreateMissingBG() {
		allBG = new List<GameEffect>();
		string[] allBGNames = {
			"FX_PARADISE_BG_01",
			"FX_PARADISE_BG_02",
			"FX_PARADISE_BG_03",
			"FX_PARADISE_BG_04",
			"FX_PARADISE_BG_05",
			"FX_PARADISE_BG_06",
			"FX_PARADISE_BG_07",
			"FX_PARADISE_BG_08",
			"FX_PARADISE_BG_TOPCAVERN",
			"FX_PARADISE_MOUNTAIN_BOSSES",
			"FX_PARADISE_MOUNTAIN_FALAISE",
			"FX_PARADISE_MOUNTAIN_FOREST_01",
			"FX_PARADISE_MOUNTAIN_FOREST_02",
			"FX_PARADISE_MOUNTAIN_FOREST_03",
			"FX_PARADISE_MOUNTAIN_FOREST_04",
			"FX_PARADISE_MOUNTAIN_FOREST_05",
			"FX_PARADISE_MOUNTAIN_FOREST_06",
			"FX_PARADISE_MOUNTAIN_FORESTTREE",
			"FX_PARADISE_MOUNTAIN_PATCHCAVERN_01",
			"FX_PARADISE_SUN",
			"FX_PARADISE_SUN_SCARED"};

		// ------------------------------
		// Add from MC
		// ------------------------------
		{
			// Root children go to backgroundVisual and cavern children to backFxVisual; each call
			// wraps the matching direct children of one clip.
			MovieClip mc = actor.renderComponent.animView.anim;
			AddBGFromMC(mc, allBGNames, CameraFlashContainers.instance.backgroundVisual);

			// Cavern
			MovieClip mcCavern = mc.getChildByName("Cavern") as MovieClip;
			AddBGFromMC(mcCavern, allBGNames, CameraFlashContainers.instance.backFxVisual);

			// Out island 1
			MovieClip mcOpenIsland = mc.getChildByName("anim_OpenParadise") as MovieClip;
			AddBGFromMC(mcOpenIsland, allBGNames, CameraFlashContainers.instance.backgroundVisual);
			// The open-island and broken-tree clips are also matched one level further down,
			// inside their check_N children.
			AddBGFromCheck(mcOpenIsland, allBGNames);

			// Big Fall
			MovieClip mcBreakTree = animBrokeTree;
			AddBGFromMC(mcBreakTree, allBGNames, CameraFlashContainers.instance.backgroundVisual);
			AddBGFromCheck(mcBreakTree, allBGNames);

			AddBGFromMC(animParadiseTreeBGRightMc, allBGNames, CameraFlashContainers.instance.backgroundVisual);

			// ------------------------------
			// Island
			// ------------------------------
			// OPEN ISLAND 2
			MovieClip mcSun = mcOpenIsland.getChildByName ("animSunWakeUpTree") as MovieClip;
			MovieClip mcSunIdle = mcSun.getChildByName ("animSunIdle") as MovieClip;
			addBGToMovieClipChildren(mcSun, allBGNames);
			addBGToMovieClipChildren(mcSunIdle, allBGNames);
		}
	}

	/// <summary>
	/// Sends a big wave through the water at the friend's x, splashes at the friend's position,
	/// plays the landing splash effect there and kicks the camera back.
	/// </summary>
	internal void bumpWaterOnFriendLand() {
		fxWater.fakeWaveBig(anim_Friend_Idle_Water.x, 2);
		friendSlide.splashBig(anim_Friend_Idle_Water.x, anim_Friend_Idle_Water.y);

		GameEffectPlayOnce gefx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual,
			ModelFlashAnimationEnum.FX_MAP_PARADISE_BIG_SPLASH_FRIEND_LAND_ANIM, anim_Friend_Idle_Water.x, anim_Friend_Idle_Water.y);
		CameraFlash.mainCamera.kickback(90, 50);
	}

	public void bumpWaterOnTreeAppear() {
		fxWater.fakeWaveBig(((Actor) CameraFlash.mainCamera).px, 2);
	}

	/// <summary>
	/// For each list entry a MovieClip child's name contains, creates an effect at 0,0 in the
	/// container and moves that child into the effect's view. It then zeroes the view's offset so
	/// the child keeps no extra shift inside the effect.
	/// </summary>
	private void AddBGFromMC(MovieClip i_MC, string[] allBGNames, DisplayObjectContainer container) {
		for (int j = 0; j < i_MC.numChildren; j++) {
			DisplayObject dob = i_MC.getChildAt(j);
			if (!(dob is MovieClip)) continue;
			MovieClip mc = (MovieClip)dob;
			for (int i = 0; i < allBGNames.Length; i++) {
				if (mc.name.Contains(allBGNames[i])) {
					GameEffect go = GameEffect.createFx(container, ModelFlashAnimationEnum.getFromId(allBGNames[i]), 0, 0);
					go.renderComponent.animView.addChildOnNewParent(mc);
					go.renderComponent.animView.anim.x = 0;
					go.renderComponent.animView.anim.y = 0;
					allBG.Add(go);
				}
			}
		}
	}

	/// <summary>
	/// Scans the 33 names check_0 to check_32 and skips absent ones; each MovieClip child of a
	/// present one goes through the exact-name match.
	/// </summary>
	private void AddBGFromCheck(MovieClip i_MC, string[] allBGNames) {
		for (int i = 0; i <= 32; i++) {
			MovieClip mc = i_MC.getChildByName("check_" + i) as MovieClip;
			if (mc != null) {
				for (int j = 0; j < mc.numChildren; j++) {
					DisplayObject dob = mc.getChildAt(j);
					if (!(dob is MovieClip)) continue;
					MovieClip mcChild = (MovieClip)dob;
					addBGToMovieClip(mcChild, allBGNames);
				}
			}
		}
	}

	/// <summary>
	/// Children that are not MovieClips come through as null and are ignored by addBGToMovieClip.
	/// </summary>
	void addBGToMovieClipChildren(MovieClip mc, string[] allBGNames) {
		if (mc == null) return;
		for (int i = 0; i < mc.numChildren; i++) {
			MovieClip child = mc.getChildAt(i) as MovieClip;
			addBGToMovieClip(child, allBGNames);
		}
	}

	/// <summary>
	/// Exact-name counterpart of AddBGFromMC, which always places the effect in backgroundVisual.
	/// </summary>
	void addBGToMovieClip(MovieClip mc, string[] allBGNames) {
		if (mc == null) return;
		for (int i = 0; i < allBGNames.Length; i++) {
			if (mc.name == allBGNames[i]) {
				GameEffect go = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.getFromId(allBGNames[i]), 0, 0);
				go.renderComponent.animView.addChildOnNewParent(mc);
				go.renderComponent.animView.anim.x = 0;
				go.renderComponent.animView.anim.y = 0;
				allBG.Add(go);
			}
		}
	}

	// -----------------------------
	// Anim 'n Visual getter
	// -----------------------------
	MovieClip waterContainer {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("waterContainer");}}
	/// <summary>
	/// Each getter looks its clip up by name on every call. A missing child gives null, and a child
	/// that is not a MovieClip throws on the cast.
	/// </summary>
	public MovieClip anim_OpenParadise {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_OpenParadise");}}
	public MovieClip anim_Tree_Spawn_Player {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Tree_Spawn_Player");}}
	public MovieClip anim_Friend_FollowYou {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Friend_FollowYou");}}
	public MovieClip friendMaxPos {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("friendMaxPos");}}
	public MovieClip friendMaxPosBoss {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("friendMaxPosBoss");}}
	public MovieClip anim_Friend_Slide {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Friend_Slide");}}
    public MovieClip slideBtn { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("slideBtn"); } }
    public MovieClip slideButtonMc { get { return (MovieClip)slideBtn.getChildByName("buttonMc"); } }
	public MovieClip anim_Friend_Idle_Water {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Friend_Idle_Water");}}
	public MovieClip anim_Friend_ReturnOnGround {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Friend_ReturnOnGround");}}
	public MovieClip anim_OpenPlant {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_OpenPlant");}}
	public MovieClip openPlantBtn {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("openPlantBtn");}}
    public MovieClip openPlantButtonMc { get { return (MovieClip)openPlantBtn.getChildByName("buttonMc"); } }

	public MovieClip Cavern {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("Cavern");}}
	/// <summary>
	/// Valid only after buildAnimations has assigned cavernMC, which by then has been moved into
	/// backFxVisual.
	/// </summary>
	public MovieClip anim_Triangle_ActivateBoss {get{return (MovieClip)cavernMC.getChildByName("anim_Triangle_ActivateBoss");}}
	public MovieClip activateBossBtn {get{return (MovieClip)cavernMC.getChildByName("activateBossBtn");}}
    public MovieClip activateBossButtonMc { get { return (MovieClip)activateBossBtn.getChildByName("buttonMc"); } }

	public MovieClip BridgeToBreak {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("BridgeToBreak");}}
	public MovieClip anim_PlantGetPunched {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_PlantGetPunched");}}
	public MovieClip anim_Friend_SaveYou {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Friend_SaveYou");}}
	public MovieClip anim_Friend_BackOnGround2 {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Friend_BackOnGround2");}}
	public MovieClip anim_musicBy {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_musicBy");}}
	public MovieClip anim_designBy {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_designBy");}}
	public MovieClip animBrokeTree {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("animBrokeTree");}}
	public MovieClip animParadiseTreeBGRightMc {get{return (MovieClip)actor.renderComponent.animView.anim.getChildByName("animParadiseTreeBGRightMc");}}

	/// <summary>
	/// Hides the markers of trail nodes 0–2 and 8–21, so the trail needs at least 22 nodes, and
	/// makes node 4 the entry to a separate hidden nodeReturn.
	/// </summary>
	private void buildGraph() {
		nodeParadise = createTrailOfNodeWithPrefix("nodeParadise");
		nodeParadise.getAt(0).visual.visible = false;
		nodeParadise.getAt(1).visual.visible = false;
		nodeParadise.getAt(2).visual.visible = false;
		for (int i = 8; i <= 21; i++) {
			nodeParadise.getAt(i).visual.visible = false;	
		}

		metaMapGraph.getLink(nodeParadise.getAt(7), nodeParadise.getAt(8)).isEnabled = false; // So can't walk on bridge
		metaMapGraph.startingNode = nodeParadise.getFirst();

		nodeReturn = createAndAddNode("nodeReturn");
		nodeReturn.visual.visible = false;
		CreateNodeReturnLink(nodeParadise.getAt(4), nodeReturn);
	}

	/// <summary>
	/// DEBUG_canQuickStart honours these flags only in debug builds, but buildAnimations and
	/// CrashEnded read them directly.
	/// </summary>
	public static bool DEBUG_QUICKSLIDE = false;
	public static bool DEBUG_QUICKPLANT = false;
	public static bool DEBUG_QUICKBOSS = false;
	public static bool DEBUG_QUICKCRASH_BRIDGE = false;
	public static bool DEBUG_QUICKCRASH_BRIDGE_QUIT = false;
	public static bool DEBUG_QUICKCRASH_BREAK_TREE = false;
	
	/// <summary>
	/// Starts the bridge-crash phase: the water is activated, the bridge crashes, and music
	/// switches. The musicBy and designBy effects start their dance, the open plant is swapped for
	/// the punched one, and the background darkens. A wave and two meteor splashes hit near x 6400,
	/// and the slide friend is hidden.
	/// </summary>
	internal void onCrashBridge() {
		fxWater.activated = true;
		bridge.Crash();
		logicMusic.onCrashBridge();
		logicMusicByFx.startDance();
		logicDesignByFx.startDance();
		openPlant.Hide();
		plantPunched.Show();
		logicBG.setDark();

		fxWater.fakeWaveBig(6400, 2);
		FxParadiseMeteor.splash(6420f, 450f);
		FxParadiseMeteor.splashBig(6420f, 450f);

		friendSlide.visual.visible = false;
	}

	/// <summary>
	/// Moves the camera from the static logic to following the hero cursor with easing 0.2, eases
	/// the zoom to 0.8 at rate 0.02, and starts rain and meteors. It then places the hero on node
	/// 13 and runs LogicPlayerCrashFromBridge toward node 8, passing CrashEnded as its callback.
	/// </summary>
	public void onCrashPlayer() {
		logicCamStatic.enabled = false;
		logicRain.enabled = true;
		logicMeteor.enabled = true;
		actorMapLogic.cameraLogic.follow.actorToFollow = actorMapLogic.heroCursor;
		actorMapLogic.cameraLogic.follow.enabled = true;
		actorMapLogic.cameraLogic.follow.easeX = .2f;
		actorMapLogic.cameraLogic.follow.easeY = .2f;
		actorMapLogic.cameraLogic.enabled = true;
		actorMapLogic.cameraLogic.zoomEase.ease = 0.02f;
		actorMapLogic.cameraLogic.zoomAt(0.8f);
		actorMapLogic.cameraLogic.follow.maxY = 150;

		logicNavigateInMap.setPosOfHeroOnNode(nodeParadise.getAt(13));
		actorMapLogic.heroCursor.heroRenderer.Show(true);
		LogicPlayerCrashFromBridge logicPlayerCrashFromBridge = new LogicPlayerCrashFromBridge(this, nodeParadise.getAt(8), CrashEnded);
		logicPlayerCrashFromBridge.CrashPlayer();

		plantPunched.bossHit.visual.visible = true;
	}
	
	/// <summary>
	/// Lands the hero on node 8, cuts the link from node 10 to node 11, returns to the static
	/// camera and activates the punched plant. The debug branches then skip ahead; the break-tree
	/// one also moves the boss music position and stops the meteors.
	/// </summary>
	void CrashEnded()
	{
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_BOUNCE);
		logicNavigateInMap.setPosOfHeroOnNode(nodeParadise.getAt(8));
		metaMapGraph.getLink(nodeParadise.getAt(10), nodeParadise.getAt(11)).isEnabled = false;
		logicCamStatic.enabled = true;
		plantPunched.Activate();

		if (DEBUG_QUICKCRASH_BREAK_TREE) {
			plantPunched.DEBUG_skipToBreakTree();
			logicMusic.musicParadiseBoss.sfxViewDynamic.position = 88500;
			logicBreakTree.startAnim();
			logicMeteor.enabled = false;
		}else if (DEBUG_QUICKCRASH_BRIDGE_QUIT) {
			plantPunched.DEBUG_skipToOutIsland();
		}
	}
		
	/// <summary>
	/// Node 4 reaches nodeReturn by down, and nodeReturn reaches node 4 by up or left. Adding the
	/// link to the graph is what lets buildAnimations find it with getLink.
	/// </summary>
	private void CreateNodeReturnLink(MetaMapNode node1, MetaMapNode node2) {
		MetaMapLink link = new MetaMapLink(node1, node2, false, false);
		((MetaMapNode)link.getNode1()).down = (MetaMapNode)link.getNode2();
		((MetaMapNode)link.getNode2()).up =   (MetaMapNode)link.getNode1();
		((MetaMapNode)link.getNode2()).left = (MetaMapNode)link.getNode1();
		metaMapGraph.graph.addLink(link);
	}

	/// <summary>
	/// Each scene step is created, refreshed and added to the actor. The firework, musicBy and
	/// break-tree components start disabled until other code enables them, and friendIdleWater is
	/// kept but never added as a component.
	/// </summary>
	private void buildAnimations() {
		paradiseAppear = new LogicMapParadise_ParadiseAppear(anim_OpenParadise, this);
		paradiseAppear.refresh();
		actor.addComponent(paradiseAppear);

		logicFirework = new LogicMapParadise_Firework(this);
		actor.addComponent(logicFirework);
		logicFirework.enabled = false;

		logicMusicByFx = new LogicMapParadise_MusicBy(this, anim_musicBy);
		actor.addComponent(logicMusicByFx);
		logicMusicByFx.enabled = false;

		logicDesignByFx = new LogicMapParadise_DesignBy(this, anim_designBy);
		actor.addComponent(logicDesignByFx);

		logicBreakTree = new LogicMapParadise_BossBreakTree(this, animBrokeTree);
		actor.addComponent(logicBreakTree);
		logicBreakTree.enabled = false;

		logicOptimize = new LogicMapParadise_OptimizeVisible(this);
		actor.addComponent(logicOptimize);

		anim_Friend_FollowYou.visible = false;

		friendSlide = new LogicMapParadise_FriendSlide(this, anim_Friend_Slide, slideBtn);
		friendSlide.refresh();
		actor.addComponent(friendSlide);
        new ViewButtonTuto(actor, slideButtonMc);

		friendIdleWater = new LogicMapParadise_FriendIdleWater(this, anim_Friend_Idle_Water);

		friendReturnGround = new LogicMapParadise_FriendReturnOnGround(this, anim_Friend_ReturnOnGround);
		friendReturnGround.refresh();
		actor.addComponent(friendReturnGround);

		openPlant = new LogicMapParadise_OpenPlant(this, anim_OpenPlant, openPlantBtn);
		openPlant.refresh();
		actor.addComponent(openPlant);
        new ViewButtonTuto(actor, openPlantButtonMc);

		// The cavern clip is moved into backFxVisual before the boss components are built, because
		// their clip getters read cavernMC.
		cavernMC = Cavern;
		CameraFlashContainers.instance.backFxVisual.addChild(cavernMC);

		activateBoss = new LogicMapParadise_ActivateBoss(this, anim_Triangle_ActivateBoss, activateBossBtn);
		activateBoss.refresh();
		actor.addComponent(activateBoss);
        new ViewButtonTuto(actor, activateBossButtonMc);

		bossAppear = new LogicMapParadise_BossAppear(cavernMC, this);
		bossAppear.refresh();
		actor.addComponent(bossAppear);

		bridge = new LogicMapParadise_Bridge(BridgeToBreak);
		bridge.refresh();
		actor.addComponent(bridge);

		plantPunched = new LogicMapParadise_PlantGetPunched(this, anim_PlantGetPunched, anim_Friend_SaveYou);
		plantPunched.refresh();
		actor.addComponent(plantPunched);
		
		// Needs the link from node 4 to nodeReturn made in buildGraph.
		friendReturnGround2 = new LogicMapParadise_FriendReturnOnGround2(this, anim_Friend_BackOnGround2, nodeReturn, metaMapGraph.getLink(nodeParadise.getAt(4), nodeReturn));
		friendReturnGround2.refresh();
		actor.addComponent(friendReturnGround2);

		logicBG = new LogicMapParadiseBGColor();
		actor.addComponent(logicBG);

		logicMusic = new LogicMapParadise_Music(this);
		actor.addComponent(logicMusic);

		// This check is not gated by VersionInfo.isDebug.
		if (DEBUG_QUICKSLIDE) {
			paradiseAppear.DEBUG_QuickEnd();
		}
	}

	/// <summary>
	/// The water starts at waterContainer's position and spans its width. The meteor and rain
	/// components share it and stay disabled until onCrashPlayer.
	/// </summary>
	private void buildWater() {
		fxWater = new FxWaterMapParadise(CameraFlashContainers.instance.fake3dVisual, false, 25, 25);
		fxWater.setAnimdId(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_PARADISE);
		fxWater.px = waterContainer.x;
		fxWater.py = waterContainer.y;
		fxWater.bounds = new Assets.Plugins.jalvelixEngine.utils.Rectangle();
		fxWater.bounds.x = fxWater.px;
		fxWater.bounds.width = waterContainer.width;
		fxWater.revolutionWidth = 10;
		fxWater.revolutionHeight = 15;

		logicMeteor = new LogicMapParadiseMeteorRain(fxWater);
		logicMeteor.enabled = false;
		actor.addComponent(logicMeteor);

		logicRain = new LogicMapVolcan_Entry_Rain(fxWater);
		logicRain.enabled = false;
		actor.addComponent(logicRain);
	}

	public void onSpit() {
		logicMusic.startMusic();
	}
	/// <summary>
	/// Restores what start switched off and creates the hidden follower friend, which later
	/// ActivateFollowFriend calls with 1 or 2 need to exist.
	/// </summary>
	public void ParadiseFinishAppear() {
		logicCamStatic.canZoom = true;
		logicCamStatic.enabled = true;
		actorMapLogic.cameraLogic.enabled = true;
		actorMapLogic.cameraLogic.follow.enabled = true;
		logicNavigateInMap.enabled = true;

		ActivateFollowFriend(0,0,0);
		GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.HERO_RESPAWN1_ANIM, actorMapLogic.heroCursor.px, actorMapLogic.heroCursor.py);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_PRINOMEX_HERO_CONTROL);
	}

	/// <summary>
	/// 0 creates the follower at the given point and hides it, and 1 teleports it with the boss
	/// limit and happy walk. Any other value, not only 2, uses the normal limit and sad walk.
	/// </summary>
	public void ActivateFollowFriend(float friendX, float friendY, int numActivate) {
		if (numActivate == 0) {
			friendFollow = new LogicMapParadise_FriendFollow(this, friendX, friendY, friendMaxPos);
			friendFollow.Hide();
		}else if (numActivate == 1) {
			friendFollow.Teleport(friendX, friendY, friendMaxPosBoss, ModelFlashAnimationEnum.FX_FRIEND_WALK_HAPPY);
		}else{
			friendFollow.Teleport(friendX, friendY, friendMaxPos, ModelFlashAnimationEnum.FX_FRIEND_WALK_SAD);
		}
	}

	/// <summary>
	/// Requires the follower created by ActivateFollowFriend with 0.
	/// </summary>
	public void DisactivateFollowFriend() {
		friendFollow.Hide();
	}

	public void stopFirework() {
		logicFirework.enabled = false;
	}

	public void startFirework() {
		logicFirework.enabled = true;
	}

	/// <summary>
	/// Swims the friend to the x of the return-on-ground clip; GetOnGround then hands the camera
	/// back to the hero.
	/// </summary>
	public void ActivateFriendIdleWaterFromSlide() {
		friendIdleWater.Goto(anim_Friend_ReturnOnGround.x, new Callback(GetOnGround), ModelFlashAnimationEnum.FX_FRIEND_IDLEWATER_HAPPY);
	}

	/// <summary>
	/// Starts the friend at the given point and sends it to BackOnGround2 at speed 215. Camera
	/// easeX drops to 0.02, against 0.2 in onCrashPlayer. Passing designBy.x + 200 triggers
	/// zoomOnDesignBy.
	/// </summary>
	public void ActivateFriendIdleWaterFromIsland(float startPointX, float startPointY) {
		friendIdleWater.Teleport(startPointX, startPointY);
		friendIdleWater.Goto(anim_Friend_BackOnGround2.x, new Callback(GetOnGround2), ModelFlashAnimationEnum.FX_FRIEND_IDLEWATER_SAD);
		actorMapLogic.cameraLogic.follow.easeX = .02f;
		friendIdleWater.speed = 215;
		friendIdleWater.addComponent(new LogicCallbackOnReachX(anim_designBy.x + 200, new Callback(zoomOnDesignBy)));
	}

	/// <summary>
	/// Pins the camera target at the designBy clip's x with y 70 instead of the friend's spot, and
	/// starts that clip's animation after a 2000 wait.
	/// </summary>
	void zoomOnDesignBy() {
		CallbackTimerEffect.addWaitCallFctToActor(actor, logicDesignByFx.startAnim, 2000);
		friendIdleWater.followCamSpot = false;
		friendIdleWater.camFollowActor.px = anim_designBy.x;
		friendIdleWater.camFollowActor.py = 70;
	}
	
	/// <summary>
	/// Returns the camera to the hero and the static logic, then starts the friend's return to the
	/// ground.
	/// </summary>
	void GetOnGround() {
		actorMapLogic.cameraLogic.followHero();
		logicCamStatic.enabled = true;
		friendReturnGround.ActivateReturnOnGround();
	}

	void GetOnGround2() {
		friendReturnGround2.ActivateReturnOnGround();
	}

	/// <summary>
	/// Navigation stays off after any placement until something such as ParadiseFinishAppear
	/// enables it again.
	/// </summary>
	override public void placeHeroAndCamOnNode(MetaMapNode metaNode) {
		base.placeHeroAndCamOnNode(metaNode);
		logicNavigateInMap.enabled = false;
	}
	
	/// <summary>
	/// In a debug quick start the flags are tried in the order crash, boss, plant, slide, and the
	/// early return skips the final navigation disable. Otherwise the opening animation check runs
	/// and navigation is disabled.
	/// </summary>
	override public void onEndTransition() {
		base.onEndTransition();
		if (DEBUG_canQuickStart()) {
			paradiseAppear.DEBUG_QuickEnd();

			if (DEBUG_QUICKCRASH_BRIDGE || DEBUG_QUICKCRASH_BRIDGE_QUIT || DEBUG_QUICKCRASH_BREAK_TREE) {
				bridge.Show();
				onCrashBridge();
				onCrashPlayer();
			}else if (DEBUG_QUICKBOSS) {
				placeHeroAndCamOnNode(activateBoss.getMyNode());
				bridge.Show();
			}else if (DEBUG_QUICKPLANT) {
				placeHeroAndCamOnNode(openPlant.getMyNode());
			}else if (DEBUG_QUICKSLIDE) {
				actorMapLogic.cameraLogic.quickZoom(0.8f);
				placeHeroAndCamOnNode(friendSlide.getMyNode());
			}

			return;
		}else {
			paradiseAppear.CheckInitialAnimation();
		}

		logicNavigateInMap.enabled = false;
	}

	/// <summary>
	/// Always false outside debug builds, whatever the flags say.
	/// </summary>
	private bool DEBUG_canQuickStart() {
		if (VersionInfo.isDebug == false) return false;
		if (DEBUG_QUICKSLIDE) return true;
		if (DEBUG_QUICKPLANT) return true;
		if (DEBUG_QUICKBOSS) return true;
		if (DEBUG_QUICKCRASH_BRIDGE) return true;
		if (DEBUG_QUICKCRASH_BRIDGE_QUIT) return true;
		if (DEBUG_QUICKCRASH_BREAK_TREE) return true;
		return false;
	}
}
