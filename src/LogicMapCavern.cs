/*
 * Builds and runs one level map: LogicMapCavern turns named node trails into a navigation graph,
 * then joins them with links, jumps, springs, story songs and one-way steps. It then attaches the
 * components that animate pieces of the scene, most of them tied to particular graph links.
 * start() fixes the order: base start, then the disabled collision and music-fade components, then
 * the graph, then the animations that look up its nodes and links, then refresh(). refresh() reads
 * story progress for CAVERN_5 to decide which camera spots and nodes show.
 * LogicMapCavernAmbienceGamePlay passes beat events to beam groups and to the crystal, diamond and
 * spider groups, and each beam group advances one beam per small preview beat in turn;
 * LogicMapCavernCamBreath scales a camera sway by a tweened factor.
 */
using System.Collections.Generic;

public class LogicMapCavern : LogicMap
{

    /// <summary>
    /// Filled by CreateMissingBG with one background effect per matching child clip; destroy walks
    /// and empties it.
    /// </summary>
    private List<GameEffect> allBG;
    /// <summary>
    /// Node trails built in buildGraph. Every getAt(n) used below is a position along one of these
    /// trails, so reordering a trail's nodes shifts every link, jump and component tied to it.
    /// </summary>
    public MetaMapNodeTrail nodeInitialBoss;
    public MetaMapNodeTrail nodeCavernBottom;
    public MetaMapNodeTrail nodeCavernPlatform;
    public MetaMapNodeTrail nodeCavernSaveCube;
    public MetaMapNodeTrail nodeCavernMiddle;
    public MetaMapNodeTrail nodeCavernFirstTriangle;
    public MetaMapNodeTrail nodeCavernFirstTriangleCage;
	public MetaMapNodeTrail nodeCavernTop;
	LogicMapCavernIntroBossNode logicMapCavernIntroBossNode;
    ActorBirdPieces actorBirdPieces;
	ActorFriendSection actorFriendSection;
    public LogicMapCavernFirstTrianglePlatformFall LogicMapCavernFirstTrianglePlatformFall;
    LogicCavernTriangleUnlockWay logicCavernTriangleUnlockWay;
    public LogicMapCavernFirstTriangleCage logicMapCavernFirstTriangleCage;
	public LogicMapCavernFriendHelpYou logicMapCavernFriendHelpYou;
	LogicMapCavernFirstTriangleSave logicMapCavernFirstTriangleSave;
	LogicMapCavernTopCage03 logicMapCavernTopCage03;
	/// <summary>
	/// Only takes effect in debug builds; onEndTransition then places the hero on the last node of
	/// nodeCavernTop.
	/// </summary>
	public static bool DEBUG_FastLastCage = false;
	public LogicMapCavernLight logicMapCavernLight;
	public LogicMapCavernCamBreath logicCamBreath;
    /// <summary>
    /// The one node built by hand rather than from a trail. buildAnimations replaces its visual
    /// with the cage's node clip.
    /// </summary>
    public MetaMapNode friendNodePlatform;
	public LogicMap_Cavern_MusicSelect logicMusic;
	public LogicMapCavernMusicFade logicFadeOut;
    public LogicMapCavernAmbienceGamePlay logicAmbienceGameplay;

    /// <summary>
    /// Shared collision logic for the beams. It is created disabled in start and switched on only
    /// in onEndTransition.
    /// </summary>
    public LogicMapIndustry_CollisionWithEnemies logicCol;
	/// <summary>
	/// logicMusic exists from construction, so isAllAssetsLoaded can be asked before start runs.
	/// </summary>
	public LogicMapCavern() {
		logicMapCavernLight = new LogicMapCavernLight();
		logicMapCavernLight.setForCavern();
		logicMusic = new LogicMap_Cavern_MusicSelect(this);
	}

	/// <summary>
	/// Does nothing when no UI_Map is open.
	/// </summary>
	public void LoadParadiseMap() {
        UI_Map uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (uiMap != null)
        {
            uiMap.SwitchMap(ModelMapEnum.MAP_PARADISE_ENTRY, 0);
        }
    }

	/// <summary>
	/// Fades out all music instances before switching to the elevator map; like LoadParadiseMap, it
	/// does nothing else when no UI_Map exists.
	/// </summary>
	public void LoadCavernElevator() {
		LogicMap_Music.fadeAllInstanceToDestroy();
		UI_Map uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
		if (uiMap != null) {
			uiMap.SwitchMap(ModelMapEnum.MAP_CAVERN_ELEVATOR, 0);
		}
	}

    public override void start()
    {
        base.start();

        // This has to come before buildAnimations. The ambience component built there creates
        // beams, and each beam registers its collision parts through logicCol.addCol.
        logicCol = new LogicMapIndustry_CollisionWithEnemies(this);
        actor.addComponent(logicCol);
        logicCol.enabled = false;


        logicFadeOut = new LogicMapCavernMusicFade(this);
        actor.addComponent(logicFadeOut);
        logicFadeOut.enabled = false;

        // buildGraph must run first, since buildAnimations fetches nodes and links that only exist
        // once the graph is built.
        buildGraph();
        buildAnimations();
        // Clear colour of the screen camera: RGB 10, 14, 15, fully opaque.
        tk2dCamera.Instance.ScreenCamera.backgroundColor = new UnityEngine.Color32((byte)10, (byte)14, (byte)15, (byte)255);
        // Runs after buildAnimations because it may call quickToCompleted on the platform-fall
        // component created there.
        refresh();

    }


    /// <summary>
    /// Each of these properties searches the root animation's children by name on every read;
    /// nothing is cached.
    /// </summary>
    public MovieClip spring01 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("spring01"); } }
    public MovieClip spring02 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("spring02"); } }
    public MovieClip spring03 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("spring03"); } }
    public MovieClip spring04 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("spring04"); } }

    public MovieClip mc_plateformeFall1 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("plateformeFall1"); } }
    public MovieClip mc_plateformeFall2 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("plateformeFall2"); } }
    public MovieClip mc_plateformeFall3 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("plateformeFall3"); } }
    public MovieClip InitialBossNode0 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("InitialBossNode0"); } }



    public MovieClip anim_Bird_Piece { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_Bird_Piece"); } }
    public MovieClip anim_FriendSection { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_FriendSection"); } }
    public MovieClip animTriangleUnlockWay { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("animTriangleUnlockWay"); } }
    public MovieClip anim_FirstTrianglePlatformFall { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_FirstTrianglePlatformFall"); } }
    /// <summary>
    /// Nested lookup: the shard clip is a child of anim_FirstTrianglePlatformFall, not of the root.
    /// </summary>
    public MovieClip bigPinkShardMc { get { return (MovieClip)this.anim_FirstTrianglePlatformFall.getChildByName("bigPinkShardMc"); } }

    public MovieClip FirstTriangleCage { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("FirstTriangleCage"); } }
    public MovieClip FirstTriangleCage_GetFriend { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("FirstTriangleCage_GetFriend"); } }
    public MovieClip friendHelpYouContainer { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("friendHelpYouContainer"); } }
    

    public MovieClip anim_FirstTriangle_Save { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_FirstTriangle_Save"); } }
    public MovieClip anim_topCage_03 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("anim_topCage_03"); } }

    public MovieClip camSpot0 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("camSpot0"); } }
    public MovieClip camSpot3 { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("camSpot3"); } }
    public MovieClip camSpotCage { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("camSpotCage"); } }
    public MovieClip camSpotCageLowerLeft { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("camSpotCageLowerLeft"); } }



    /// <summary>
    /// Components added with addComponent or registered with logicCompleteNodes are released with
    /// destroyAndRemoveFromActor. The cage, friend-help, music and top-cage objects are only
    /// destroyed.
    /// </summary>
    public override void destroy()
    {

        // Walks backward so RemoveAt(i) never shifts an entry not yet visited.
        for (int i = allBG.Count - 1; i >= 0; i--)
        {
            GameEffect bg = allBG[i];
            bg.destroy();
            allBG.RemoveAt(i);
        }

        logicMapCavernIntroBossNode.destroyAndRemoveFromActor();
        actorBirdPieces.destroyAndRemoveFromActor();
		actorFriendSection.destroyAndRemoveFromActor();
        LogicMapCavernFirstTrianglePlatformFall.destroyAndRemoveFromActor();
        logicCavernTriangleUnlockWay.destroyAndRemoveFromActor();

        this.logicMapCavernFirstTriangleCage.destroy();
		this.logicMapCavernFriendHelpYou.destroy();
        logicMapCavernFirstTriangleSave.destroyAndRemoveFromActor();
		logicMusic.destroy();
		logicMapCavernTopCage03.destroy();

        base.destroy();
    }


    /// <summary>
    /// Scans the direct children of the root clip. Each child whose name appears in animId becomes
    /// a GameEffect in the camera's background container, built from the animation model with the
    /// same id. The child clip is then reparented into that effect.
    /// </summary>
    public override void CreateMissingBG()
    {
        allBG = new List<GameEffect>();

        string[] animId = {
                                   "FX_CAVERN_BG_01", "FX_CAVERN_BG_01_02",
                                   "FX_CAVERN_BG_02", "FX_CAVERN_BG_02_02",
                                   "FX_CAVERN_BG_04", "FX_CAVERN_BG_04_02",
                                   "FX_CAVERN_BG_03", "FX_CAVERN_BG_03_01","FX_CAVERN_BG_03_02","FX_CAVERN_BG_03_03","FX_CAVERN_BG_03_04","FX_CAVERN_BG_03_05",
                                   "FX_HALO_BG",
                                };

        MovieClip mainMc = actor.renderComponent.animView.anim;
        for (int i = 0; i < mainMc.numChildren; i++)
        {
            DisplayObject dob = mainMc.getChildAt(i);

            if (dob is MovieClip)
            {
                MovieClip mcChild = (MovieClip)dob;

                // No break in this loop, so a name listed twice in animId would yield two effects
                // for one clip.
                for (int j = 0; j < animId.Length; j++)
                {
                    if (mcChild.name == animId[j])
                    {
                        GameEffect bg = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.getFromId(mcChild.name), 0, 0);
                        bg.renderComponent.animView.addChildOnNewParent(mcChild);
                        // Resets the moved clip's local position so it sits at the effect's
                        // origin, which createFx was given as 0, 0.
                        bg.renderComponent.animView.anim.x = 0;
                        bg.renderComponent.animView.anim.y = 0;
                        allBG.Add(bg);
                    }
                }
            }
        }

    }

    private void buildGraph()
    {
        this.friendNodePlatform = new MetaMapNode("friendNodePlatform", ModelMapEnum.MAP_CAVERN, actorMapLogic);
        // Placed 50 to the left of the get-friend clip and 50 further along y. For example, a clip
        // at (300, 200) gives a node at (250, 250).
        this.friendNodePlatform.x = FirstTriangleCage_GetFriend.x - 50;
        this.friendNodePlatform.y = FirstTriangleCage_GetFriend.y + 50;
        this.metaMapGraph.graph.addNode(friendNodePlatform);
        this.nodeInitialBoss = createTrailOfNodeWithPrefix("InitialBossNode");
        this.nodeCavernBottom = createTrailOfNodeWithPrefix("nodeCavernBottom");
        this.nodeCavernPlatform = createTrailOfNodeWithPrefix("nodeCavernPlatform");
        this.nodeCavernSaveCube = createTrailOfNodeWithPrefix("nodeCavernSaveCube");
        this.nodeCavernMiddle = createTrailOfNodeWithPrefix("nodeCavernMiddle");
        this.nodeCavernFirstTriangle = createTrailOfNodeWithPrefix("nodeCavernFirstTriangle");
        this.nodeCavernFirstTriangleCage = createTrailOfNodeWithPrefix("nodeCavernFirstTriangleCage");
        this.nodeCavernTop = createTrailOfNodeWithPrefix("nodeCavernTop");

        // prevent to go back
        this.metaMapGraph.getLink(this.nodeCavernTop.getAt(1), this.nodeCavernTop.getAt(0)).isEnabled = false;

        // Link
        this.metaMapGraph.createAndAddLink2(nodeInitialBoss.getFirst(), nodeCavernBottom.getFirst());
        // Joins the trails end to start: bottom index 13 to platform start, save-cube index 1 to
        // middle start, middle index 22 to first-triangle start, and first-triangle index 2 to the
        // hand-built friend node.
        this.metaMapGraph.createAndAddLink2(nodeCavernBottom.getAt(13), nodeCavernPlatform.getFirst());
        this.metaMapGraph.createAndAddLink2(nodeCavernSaveCube.getAt(1), nodeCavernMiddle.getFirst());
        this.metaMapGraph.createAndAddLink2(nodeCavernMiddle.getAt(22), nodeCavernFirstTriangle.getFirst());
        this.metaMapGraph.createAndAddLink2(nodeCavernFirstTriangle.getAt(2), friendNodePlatform);
        // The step from the friend node into the cage trail is created as a unidirectional link.
        this.metaMapGraph.CreateUniDirectionalLink(friendNodePlatform, nodeCavernFirstTriangleCage.getFirst(), true);

        metaMapGraph.startingNode = this.nodeInitialBoss.getFirst();

        // Jump animations over existing links. Bottom 8→9, platform 1→2 and platform 6→7 also
        // carry the falling platforms built in buildAnimations.
        addJumps(this.nodeCavernBottom.getAt(3), this.nodeCavernBottom.getAt(4));
        addJumps(this.nodeCavernBottom.getAt(6), this.nodeCavernBottom.getAt(7));
        addJumps(this.nodeCavernBottom.getAt(7), this.nodeCavernBottom.getAt(8));
        addJumps(this.nodeCavernBottom.getAt(8), this.nodeCavernBottom.getAt(9));
        addJumps(this.nodeCavernBottom.getAt(9), this.nodeCavernBottom.getAt(10));
        addJumps(this.nodeCavernBottom.getAt(13), this.nodeCavernPlatform.getFirst());
        addJumps(this.nodeCavernPlatform.getFirst(), this.nodeCavernPlatform.getAt(1));

        addJumps(this.nodeCavernPlatform.getAt(1), this.nodeCavernPlatform.getAt(2));
        addJumps(this.nodeCavernPlatform.getAt(2), this.nodeCavernPlatform.getAt(3));
        addJumps(this.nodeCavernPlatform.getAt(5), this.nodeCavernPlatform.getAt(6));
        addJumps(this.nodeCavernPlatform.getAt(6), this.nodeCavernPlatform.getAt(7));
        addJumps(this.nodeCavernMiddle.getAt(20), this.nodeCavernMiddle.getAt(21));
        addJumps(friendNodePlatform, nodeCavernFirstTriangleCage.getFirst());
        // One-way jump onto the friend node. Landing calls onLandOnFriendHead, which opens the
        // cage sequence and drops the platform.
        LogicJumpFromNodes logicJumpFromNodes = addJumpsOneWay(this.nodeCavernFirstTriangle.getAt(2), friendNodePlatform);
        logicJumpFromNodes.callbackOnLand = new Callback(onLandOnFriendHead);

        // Springs inside the middle trail at index pairs 4→5, 8→9 and 12→13.
        addSpring(this.nodeCavernMiddle.getAt(4), this.nodeCavernMiddle.getAt(5));
        addSpring(this.nodeCavernMiddle.getAt(8), this.nodeCavernMiddle.getAt(9));
        addSpring(this.nodeCavernMiddle.getAt(12), this.nodeCavernMiddle.getAt(13));

        // The spring to the first triangle uses the same link later given to
        // LogicMapCavernFirstTrianglePlatformFall and LogicCavernTriangleUnlockWay. When it ends,
        // camSpot3 is hidden.
        LogicSpringFromNodes logicSpringFromNodes = addSpring(this.nodeCavernMiddle.getAt(22), this.nodeCavernFirstTriangle.getFirst());
        logicSpringFromNodes.callbackOnEndSpring = new Callback(onSpringCage1);

        // Story
        injectSongInNode(this.nodeCavernBottom.getAt(14), ModelStoryCheckpointEnum.CAVERN_1, false);
        // Story checkpoints CAVERN_1 to CAVERN_5 go on specific trail nodes. CAVERN_5 sits on the
        // last cage node, and refresh reads its completion.
        injectSongInNode(this.nodeCavernPlatform.getAt(8), ModelStoryCheckpointEnum.CAVERN_2, false);
        injectSongInNode(this.nodeCavernSaveCube.getAt(2), ModelStoryCheckpointEnum.CAVERN_3, false);
        injectSongInNode(this.nodeCavernMiddle.getAt(25), ModelStoryCheckpointEnum.CAVERN_4, false);
        injectSongInNode(this.nodeCavernFirstTriangleCage.getLast(), ModelStoryCheckpointEnum.CAVERN_5, false);

        // Top-trail links 4→5, 6→7, 8→9, 11→12 and 13→14 become jumps that drop the link
        // afterwards. Together with the disabled 1→0 link, they keep the hero from walking back
        // down the top trail.
        addJumpsRemoveLinkAfter(this.metaMapGraph.getLink(this.nodeCavernTop.getAt(4), this.nodeCavernTop.getAt(5)));
        addJumpsRemoveLinkAfter(this.metaMapGraph.getLink(this.nodeCavernTop.getAt(6), this.nodeCavernTop.getAt(7)));
        addJumpsRemoveLinkAfter(this.metaMapGraph.getLink(this.nodeCavernTop.getAt(8), this.nodeCavernTop.getAt(9)));
        addJumpsRemoveLinkAfter(this.metaMapGraph.getLink(this.nodeCavernTop.getAt(11), this.nodeCavernTop.getAt(12)));
        addJumpsRemoveLinkAfter(this.metaMapGraph.getLink(this.nodeCavernTop.getAt(13), this.nodeCavernTop.getAt(14)));

    }

    /// <summary>
    /// Runs when the one-way jump lands on the friend node. The cage reacts first, then the
    /// platform under the first triangle falls.
    /// </summary>
    private void onLandOnFriendHead() {

        this.logicMapCavernFirstTriangleCage.getJumpOn();
        LogicMapCavernFirstTrianglePlatformFall.ActivatePlatformFall();
    }

    /// <summary>
    /// Spring callback; refresh also hides this spot once CAVERN_5 is completed.
    /// </summary>
    private void onSpringCage1() {
        camSpot3.visible = false;
    }

    private void buildAnimations()
    {
        // Bound to the link from the initial boss node to the bottom trail. Its
        // CheckInitialAnimation is called only at the end of this method, after every other part
        // exists.
        logicMapCavernIntroBossNode = new LogicMapCavernIntroBossNode(InitialBossNode0, this, metaMapGraph.getLink(nodeInitialBoss.getFirst(), nodeCavernBottom.getFirst()));
        actor.addComponent(logicMapCavernIntroBossNode);
        // Its constructor builds every beam, and each beam calls logicCol.addCol, which is why
        // start creates logicCol before calling this method.
        logicAmbienceGameplay = new LogicMapCavernAmbienceGamePlay(this);
        actor.addComponent(logicAmbienceGameplay);
        actorBirdPieces = new ActorBirdPieces(anim_Bird_Piece, this, metaMapGraph.getLink(nodeCavernPlatform.getFirst(), nodeCavernPlatform.getAt(1)));
        logicCompleteNodes.addCompleteNodeLogic(actorBirdPieces);
        // Each falling platform gets its clip, a story checkpoint and the link it sits on.
        // Platforms 2 and 3 share CAVERN_2.
        LogicPlatformFall plateformeFall1 = new LogicPlatformFall(this, mc_plateformeFall1, ModelStoryCheckpointEnum.CAVERN_1, this.metaMapGraph.getLink(nodeCavernBottom.getAt(8), nodeCavernBottom.getAt(9)));
        logicEnterNodes.addLogicEnternode(plateformeFall1);
        LogicPlatformFall plateformeFall2 = new LogicPlatformFall(this, mc_plateformeFall2, ModelStoryCheckpointEnum.CAVERN_2, this.metaMapGraph.getLink(nodeCavernPlatform.getAt(1), nodeCavernPlatform.getAt(2)));
        logicEnterNodes.addLogicEnternode(plateformeFall2);
        LogicPlatformFall plateformeFall3 = new LogicPlatformFall(this, mc_plateformeFall3, ModelStoryCheckpointEnum.CAVERN_2, this.metaMapGraph.getLink(nodeCavernPlatform.getAt(6), nodeCavernPlatform.getAt(7)));
        logicEnterNodes.addLogicEnternode(plateformeFall3);

        // Bound to the link from save-cube index 1 into the middle trail, plus the save-cube start
        // node.
        actorFriendSection = new ActorFriendSection(this.anim_FriendSection, this, metaMapGraph.getLink(nodeCavernSaveCube.getAt(1), nodeCavernMiddle.getFirst()), this.nodeCavernSaveCube.getFirst());
        logicCompleteNodes.addCompleteNodeLogic(actorFriendSection);

        // Hide some
        nodeCavernPlatform.getAt(7).visual.visible = false;
        nodeCavernPlatform.getAt(8).visual.visible = false;
        nodeCavernMiddle.getAt(0).visual.visible = false;
        nodeCavernMiddle.getAt(1).visual.visible = false;
        nodeCavernMiddle.getAt(21).visual.visible = false;
        nodeCavernSaveCube.getAt(0).visual.visible = false;
        nodeCavernSaveCube.getAt(2).visual.visible = false;
        nodeCavernFirstTriangle.getAt(0).visual.visible = false;
        nodeCavernFirstTriangle.getAt(1).visual.visible = false;
        nodeCavernFirstTriangle.getAt(2).visual.visible = false;
        // Hides top-trail nodes 4 through 17, fourteen nodes, covering the jump-only stretch and
        // the node passed to the top cage.
        for (int i = 4; i < 18; i++)
        {
            nodeCavernTop.getAt(i).visual.visible = false;
        }


        // Gets the spring link plus its two end nodes (middle 22 and first-triangle 2). The public
        // field has the same name as its type.
        this.LogicMapCavernFirstTrianglePlatformFall = new LogicMapCavernFirstTrianglePlatformFall(anim_FirstTrianglePlatformFall, this, metaMapGraph.getLink(nodeCavernMiddle.getAt(22), nodeCavernFirstTriangle.getFirst()), nodeCavernMiddle.getAt(22), nodeCavernFirstTriangle.getAt(2));
        actor.addComponent(this.LogicMapCavernFirstTrianglePlatformFall);

        logicCamBreath = new LogicMapCavernCamBreath();
        actor.addComponent(logicCamBreath);
        logicCavernTriangleUnlockWay = new LogicCavernTriangleUnlockWay(animTriangleUnlockWay, this, metaMapGraph.getLink(nodeCavernMiddle.getAt(22), nodeCavernFirstTriangle.getFirst()));
        logicCompleteNodes.addCompleteNodeLogic(logicCavernTriangleUnlockWay);
        // Spans middle index 23 to the top trail's first node. refresh hides both visuals, except
        // that middle 23 shows once CAVERN_5 is completed.
        this.logicMapCavernFriendHelpYou = new LogicMapCavernFriendHelpYou(this.friendHelpYouContainer, this, nodeCavernMiddle.getAt(23), nodeCavernTop.getFirst());
        // Bound to the one-way jump link onto the friend node, the same link whose landing
        // callback calls getJumpOn.
        this.logicMapCavernFirstTriangleCage = new LogicMapCavernFirstTriangleCage(FirstTriangleCage, FirstTriangleCage_GetFriend, this, metaMapGraph.getLink(nodeCavernFirstTriangle.getAt(2), friendNodePlatform));
        this.logicMapCavernFirstTriangleSave = new LogicMapCavernFirstTriangleSave(anim_FirstTriangle_Save, this);
        this.logicCompleteNodes.addCompleteNodeLogic(this.logicMapCavernFirstTriangleSave);
        this.logicMapCavernTopCage03 = new LogicMapCavernTopCage03(this.anim_topCage_03, this, nodeCavernTop.getAt(17));

        // Sets the breath tween's target to 0. The tween also starts at 0, so the camera sway
        // stays flat until startBreath is called.
        logicCamBreath.stopBreath();
        logicMapCavernIntroBossNode.CheckInitialAnimation();
        // Needs the cage built above, since the friend node takes over the cage's node clip as its
        // visual.
        this.friendNodePlatform.setVisualNode(logicMapCavernFirstTriangleCage.nodeMc);
    }

    public override void update()
    {
        base.update();
    }

    /// <summary>
    /// Resets the progress-dependent visuals and then reapplies them. With CAVERN_5 not completed,
    /// camSpotCage and middle node 23 are hidden and camSpotCageLowerLeft shows. Once it is
    /// completed, camSpotCage shows, camSpot3 hides, the first-triangle platform snaps to its
    /// completed state and the lower-left spot hides.
    /// </summary>
    public override void refresh()
    {
        base.refresh();

        MetaSongProgress metaLevel4 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.CAVERN_4);
        MetaSongProgress metaLevel5 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.CAVERN_5);
        // Reset
        camSpotCage.visible = false;
        // Always hidden, whatever the progress.
        nodeCavernTop.getFirst().visual.visible = false;

        if (!metaLevel5.isCompleted())
        {
            this.nodeCavernMiddle.getAt(23).visual.visible = false;
        }
        else
        {
            camSpotCage.visible = true;
            camSpot3.visible = false;
            LogicMapCavernFirstTrianglePlatformFall.quickToCompleted();
        }

        // Exactly one of the two cage camera spots is visible after every refresh.
        this.camSpotCageLowerLeft.visible = !this.camSpotCage.visible;
    }

    public override void onEndTransition()
    {
        base.onEndTransition();

        checkForFastDebug();
        // Beam collisions only start counting once the map's entry transition has finished.
        this.logicCol.enabled = true;
    }

    public override bool isAllAssetsLoaded()
    {
        // Loading status here depends only on the cavern music.
        return logicMusic.isAllMusicLoaded();
    }

    private void checkForFastDebug()
    {
        // Both conditions are needed, so the flag has no effect outside debug builds.
        if (VersionInfo.isDebug && DEBUG_FastLastCage)
        {
            logicNavigateInMap.quickPlaceHeroOnNode(nodeCavernTop.getLast());
        }
    }

}

/// <summary>
/// Created in LogicMapCavern.buildAnimations. Its constructor creates the crystal, diamond and
/// spider groups and discovers the beam groups from the map's root clip.
/// </summary>
public class LogicMapCavernAmbienceGamePlay : ActorComponent
{
    MovieClip visual;

    LogicMapCavern logicMapCavern;
    public LogicMapCavernCrystalGroup logicCrystalGroup;
    internal LogicMapCavernDiamondGroup logicDiamondGroup;
    internal LogicMapCavernSpiderGroup logicSpiderGroup;

    VectorFlash<LogicMapCavernBeamGroup> listBeamGroup = new VectorFlash<LogicMapCavernBeamGroup>();

    public LogicMapCavernAmbienceGamePlay(LogicMapCavern logicMapCavern)
    {
        this.logicMapCavern = logicMapCavern;
        this.visual = logicMapCavern.actor.renderComponent.animView.anim;

        this.logicCrystalGroup = new LogicMapCavernCrystalGroup(logicMapCavern);
        this.logicDiamondGroup = new LogicMapCavernDiamondGroup(logicMapCavern); 
        this.logicSpiderGroup = new LogicMapCavernSpiderGroup(logicMapCavern);

        initAllBeamGroup();
    }

    /// <summary>
    /// Looks up beamGroup0, beamGroup1 and so on, stopping at the first index with no clip. For
    /// example, with beamGroup0, beamGroup1 and beamGroup3, only two groups are built.
    /// </summary>
    void initAllBeamGroup()
    {

        int i = 0;
        MovieClip mc = getBeamGroup(i);
        while (mc != null)
        {
            initBeamGroup(mc);
            i++;
            mc = getBeamGroup(i);
        }
    }

    LogicMapCavernBeamGroup initBeamGroup(MovieClip mc)
    {
        LogicMapCavernBeamGroup logic = new LogicMapCavernBeamGroup(logicMapCavern, mc);
        listBeamGroup.push(logic);
        return logic;
    }

    /// <summary>
    /// Every beam group gets the beat first, then the crystal, diamond and spider groups, in that
    /// order.
    /// </summary>
    internal void onBeat(MetaSpawn lastMetaSpawn)
    {
        for (int i = 0; i < listBeamGroup.length; i++)
        {
            listBeamGroup[i].onBeat(lastMetaSpawn);
        }

        logicCrystalGroup.onBeat(lastMetaSpawn);
        logicDiamondGroup.onBeat(lastMetaSpawn);
        logicSpiderGroup.onBeat(lastMetaSpawn);
    }

    //MOVIECLIP
    public MovieClip getBeamGroup(int i)
    {
        // The as cast yields null for a child that is not a MovieClip, and that null also ends
        // discovery.
        return visual.getChildByName("beamGroup" + i) as MovieClip;
    }


}

/// <summary>
/// One beam. At construction its clip is parked on the last frame and two collision parts, col0 and
/// col1, are registered with the map's shared collision logic.
/// </summary>
class LogicMapCavernBeam
{
    MovieClip visual;
    LogicGotoFrame logicFrame;
    LogicMapCavern logicMap;

    LogicMapIndustry_CollisionPart logicCol0;
    LogicMapIndustry_CollisionPart logicCol1;
    public LogicMapCavernBeam(LogicMapCavern pLogicMap, MovieClip pVisual)
    {
        this.logicMap = pLogicMap;
        this.visual = pVisual;
        this.logicFrame = new LogicGotoFrame(1, visual);
        logicMap.actor.addComponent(logicFrame);
        // Jumps straight to the last frame rather than animating there, so a new beam starts in
        // its resting state.
        logicFrame.setFrameToLast();
        logicFrame.quickGoto();

        logicCol0 = addCol(col0);
        logicCol1 = addCol(col1);

    }

    LogicMapIndustry_CollisionPart addCol(MovieClip mc)
    {
        LogicMapIndustry_CollisionPart col = logicMap.logicCol.addCol(mc);
        // Every beam part gets this same dist value.
        col.dist = 156.25f;
        return col;
    }

    /// <summary>
    /// Toggles between two segments. On the last frame it targets frame 50 and plays from frame 1;
    /// otherwise it targets the last frame and plays from frame 50. Successive beats on one beam
    /// therefore alternate between the two halves.
    /// </summary>
    internal void onBeat(MetaSpawn lastMetaSpawn)
    {
        if (logicFrame.isOnLastFrame())
        {
            logicFrame.frame = 50;
            logicFrame.visualMc.gotoAndPlay(1);
        }
        else
        {
            logicFrame.setFrameToLast();
            logicFrame.visualMc.gotoAndPlay(50);
        }
    }

    //MOVIECLIP
    public MovieClip beamMc { get { return (MovieClip)visual.getChildByName("beamMc"); } }
    /// <summary>
    /// The collision clips are nested inside beamMc, not directly under the beam clip.
    /// </summary>
    public MovieClip col0 { get { return (MovieClip)beamMc.getChildByName("col0"); } }
    public MovieClip col1 { get { return (MovieClip)beamMc.getChildByName("col1"); } }
}

/// <summary>
/// One group of beams, discovered as beamPart0, beamPart1 and so on until the first missing index.
/// Beats are handed out to its beams in turn.
/// </summary>
class LogicMapCavernBeamGroup
{
    LogicMapCavern logicMap;
    MovieClip visual;

    int beatNum;

    VectorFlash<LogicMapCavernBeam> list = new VectorFlash<LogicMapCavernBeam>();

    public LogicMapCavernBeamGroup(LogicMapCavern pLogicMap, MovieClip pVisual)
    {
        this.logicMap = pLogicMap;
        this.visual = pVisual;
        initAllBeam();
    }


    void initAllBeam()
    {

        int i = 0;
        MovieClip mc = getBeamVisual(i);
        while (mc != null)
        {
            initBeam(mc);
            i++;
            mc = getBeamVisual(i);
        }
    }
    LogicMapCavernBeam initBeam(MovieClip mcBeam)
    {
        LogicMapCavernBeam logic = new LogicMapCavernBeam(logicMap, mcBeam);
        list.push(logic);
        return logic;
    }

    public void onBeat(MetaSpawn lastMetaSpawn)
    {
        // Ignores every spawn except PREVIEW_BEAT_SMALL, so beatNum counts only those beats.
        if (!lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_SMALL))
        {
            return;
        }
        // Round robin: with 3 beams, successive small beats reach beams 0, 1, 2, 0, 1 and so on.
        // With no beams, list.length is 0 and the modulo throws, so each group clip needs a
        // beamPart0 child.
        int i = beatNum % list.length;
        LogicMapCavernBeam logic = list[i];
        logic.onBeat(lastMetaSpawn);

        beatNum++;
    }

    //MOVIECLIP
    public MovieClip getBeamVisual(int i)
    {
        return visual.getChildByName("beamPart" + i) as MovieClip;
    }
}


/// <summary>
/// Camera sway. The rotate effect's x and y distances are dist multiplied by a tween value, so
/// changing the tween target fades the sway in or out. Presets change dist and rotation speeds and
/// restart the tween from 0 to 1.
/// </summary>
public class LogicMapCavernCamBreath : ActorComponent
{

    public EffectRotate effectRotate;
    public TweenNumberComponent tween;
    public Point dist = new Point(20, 10);
    public LogicMapCavernCamBreath()
    {
        // Attached to the main camera's actor rather than to this component's actor, so destroy
        // removes it explicitly.
        effectRotate = EffectRotate.addToActorAdvanced(CameraFlash.mainCamera.actorForTransform, 0, 0, .5f, .2f);
        tween = new TweenNumberComponent();
        tween.gotoValue = 1;
        tween.value = 0;
        // Starts at 0 heading to 1; the tween only runs after start adds it to this component's
        // actor.
        tween.ease = .05f;
    }

    public override void start()
    {
        base.start();
        actor.addComponent(tween);
    }

    /// <summary>
    /// Guarded against repeated calls. The tween is removed only if it was ever attached. Fields
    /// are nulled afterwards, so the preset methods' null checks turn them into no-ops.
    /// </summary>
    public override void destroy()
    {
        if (destroyed)
        {
            return;
        }

        if (tween.actor != null)
        {
            tween.destroyAndRemoveFromActor();
        }

        if (!effectRotate.destroyed)
        {
            effectRotate.destroyAndRemoveFromActor();
        }

        tween = null;
        effectRotate = null;
        base.destroy();
    }

    public override void update()
    {
        base.update();
        // For example, tween value 0.5 with dist (20, 10) gives distances of 10 and 5.
        effectRotate.xDistance = dist.x * tween.value;
        effectRotate.yDistance = dist.y * tween.value;
    }

    internal void stopBreath()
    {
        if (tween == null)
        {
            return;
        }
        tween.gotoValue = 0;
    }

    public void startBreath()
    {
        if (tween == null)
        {
            return;
        }
        tween.gotoValue = 1;
    }

    internal void fastToNormal()
    {
        if (tween == null)
        {
            return;
        }
        // Jumps the factor to 3, so the sway briefly triples (dist 20, 10 gives 60, 30) before the
        // tween moves it back toward gotoValue.
        tween.value = 3f;
    }

    /// <summary>
    /// Preset: amplitude 10 by 10 with rotation speeds 1 and 1.5. crashPlayer uses it as the jolt.
    /// </summary>
    internal void setForIndustryCloseToMe()
    {
        if (tween == null)
        {
            return;
        }
        tween.gotoValue = 1;
        tween.value = 0;
        dist.x = 10;
        dist.y = 10;

        effectRotate.speedRotX = 1;
        effectRotate.speedRotY = 1.5f;
    }

    /// <summary>
    /// Preset: same amplitude as setForIndustryCloseToMe but faster rotation, 3 and 4.5.
    /// setForBoatGamePlay and setForIntenseMoment reuse it.
    /// </summary>
    internal void setForLastBoss2Intro()
    {
        if (tween == null)
        {
            return;
        }

        tween.gotoValue = 1;
        tween.value = 0;
        dist.x = 10;
        dist.y = 10;

        effectRotate.speedRotX = 3;
        effectRotate.speedRotY = 4.5f;
    }
    /// <summary>
    /// Preset: amplitude 5 by 10 with slow rotation, 0.1 and 0.5. setForInsane sets the same values
    /// and setForNormal reuses this one.
    /// </summary>
    internal void startFriendGoodbye()
    {
        if (tween == null)
        {
            return;
        }
        tween.gotoValue = 1;
        tween.value = 0;
        dist.x = 5;
        dist.y = 10;
        effectRotate.speedRotX = 0.1f;
        effectRotate.speedRotY = 0.5f;
    }
    internal void setForInsane()
    {
        if (tween == null)
        {
            return;
        }
        tween.gotoValue = 1;
        tween.value = 0;
        dist.x = 5;
        dist.y = 10;
        effectRotate.speedRotX = 0.1f;
        effectRotate.speedRotY = 0.5f;
    }
    internal void setForBoatGamePlay()
    {
        setForLastBoss2Intro();
    }
    internal void setForIntenseMoment()
    {
        setForLastBoss2Intro();
    }
    internal void setForNormal()
    {
        startFriendGoodbye();
    }

    /// <summary>
    /// Switches to the close-to-me preset, then schedules setForNormal after 800 on this
    /// component's actor. Calls after destroy do nothing.
    /// </summary>
    public void crashPlayer()
    {
        if (destroyed)
        {
            return;
        }
        setForIndustryCloseToMe();
        Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallFctToActor(actor, setForNormal, 800, true);
    }
}


/// <summary>
/// One crystal clip, held on frame 1 at construction, with a frame-driving component on the map's
/// actor.
/// </summary>
class LogicMapCavernCrystal
{
    MovieClip visual;
    LogicGotoFrame logicFrame;
    LogicMapCavern logicMap;
    public LogicMapCavernCrystal(LogicMapCavern pLogicMap, MovieClip mcCrystal)
    {
        this.visual = mcCrystal;
        this.visual.gotoAndStop(1);
        this.logicFrame = new LogicGotoFrame(1, visual);
        this.logicMap = pLogicMap;
        logicMap.actor.addComponent(logicFrame);
    }

    /// <summary>
    /// Sets the frame target to the last frame and puts the clip back on frame 1, so each beat
    /// restarts the run from the first frame.
    /// </summary>
    internal void onBeat(MetaSpawn lastMetaSpawn)
    {
        logicFrame.setFrameToLast();
        logicFrame.visualMc.gotoAndStop(1);
    }

}
