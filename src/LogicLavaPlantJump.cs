/// <summary>
/// Node-enter logic that, when the hero leaves its node bound for the target node, drives the hero
/// along an arc jump to the target. Map control and in-map navigation are switched off for the
/// jump, and onLand switches both back on. At mid-jump the plant clip's frame is checked. In frames
/// 14 to 65 the arc move is removed and a lava crash is started with the starting node. Its
/// callback, EndPlantBurn, re-enables map control.
/// </summary>
public class LogicLavaPlantJump : LogicEnterNode {

    private LogicMapVolcan_Entry logicMap;
    private MetaMapNode initialNode;
    private MetaMapNode targetNode;
    private MovieClip plantMovieClip;
    private LogicArcMove logicArcMove;
    public bool autoSound = true;

    public LogicLavaPlantJump(LogicMapVolcan_Entry i_LogicMap, MetaMapNode pNode, MetaMapNode pTargetNode, MovieClip i_PlantMovieClip) : base(pNode)
    {
        logicMap = i_LogicMap;
        initialNode = pNode;
        targetNode = pTargetNode;
        plantMovieClip = i_PlantMovieClip;
    }

    protected override void onExit()
    {
        base.onExit();

        // Exits toward any other node keep only the base behaviour.
        if (!isGoingToTarget()) return;
        Hero h = getActorMapLogic().heroCursor;
        logicArcMove = new LogicArcMove();
        logicArcMove.prctEase = 0.03f;
        logicArcMove.callbackOnMidJump = new Callback(CheckPlant);
        logicArcMove.callbackOnEnd = new Callback(onLand);
        logicArcMove.startX = h.px;
        logicArcMove.startY = h.py;
        logicArcMove.landX = targetNode.x;
        logicArcMove.landY = targetNode.y;
        // The peak is 75 above the higher end, which has the smaller y. For example, startY 300
        // and landY 200 give maxY 125.
        logicArcMove.maxY = MathFlash.min(logicArcMove.startY - 75, logicArcMove.landY - 75);
        h.addComponent(logicArcMove);
        getActorMapLogic().controlFromMap.enabled = false;
        logicMap.logicNavigateInMap.enabled = false;
        if (autoSound) JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_JUMP_SIDES);
    }

    void CheckPlant()
    {
        // Frames 14 to 65 inclusive count as the plant being on fire.
        if (plantMovieClip.currentFrame >= 14 && plantMovieClip.currentFrame <= 65)
        {
            logicArcMove.destroyAndRemoveFromActor();
            PlantBurn();
        }
    }

    void PlantBurn()
    {
        LogicPlayerCrashFromLava crash = new LogicPlayerCrashFromLava(logicMap, initialNode, EndPlantBurn);
        crash.CrashPlayer();
    }

    void EndPlantBurn()
    {
        getActorMapLogic().controlFromMap.enabled = true;
    }

    void onLand()
    {
        getActorMapLogic().controlFromMap.enabled = true;
        logicMap.logicNavigateInMap.enabled = true;
    }

    bool isGoingToTarget()
    {
        if (getActorMapLogic().fxMap.logicMap.logicNavigateInMap.gotoNode == targetNode) return true;
        return false;
    }
}
