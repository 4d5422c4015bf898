/*
 * Runs the chapter-select map. It builds seven node trails, one per named child clip of the
 * actor's animation, and hooks every node so that moving calls onMoved and confirming calls onOk.
 * Entering the first node of a trail steps back one chapter group, and entering the last node
 * steps forward one. The selected chapter is shared state: onMoved updates it from the hero's goto
 * node, and the group steps update it directly. refresh then pushes it into the group frame and
 * the preview views. start must run first, because it creates logicGoto, logicJumpTo and
 * viewChapterGroup, which every other method uses.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

internal class LogicMapStorySelect : LogicMap
{
    private MetaMapNodeTrail metaMapTutorial;
    private MetaMapNodeTrail metaMapParadise;
    private MetaMapNodeTrail metaMapIsland;
    private MetaMapNodeTrail metaMapVolcano;
    private MetaMapNodeTrail metaMapIndustry;
    private MetaMapNodeTrail metaMapTower;
    private MetaMapNodeTrail metaMapEnding;
    /// <summary>
    /// Holds every trail in creation order, so updateNodePos touches exactly the trails that
    /// buildGraph made.
    /// </summary>
    private VectorFlash<MetaMapNodeTrail> list = new VectorFlash<MetaMapNodeTrail>();
    /// <summary>
    /// The selected chapter. refresh maps its group to the animation frame and to the highlighted
    /// preview, and getNodeFromChapter maps its id to a map node.
    /// </summary>
    public ModelChapter modelChapter = ModelChapterEnum.CHAPTER_TUTO_0;
    public Callback callbackOnMoved;
    public Callback callbackOnOk;
    private LogicGotoFrame logicGoto;
    private LogicStorySelectJumpTo logicJumpTo;
    private ViewChapterPreviewGroup viewChapterGroup;

    public LogicMapStorySelect()
    {

    }

    public override void start()
    {
        base.start();
        // Camera follow is switched off and the camera is fixed at 640,360; update writes the same
        // position again every tick, so nothing else can move it.
        actorMapLogic.cameraLogic.enabled = false;
        actorMapLogic.cameraLogic.follow.enabled = false;
        CameraFlash.mainCamera.px = 640;
        CameraFlash.mainCamera.py = 360;

        actor.renderComponent.animView.gotoAndStop(1);
        logicGoto = new LogicGotoFrame(1, actor.renderComponent.animView.anim);
        logicGoto.autoSetVisible = false;
        actor.addComponent(logicGoto);
        // Runs after the animation is stopped on frame 1 and before refresh, which needs the nodes
        // and logicGoto to exist.
        buildGraph();
        actorMapLogic.heroCursor.heroRenderer.Show(true);
        logicJumpTo = new LogicStorySelectJumpTo(this);
        viewChapterGroup = new ViewChapterPreviewGroup(actor, actor.renderComponent.animView.anim);

        // Must come last, because it uses logicGoto and viewChapterGroup, which are created above.
        refresh();
    }

    private void buildGraph()
    {
        // Each call points visualParent at one clip and builds a trail from nodes named with that
        // clip's name plus "_". For example, the mapTuto clip gives the prefix "mapTuto_". The
        // order of these calls sets the order in list.
        metaMapTutorial  = createMapUnderParent(mapTuto);
        metaMapParadise  = createMapUnderParent(mapParadise);
        metaMapIsland    = createMapUnderParent(mapIsland);
        metaMapVolcano   = createMapUnderParent(mapVolcano);
        metaMapIndustry  = createMapUnderParent(mapIndustry);
        metaMapTower     = createMapUnderParent(mapTower);
        metaMapEnding    = createMapUnderParent(mapEnding);
        // Leaves visualParent on the root animation instead of the last trail clip.
        visualParent = actor.renderComponent.animView.anim;
        // The hero starts on the first node of the tutorial trail.
        metaMapGraph.startingNode = metaMapTutorial.getFirst();
    }

    internal void prevChapterGroup()
    {
        // A group change is refused while the group frame has not been reached or a jump is still
        // running, so fast input cannot stack jumps.
        if (!logicGoto.isOnFrame()) return;
        if (modelChapter.modelGroup.isFirst()) return;
        if (logicJumpTo.isJumping()) return;
        // Stepping back lands on the last chapter of the previous group, next to the node the hero
        // left; nextChapterGroup lands on the first chapter instead.
        modelChapter = modelChapter.modelGroup.getPrev().getLastChapterOfGroup();
        // The jump itself starts after a delay, but refresh below switches the frame and preview
        // at once.
        logicJumpTo.jump(getNodeFromChapter());
        refresh();
    }

    internal void nextChapterGroup()
    {
        if (!logicGoto.isOnFrame()) return;
        if (modelChapter.modelGroup.isLast()) return;
        if (logicJumpTo.isJumping()) return;
        modelChapter = modelChapter.modelGroup.getNext().getFirstChapterOfGroup();
        logicJumpTo.jump(getNodeFromChapter());
        refresh();
    }

    /// <summary>
    /// If either guard fails, c is never stored, so the caller's callback does not run.
    /// </summary>
    internal void jumpToCenter(Callback c)
    {
        if (!logicGoto.isOnFrame()) return;
        if (logicJumpTo.isJumping()) return;
        logicJumpTo.callbackOnEndJump = c;
        logicJumpTo.jumpToCenter();
    }

    internal void hide()
    {
        // Nothing here turns navigation or visibility back on.
        logicNavigateInMap.enabled = false;
        actor.renderComponent.animView.anim.visible = false;
        actorMapLogic.heroCursor.heroRenderer.Show(false);
    }

    public void animSelect()
    {
        // Only the preview of the current chapter's group plays its select animation; a null
        // result just skips that step, and the shake and ripple still happen.
        ViewChapterPreview a = viewChapterGroup.getFromModelGroup(modelChapter.modelGroup);
        if (a != null) a.animSelect();
        EffectShake.addToActor(CameraFlash.mainCamera, 15, 15); 
        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.fore2FxVisual, ModelFlashAnimationEnum.FX_RIPPLE_ANIM, actorMapLogic.heroCursor.px, actorMapLogic.heroCursor.py);
    }

    public override void refresh()
    {
        base.refresh();
        // The frame comes from the chapter's group, so chapters in the same group share one frame.
        logicGoto.frame = modelChapter.modelGroup.getFrame();
        viewChapterGroup.setModelChapterTo(modelChapter);
    }

    private MetaMapNodeTrail createMapUnderParent(MovieClip parent)
    {
        // Sets visualParent as a side effect before the trail is created from it, so buildGraph
        // has to reset it afterwards.
        visualParent = parent;
        var result = createTrailOfNodeWithPrefix(parent.name + "_");
        list.push(result);
        addExitLogic(result);
        return result;
    }

    private void addExitLogic(MetaMapNodeTrail result)
    {
        // Every node gets onMoved in two handler slots and onOk in another. The first and last
        // nodes then get a second entry each for the group steps. A one-node trail would get both
        // of those entries on the same node.
        for (int i = 0; i < result.nodes.length; i++)
        {
            MetaMapNode node = result.nodes[i];
            logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(node, onMoved, onOk, onMoved, null, null, null, null));
        }
        logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(result.getFirst(), null, null, null, prevChapterGroup, null, null, null));
        logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(result.getLast(), null, null, null, null, nextChapterGroup, null, null));
    }

    public MetaMapNode getNodeFromChapter()
    {
        // Works because chapter ids equal node names, the same mapping that
        // updateModelChapterBasedOnHeroPos uses in reverse.
        return metaMapGraph.getMapNodeByName(modelChapter.id);
    }

    private void onOk()
    {
        // Confirming is ignored during a jump, so callbackOnOk never fires for a chapter the hero
        // has not reached.
        if (logicJumpTo.isJumping()) return;
        if (callbackOnOk != null) callbackOnOk.call();
    }

    private void onMoved()
    {
        // Moves are ignored during a jump, so the chapter set by the group step is not overwritten
        // by nodes passed on the way.
        if (logicJumpTo.isJumping()) return;
        if (callbackOnMoved != null) callbackOnMoved.call();
        updateModelChapterBasedOnHeroPos();
        refresh();
    }

    private void updateModelChapterBasedOnHeroPos()
    {
        string id = logicNavigateInMap.gotoNode.name;
        ModelChapter newModelChapter = ModelChapterEnum.getFromId(id);
        // Nodes whose names match no chapter leave the current selection unchanged.
        if (newModelChapter.isNull) return;
        modelChapter = newModelChapter;
    }

  
    public override void update()
    {
        base.update();
        updateNodePos();
        updateHeroFollowNode();
        CameraFlash.mainCamera.px = 640;
        CameraFlash.mainCamera.py = 360;
    }

    private void updateHeroFollowNode()
    {
        // Skipped after hide has disabled navigation, and while the hero is walking. Otherwise the
        // hero is snapped onto the current node every tick, so it stays on the node's position.
        if(!logicNavigateInMap.enabled)
        {
            return;
        }
        if (actorMapLogic.controlFromMap.isMoving())
        {
            return;
        }
        logicNavigateInMap.setPosOfHeroOnNode(logicNavigateInMap.currentNode);
        logicNavigateInMap.UpdateGotoPoint(true);
    }

    private void updateNodePos()
    {
        for (int n = 0; n < list.length; n++)
        {
            updateTrail(list[n]);
        }
    }

    private void updateTrail(MetaMapNodeTrail metaMapNodeTrail)
    {
        for (int i = 0; i < metaMapNodeTrail.nodes.length; i++)
        {
            // Re-applies depth position 2 to every node on every tick.
            metaMapNodeTrail.nodes[i].SetDepthPos(2);
        }
    }

    public MovieClip mapTuto
    {
        // Looked up by name on every access; a child that exists but is not a MovieClip makes the
        // cast throw.
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("mapTuto"); }
    }

    public MovieClip mapParadise
    {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("mapParadise"); }
    }
    public MovieClip mapIsland
    {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("mapIsland"); }
    }
    public MovieClip mapVolcano
    {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("mapVolcano"); }
    }
    public MovieClip mapIndustry
    {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("mapIndustry"); }
    }
    public MovieClip mapTower    
    {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("mapTower"); }
    }    
    public MovieClip mapEnding
    {
        get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("mapEnding"); }
   }
}
