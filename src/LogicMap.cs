/// <summary>
/// Builds and runs the node graph of a map screen. start creates the graph, the navigation
/// component and the static camera. Node-building calls, graph placement and camera calls read
/// these, so start must have run first. Subclasses create nodes from named child clips, link them,
/// and register LogicEnterNode handlers (songs, heliports, boats, jumps, springs) in
/// logicEnterNodes. Other methods place the hero and camera on a node. onEndTransition re-fires the
/// reached callback for the last entered song.
/// </summary>
public class LogicMap : ActorComponent
{
    /// <summary>
    /// Assigned in start; refresh and the placement methods use it, so they need start to have run
    /// first.
    /// </summary>
    public LogicCamStatic logicCamStatic;
    public LogicEnterNodes logicEnterNodes = new LogicEnterNodes();
    public MetaMapGraph metaMapGraph;
    public ActorMapLogic actorMapLogic;
    public LogicNavigateInMap logicNavigateInMap;
    public LogicCompleteNodes logicCompleteNodes;
    public LogicMapLevelDetails logicMapLevelDetails;
    /// <summary>
    /// Optional parent for node visuals; when it is null, getLvlNodeVisual searches the actor's own
    /// animation.
    /// </summary>
    public MovieClip visualParent;



    public LogicMap()
	{

        // These helpers are built in the constructor rather than in start, so they exist before
        // the component starts.
        this.logicMapLevelDetails = new LogicMapLevelDetails(this);
        this.logicCompleteNodes = new LogicCompleteNodes(this);
	}

    public override void refresh()
    {
        base.refresh();
        // Each refresh snaps the static camera to its nearest spot.
        logicCamStatic.quickChangeToNearSpot();
    }

    public override void start()
    {
        base.start();
        // Runs before the graph is built; the base version is empty and subclasses may override
        // it.
        CreateMissingBG();
        metaMapGraph = new MetaMapGraph(actorMapLogic, actorMapLogic.fxMap.modelMap);
        logicEnterNodes.actorGameLogic = actorMapLogic;
        logicNavigateInMap = actor.addComponent(new LogicNavigateInMap(actorMapLogic)) as LogicNavigateInMap;
        logicNavigateInMap.metaMapGraph = metaMapGraph;
        actorMapLogic.heroCursor.logicLimitToCamBounds.enabled = false;
        // Navigation starts disabled; placeHeroAndCamOnNode and onEndTransition are the methods
        // here that enable it later.
        logicNavigateInMap.enabled = false;
        logicCamStatic = LogicCamStatic.addToActor(actorMapLogic, actorMapLogic, actor.renderComponent.animView.anim);
        logicCamStatic.easeBetweenChange.x = 0.05f;
        logicCamStatic.easeBetweenChange.y = 0.05f;
    }

    public virtual void CreateMissingBG() 
    {

    }

    public virtual bool CanPause()
    {
        // Pausing is allowed only while hero navigation is enabled.
        return logicNavigateInMap.enabled;
    }

    /// <summary>
    /// Creates nodes prefix0, prefix1 and so on while a matching visual exists, links each node to
    /// the next in order, and wraps them in a trail. With visuals nodeA0 to nodeA2 it makes three
    /// nodes linked A0-A1 and A1-A2.
    /// </summary>
    public MetaMapNodeTrail createTrailOfNodeWithPrefix(string prefixName)
    {
        MetaMapNodeTrail allWalkableNodes = new MetaMapNodeTrail(prefixName);
        VectorFlash<MetaMapNode> allGraphNodes = createAllConnectingNode(prefixName);
        createLinksForAllNodesInOrder(allGraphNodes);
        allWalkableNodes.setArray(allGraphNodes);
        return allWalkableNodes;
    }

    /* ============
     * Nodes
     * ============ */
    public MetaMapNode createAndAddNode(string name)
    {
        // The node is added to the graph before the visual lookup, so a missing visual still
        // leaves a graph node; createIfVisualExist avoids that case.
        MetaMapNode newNode = metaMapGraph.createAndAddNode(name);
        MovieClip node = getLvlNodeVisual(name);

        newNode.setVisualNode(node);
        return newNode;
    }

    public MetaMapNode createIfVisualExist(string name)
    {
         MovieClip node = getLvlNodeVisual(name);
         // With no visual, nothing is added to the graph and the caller gets null.
         if (node == null)
             return null;

         MetaMapNode newNode = metaMapGraph.createAndAddNode(name);
        newNode.setVisualNode(node);
        return newNode;
    }

    public MetaMapNode createAndAddNormalSong_DEPRECATED(string name, ModelStoryCheckpoint modelSong)
    {
        MetaMapNode newNode = createAndAddNode(name);
        MetaSongProgress metaLevelProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(modelSong);
        LogicEnterSong t_LogicEnterNodeLevel = new LogicEnterSong(newNode, metaLevelProgress, this, true);
        logicEnterNodes.addLogicEnternode(t_LogicEnterNodeLevel);
        return newNode;
    }

    public MetaMapNode createAndAddHeliport(string name, Helico helico)
    {
        MetaMapNode newNode = createAndAddNode(name);
        // The node is created and then given a heliport handler, so it behaves as a normal node
        // plus the helicopter spot.
        addHelicoSpot(newNode, helico);
        return newNode;
    }

    public void addHelicoSpot(MetaMapNode node, Helico helico)
    {
        LogicEnterHelico logicEnterHelico = new LogicEnterHelico(node, helico);
        this.logicEnterNodes.addLogicEnternode(logicEnterHelico);
        // The node is also recorded in the graph's heliport list, separately from its enter
        // handler.
        this.metaMapGraph.allHeliports.push(node);
    }

    public MetaMapNode createAndAddBoat(string name, Boat boat)
    {
        MetaMapNode newNode = createAndAddNode(name);
        addBoatSpot(newNode, boat);
        return newNode;
    }

    public void addBoatSpot(MetaMapNode node, Boat boat)
    {
        LogicEnterBoat logicEnterBoat = new LogicEnterBoat(node, boat);
        this.logicEnterNodes.addLogicEnternode(logicEnterBoat);
        // The node is also recorded in the graph's boat-port list, separately from its enter
        // handler.
        this.metaMapGraph.allBoatPorts.push(node);
    }




    public void createChainLink(string node1, string node2, bool isHorizontal)
    {
        // Creates a direct link from node1 to node2, then reroutes it through hidden connecting
        // nodes named node1_0, node1_1 and so on, when their visuals exist.
        MetaMapLink fakeLink = metaMapGraph.createAndAddLink_DEPRECATED(node1, node2);
        checkToCreateConnectingNodes(fakeLink, node1 + "_");
        // The direction setup uses the two named end nodes, not the connecting nodes between them.
        MetaMapLink.setUpLeftRightDown(metaMapGraph.getMapNodeByName(node1), metaMapGraph.getMapNodeByName(node2), isHorizontal, false);
    }

    private void checkToCreateConnectingNodes(MetaMapLink link, string prefixConnectNode)
    {
        VectorFlash<MetaMapNode> connectingNodes = createAllConnectingNode(prefixConnectNode);
        showVisualOfNode(connectingNodes, false);
        // node2 is appended so the chain of links ends at it; it is popped afterwards so only the
        // created connecting nodes remain in the list.
        connectingNodes.push(link.getNode2());
        createLinksForAllNodesInOrder(connectingNodes);
        // The link now starts its route at the first connecting node. With no connecting visuals
        // the list is just [node2], no links are made, and node2 stays the link's end.
        link.node2 = connectingNodes[0];
        connectingNodes.pop();
    }

    public void showVisualOfNode(VectorFlash<MetaMapNode> nodes, bool b)
    {
        MetaMapNode node = null;
        for (int i = 0; i < nodes.length; i++)
        {
            node = nodes[i];
            node.visual.visible = b;
        }
    }



    private void createLinksForAllNodesInOrder(VectorFlash<MetaMapNode> connectingNodes)
    {
        // n nodes give n - 1 links; a single node gives none because the loop runs length - 1
        // times.
        if (connectingNodes.Length <= 0)
            return;
        MetaMapNode t_node1, t_node2;
        for (int i = 0; i < connectingNodes.length - 1; i++)
        {
            t_node1 = connectingNodes[i];
            t_node2 = connectingNodes[i + 1];
            metaMapGraph.createAndAddLink2(t_node1, t_node2);
        }
    }

    private VectorFlash<MetaMapNode> createAllConnectingNode(string prefixConnectNode)
    {
        // Numbering starts at 0 and stops at the first missing index, so with prefix0, prefix1 and
        // prefix3 only the first two are created.
        int i2 = 0;
        string newName = prefixConnectNode + i2;
        VectorFlash<MetaMapNode> allCreatedNodes = new VectorFlash<MetaMapNode>();
        MovieClip movie = getLvlNodeVisual(newName);
        while (movie != null)
        {
            allCreatedNodes.push(createAndAddNode(newName));
            i2++;
            newName = prefixConnectNode + i2;
            movie = getLvlNodeVisual(newName);
        }
        return allCreatedNodes;
    }

    /// <summary>
    /// Attaches a LogicEnterSong to an existing node, stores the song progress on the node, and
    /// registers a LogicCompleteNodeView so the node's frame follows completion.
    /// </summary>
    public LogicEnterSong injectSongInNode(MetaMapNode node, ModelStoryCheckpoint modelSong, bool i_CamFixOpenNode = true, Callback i_SpecialActionCallback = null)
    {
        MetaSongProgress metaLevelProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(modelSong);
        LogicEnterSong t_LogicEnterNodeLevel = new LogicEnterSong(node, metaLevelProgress, this, i_CamFixOpenNode);
        
        if (i_SpecialActionCallback != null)
        {
            t_LogicEnterNodeLevel.SetSpecialEnterLevel(i_SpecialActionCallback);
        }
        
        logicEnterNodes.addLogicEnternode(t_LogicEnterNodeLevel);
        // LogicCompleteNodeView reads node.metaSongProgress when refreshed, so the node must carry
        // it.
        node.metaSongProgress = metaLevelProgress;
        LogicCompleteNodeView t_LogicComplete = new LogicCompleteNodeView(node);
        logicCompleteNodes.addCompleteNodeLogic(t_LogicComplete);
        return t_LogicEnterNodeLevel;
    }

    public MovieClip getLvlNodeVisual(string str)
    {
        // Without a visual parent, names are looked up among the actor's own animation children;
        // the as cast gives null for a missing name or a non-MovieClip child.
        if (visualParent == null)
        {
            return actor.renderComponent.animView.anim.getChildByName(str) as MovieClip;
        }
        else
        {
            return visualParent.getChildByName(str) as MovieClip;
        }

    }

    /* ============
     * Controls
     * ============ */
    public void setHeroCanControl(bool b)
    {
        logicNavigateInMap.enabled = b;
    }

    /* ============
     * Reset
     * ============ */

    virtual public void placeHeroAndCamOnNode(MetaMapNode metaNode)
    {
        // A null node leaves the hero, camera and navigation untouched.
        if (metaNode == null)
            return;
        // Stored as the starting node so placeHeroOnStartingPoint later reuses the same node.
        metaMapGraph.startingNode = metaNode;
        logicNavigateInMap.setPosOfHeroOnNode(metaMapGraph.startingNode);
        logicNavigateInMap.enabled = true;
        // The follow offsets are cleared and the camera is snapped to the hero. The main camera is
        // then updated and refreshed before the static camera picks its nearest spot.
        actorMapLogic.cameraLogic.follow.offsetX = 0;
        actorMapLogic.cameraLogic.follow.offsetY = 0;
        actorMapLogic.cameraLogic.gotoHeroQuick();
        CameraFlash.mainCamera.update();
        CameraFlash.mainCamera.refresh();
        logicCamStatic.quickChangeToNearSpot();

    }

    virtual public void placeHeroAndCamOnNodeBasedOnProgress(MetaSongProgress metaLevelProgress)
    {
        if (metaLevelProgress != null)
        {
            // If progress is null, or the song has no node on this map, the existing startingNode
            // is kept.
            MetaMapNode node = metaMapGraph.getNodeOfSong(metaLevelProgress.modelSong);
            if (node != null)
            {
                metaMapGraph.startingNode = node;
            }
        }
        placeHeroOnStartingPoint();
        logicCamStatic.quickChangeToNearSpot();
    }

	virtual public void placeHeroOnStartingPoint()
    {
        placeHeroAndCamOnNode(metaMapGraph.startingNode);
	}

    public void gotoToNodeFromAnotherMap(MetaMapNode metaNode)
    {
        // The arrival speed is set before navigation selects the node; a
        // LogicEnterNodeSetSpeedOfHeroToNormal handler is then registered on that node.
        actorMapLogic.controlFromMap.setSpeedToComingFromAnotherMap();
        logicNavigateInMap.selectNode(metaNode);
        logicEnterNodes.addLogicEnternode(new LogicEnterNodeSetSpeedOfHeroToNormal(metaNode));
    }

    virtual public void onEndTransition()
    {

        if(destroyed)
        {
            // Great way to detect if I open multiple time the same map, bug with new MenuMap instance
            return;
        }
        logicNavigateInMap.enabled = true;
        // New completions are checked and the last result reset before the reopen step below.
        logicCompleteNodes.checkForNew();
        MetaGameProgress.instance.metaStoryProgress.resetLastResult();
        
        MetaSongProgress t_LastMetaSongProgressToOpen = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(MetaGameProgress.instance.metaStoryProgress.lastEnteredSong);
        // The reached callback is re-fired when the last entered song is not completed, or when it
        // is TOWER_BOSS_2 whatever its completion. Every LogicEnterSong on this map for that song
        // is triggered.
        if (t_LastMetaSongProgressToOpen.modelSong.isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_2) || !t_LastMetaSongProgressToOpen.isCompleted())
        {
            for (int i = 0; i < this.logicEnterNodes.enterNodes.length; i++)
            {
                if (this.logicEnterNodes.enterNodes[i] is LogicEnterSong)
                {
                    LogicEnterSong t_LogicEnterNodeSong = this.logicEnterNodes.enterNodes[i] as LogicEnterSong;
                    if (t_LogicEnterNodeSong.metaLevelProgress.modelSong.isEquals(t_LastMetaSongProgressToOpen.modelSong))
                    {
                        t_LogicEnterNodeSong.callbackOnReached.call();
                    }
                }
            }
        }
    }

    public void addJumps(MetaMapNode node1, MetaMapNode node2)
    {
        // Registers one one-way jump from each end, so the hero can jump in both directions.
        addJumpsOneWay(node1, node2);
        addJumpsOneWay(node2, node1);
	}

    public LogicJumpFromNodes addJumpsOneWay(MetaMapNode node1, MetaMapNode node2)
    {
        LogicJumpFromNodes logicRing = new LogicJumpFromNodes(node1, node2);
        this.logicEnterNodes.addLogicEnternode(logicRing);
        return logicRing;
    }

    public void AddJumpsToMovingNode(MetaMapNode node1, MetaMapNode node2)
    {
        LogicJumpFromMovingNodes logicRing = new LogicJumpFromMovingNodes(node1, node2);
        // Two separate handlers, one per direction, each following the position of its own target.
        LogicJumpFromMovingNodes logicRing2 = new LogicJumpFromMovingNodes(node2, node1);

        this.logicEnterNodes.addLogicEnternode(logicRing);
        this.logicEnterNodes.addLogicEnternode(logicRing2);
    }

    public void addJumpsRemoveLinkAfter(MetaMapLink mapLink)
    {
        // The jump runs from the link's first node to its second and disables that link when the
        // jump starts.
        LogicJumpFromNodes logicRing = new LogicJumpFromNodes(mapLink.getNode1(), mapLink.getNode2(), mapLink);
        this.logicEnterNodes.addLogicEnternode(logicRing);
    }

    public LogicSpringFromNodes addSpring(MetaMapNode node1, MetaMapNode node2)
    {
        LogicSpringFromNodes logicSpringFromNodes = new LogicSpringFromNodes(this, node1, node2);
        logicEnterNodes.addLogicEnternode(logicSpringFromNodes);
        return logicSpringFromNodes;
    }

    public LogicSpringFromMovingNodes addSpringToMovingNode(MetaMapNode node1, MetaMapNode node2)
    {
        LogicSpringFromMovingNodes logicSpringFromNodes = new LogicSpringFromMovingNodes(this, node1, node2);
        logicEnterNodes.addLogicEnternode(logicSpringFromNodes);
        return logicSpringFromNodes;
    }


    /// <summary>
    /// The base versions return the map model's animation whatever the song; subclasses may
    /// override them per song.
    /// </summary>
    virtual public ModelFlashAnimation GetEnterNodeAnim(ModelStoryCheckpoint i_ModelSongOfNode)
    {
        return actorMapLogic.fxMap.modelMap.enterNodeAnim;
    }

    virtual public ModelFlashAnimation GetOpenNodeAnim(ModelStoryCheckpoint i_ModelSongOfNode)
    {
        return actorMapLogic.fxMap.modelMap.openNodeAnim;

    }

    virtual public ModelFlashAnimation GetCloseNodeAnim(ModelStoryCheckpoint i_ModelSongOfNode)
    {
        return actorMapLogic.fxMap.modelMap.closeNodeAnim;

    }

    virtual public ModelFlashAnimation GetGameOverNodeAnim(ModelStoryCheckpoint i_ModelSongOfNode)
    {
        // Boss battles get a dedicated game-over animation; other songs use the map model's one.
        if(i_ModelSongOfNode.isBossBattle())
        {
            return Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_GAMEOVER_NODE_BOSS;
        }
        return actorMapLogic.fxMap.modelMap.gameOverNodeAnim;
    }


    /// <summary>
    /// The base map reports its assets as ready at once.
    /// </summary>
    virtual public bool isAllAssetsLoaded()
    {
        return true;
    }

}
