

/// <summary>
/// Fades to a colour when its node is exited toward targetNode, then switches maps. Camera follow
/// and map navigation are disabled and a fade-in runs over half of fadeTime. Its callback starts a
/// flash over the other half, asks the first UI_Map to change to modelMapTarget at nameOfNextNode,
/// and calls onTransition if set. With the default 240, each half is 120.
/// </summary>
public class LogicCamTransitionFadeOutBetweenMap : LogicEnterNode {
    public MetaMapNode targetNode;
    public Callback onTransition;
    public uint color;
    public string nameOfNextNode;
    public ModelMap modelMapTarget;

    public float fadeTime = 240;

    public LogicCamTransitionFadeOutBetweenMap(MetaMapNode pNode, MetaMapNode pTargetNode, 
        ModelMap modelMap, string pNameOfNextNode) : base(pNode) {
        targetNode = pTargetNode;
        nameOfNextNode = pNameOfNextNode;
        modelMapTarget = modelMap;
    }

    override protected void onExit() {
        base.onExit();

        // Leaving toward any other node changes nothing.
        if (!isGoingToTarget()) return;

        getActorMapLogic().cameraLogic.follow.enabled = false;
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = false;

        EffectFlashColorFadeIn.create(color, (int)(fadeTime * 0.5f), new Callback(onFadeOut));
    }

    void onFadeOut() {
        EffectFlashColor ef = EffectFlashColor.create(color, (int)(fadeTime * 0.5f));
        ef.start();

        UI_Map uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;

        uiMap.changeMapFromSpot(modelMapTarget, nameOfNextNode);

        if (onTransition != null) onTransition.call();
    }

    bool isGoingToTarget() {
        if (getActorMapLogic().fxMap.logicMap.logicNavigateInMap.gotoNode != targetNode) return false;
        return true;
    }
}
