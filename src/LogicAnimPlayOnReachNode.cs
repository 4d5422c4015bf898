/// <summary>
/// Starts stepping an animation when its node is reached by switching a LogicOnOffNextFrame on.
/// Nothing here switches it off or rewinds it.
/// </summary>
public class LogicAnimPlayOnReachNode : LogicEnterNode {
    LogicOnOffNextFrame logicOnOff;
    ActorMapLogic gameLogic;

    public LogicAnimPlayOnReachNode(ActorMapLogic pGameLogic, MetaMapNode pNode, MovieClip animMc) : base(pNode) {
        logicOnOff = new LogicOnOffNextFrame(animMc);
        logicOnOff.isOn = false;
        logicOnOff.invisibleOnFirstFrame = false;
        gameLogic = pGameLogic;
        gameLogic.addComponent(logicOnOff);
    }

    override protected void onReached() {
        base.onReached();

        logicOnOff.isOn = true;
    }
}
