/// <summary>
/// Node-entry logic for a helicopter: reaching the node makes its animation selector dance and
/// leaving stops it, while onAction only runs the base action and returns early when map control is
/// moving or disabled.
/// </summary>
public class LogicEnterHelico : LogicEnterNode {
    Helico helico;
    public LogicEnterHelico(MetaMapNode pNode, Helico pHelico) : base(pNode) {
        helico = pHelico;
    }

    protected override void onAction() {
        base.onAction();
        if (helico.actorGameLogic.controlFromMap.isMoving()) {
            return;
        }
        if (!helico.actorGameLogic.controlFromMap.enabled) {
            return;
        }
    }

    protected override void onReached() {
        base.onReached();
        helico.helicoAnimSelector.shouldDance = true;
    }

    protected override void onExit() {
        base.onExit();
        helico.helicoAnimSelector.shouldDance = false;
    }
}
