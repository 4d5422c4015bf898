/// <summary>
/// Plays an animation once each time its node is reached. Reaching switches a LogicOnOffNextFrame
/// on. An end-of-animation callback, kept after it fires, switches it off and rewinds to frame 1,
/// so the next arrival replays it.
/// </summary>
public class LogicAnimPlayLoopOnReachNode : LogicEnterNode {
    LogicOnOffNextFrame logicOnOff;
    ActorMapLogic gameLogic;

    public LogicAnimPlayLoopOnReachNode(ActorMapLogic pGameLogic, MetaMapNode pNode, MovieClip animMc) : base(pNode) {
        logicOnOff = new LogicOnOffNextFrame(animMc);
        logicOnOff.isOn = false;
        logicOnOff.invisibleOnFirstFrame = false;
        gameLogic = pGameLogic;
        gameLogic.addComponent(logicOnOff);

        LogicCallbackOnFrameEnd logicOnEnd = LogicCallbackOnFrameEnd.addEndCallback(gameLogic, new Callback(onEndAnim), animMc);
        logicOnEnd.destroyOnTrigger = false;
    }

    void onEndAnim() {
        logicOnOff.isOn = false;
        logicOnOff.visualToToggle.gotoAndStop(1);
    }

    override protected void onReached() {
        base.onReached();

        logicOnOff.isOn = true;
    }
}
