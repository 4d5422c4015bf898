/// <summary>
/// Moves the story-select hero in an arcing, spinning jump, either to the screen centre or to a
/// chapter node. jump stores the target and starts the move after a delay of 12, and isJumping is
/// already true during that delay because the target is set. jumpTo adds an arc move and a rotation
/// to the hero. onEndJump removes the rotation, places the hero on the target node if there is one,
/// clears the target, then calls and clears callbackOnEndJump.
/// </summary>
internal class LogicStorySelectJumpTo
{
    private LogicMapStorySelect logicMap;
    private LogicRotate rotate;
    private MetaMapNode targetNode;
    public float jumpHeight = 150;
    public float prctEase = 0.03f;
    public Callback callbackOnEndJump;

    public LogicStorySelectJumpTo(LogicMapStorySelect pLogicMap)
    {
        this.logicMap = pLogicMap;
    }

    internal void jumpToCenter()
    {
        if (isJumping()) return;
        // Centre jumps use half the node-jump ease; prctEase is a shared field that each jump path
        // sets again.
        prctEase = 0.015f;

        jumpTo(640, 360);
    }

    internal void jump(MetaMapNode metaMapNode)
    {
        if (isJumping()) return;
        // Storing the target first makes isJumping true for the whole delay, blocking a second
        // jump.
        targetNode = metaMapNode;

        CallbackWaitEffect.addWaitCallFctToActor(logicMap.actor, jumpToNode, 12);
    }

    private void jumpToNode()
    {
        prctEase = 0.03f;
        // The landing point is the node's visual position shifted by 640 and 570.
        jumpTo(targetNode.visual.x + 640, targetNode.visual.y + 570);

    }

    private void jumpTo(float x, float y)
    {
        Hero heroMap = logicMap.actorMapLogic.heroCursor;
        heroMap.heroRenderer.canUpdateDirection = false;

        LogicArcMove logicSpringMove = new LogicArcMove();
        logicSpringMove.prctEase = prctEase;

        logicSpringMove.callbackOnEnd = new Callback(onEndJump);
        logicSpringMove.startX = heroMap.px;
        logicSpringMove.startY = heroMap.py;
        logicSpringMove.landX = x;
        logicSpringMove.landY = y;
        // The apex is jumpHeight above the higher of the two ends: start 500 and landing 400 give
        // min(350,250) = 250.
        logicSpringMove.maxY = MathFlash.min(logicSpringMove.startY - jumpHeight, logicSpringMove.landY - jumpHeight);

        heroMap.addComponent(logicSpringMove);

        rotate = LogicRotate.addToActor(heroMap);
        // The rotation object is the second flag that isJumping checks, so it stays non-null until
        // onEndJump.
        rotate.rotateSpeed = -25;
    }

    protected virtual void onEndJump()
    {
        rotate.destroyAndRemoveFromActor();
        rotate = null;
        // Centre jumps have no target, so the hero is left where the arc ended.
        if (targetNode != null)
        {
            logicMap.logicNavigateInMap.setPosOfHeroOnNode(targetNode);
        }
        logicMap.actorMapLogic.heroCursor.renderComponent.animView.rotation = 0;
        logicMap.actorMapLogic.heroCursor.heroRenderer.canUpdateDirection = true;

        targetNode = null;
        // The callback is cleared after the call, so it runs at most once per jump.
        if (callbackOnEndJump != null) callbackOnEndJump.call();
        callbackOnEndJump = null;
    }

    public bool isJumping()
    {
        if (targetNode != null) return true;
        if (rotate != null) return true;
        return false;
    }
}
