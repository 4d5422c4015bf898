/*
 * Launches the hero from a spring on one node to a fixed target node, with hooks for callers.
 * Leaving the spring node toward the target locks control, resets the spring clip and plays it to
 * frame 20 while the hero rides the trampoline top. SpringUp then starts an arc to the target's y
 * and plays the clip to its end. onLand gives control back. callbackOnExit, callbackOnStartSpring
 * and callbackOnEndSpring fire at those three points, and autoSound decides whether the jump sound
 * plays here.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Rewired;

public class LogicSpringFromNodes : LogicEnterNode
{
    private MetaMapNode initialNode;
    private MetaMapNode targetNode;
    private LogicGotoFrame logicGotoFrame;
    private LogicMap logicMap;
    private ActorFollowMC actorFollowMC;
    public Callback callbackOnEndSpring;
    public Callback callbackOnExit;
    public Callback callbackOnStartSpring;
    /// <summary>
    /// Set it to false to leave the jump sound to the caller.
    /// </summary>
    public bool autoSound = true;

	public LogicSpringFromNodes(LogicMap i_logicMap, MetaMapNode pNode, MetaMapNode pTargetNode)
        : base(pNode)
    {
        logicMap = i_logicMap;
        initialNode = pNode;
        targetNode = pTargetNode;
        // The target's down link is cleared as soon as this spring is built, before any jump.
        pTargetNode.down = MetaMapNode.NULL_NODE;


        logicGotoFrame = new LogicGotoFrame(1, initialNode.visual.getChildByName("spring") as MovieClip);
        logicMap.actorMapLogic.fxMap.addComponent(logicGotoFrame);
    }

    protected override void onExit()
    {
        base.onExit();
        // Only an exit toward the target starts the spring.
        if (!isGoingToTarget()) return;

        Hero heroMap = getActorMapLogic().heroCursor;
        heroMap.heroRenderer.canUpdateDirection = false;
        getActorMapLogic().controlFromMap.enabled = false;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = false;
        // Restarts the spring clip from frame 1 and plays it to frame 20, where SpringUp takes
        // over.
        logicGotoFrame.frame = 1;
        logicGotoFrame.quickGoto();
        logicGotoFrame.frame = 20;

        logicGotoFrame.callbackOnReach = new Callback(SpringUp);
        actorFollowMC = new ActorFollowMC(logicGotoFrame.visualMc.getChildByName("topTrampoline"));
        getActorMapLogic().heroCursor.addComponent(actorFollowMC);
        // Runs after control is locked and the hero is attached to the trampoline.
        if (callbackOnExit != null)
        {
            callbackOnExit.call();
        }
        if (autoSound) JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_JUMP_UP);
    }



    private void SpringUp()
    {

        getActorMapLogic().heroCursor.removeComponent(actorFollowMC);

        logicGotoFrame.frame = logicGotoFrame.visualMc.totalFrames;

        logicGotoFrame.callbackOnReach = new Callback(SpringDone);
        Hero heroMap = getActorMapLogic().heroCursor;
        LogicSpringMove logicSpringMove;

        logicSpringMove = new LogicSpringMove();
        logicSpringMove.prctEase = 0.03f;

        logicSpringMove.callbackOnEnd = new Callback(onLand);
        logicSpringMove.startY = heroMap.py;
        // The landing height is read once here, so this spring assumes the target does not move.
        logicSpringMove.landY = targetNode.y;
        // The apex is the smaller y of 25 above the start and 75 above the landing; start 400 and
        // landing 380 give min(375,305) = 305.
        logicSpringMove.maxY = MathFlash.min(logicSpringMove.startY - 25, logicSpringMove.landY - 75);

        heroMap.addComponent(logicSpringMove);

        // Fires after the move is on the hero, so the callback sees the jump already running.
        if (callbackOnStartSpring != null)
        {
            callbackOnStartSpring.call();
        }

    }

    private void SpringDone()
    {
        logicGotoFrame.frame = 1;
        logicGotoFrame.quickGoto();
    }

    private void onLand()
    {
        Hero heroMap = getActorMapLogic().heroCursor;
        // Unlike the moving-node spring, the hero is not snapped onto the target here; the landing
        // position comes from the move alone.
        heroMap.heroRenderer.canUpdateDirection = true;
        getActorMapLogic().controlFromMap.enabled = true;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = true;
        if (callbackOnEndSpring != null)
        {
            callbackOnEndSpring.call();
        }
    }

    private bool isGoingToTarget()
    {
        if (getActorMapLogic().fxMap.logicMap.logicNavigateInMap.gotoNode != targetNode) return false;
        return true;
    }
}
