/// <summary>
/// Keeps the map's completion groups. Adding one attaches it to the map actor and refreshes it at
/// once. checkForNew and refresh forward to every group in the order added.
/// </summary>
public class LogicCompleteNodes {
    public LogicCompleteNodes(LogicMap pLogicMap) {
        logicMap = pLogicMap;
    }

    public LogicMap logicMap;
    public VectorFlash<LogicCompleteNode> completeNodes = new VectorFlash<LogicCompleteNode>();

    public void addCompleteNodeLogic(LogicCompleteNode logic) {
        completeNodes.push(logic);
        logicMap.actor.addComponent(logic);
        logic.refresh();
    }

    public void checkForNew() {
        for (int i = 0; i < completeNodes.length; i++) {
            LogicCompleteNode l = completeNodes[i];
            l.checkNewlyComplete();
        }
    }

    public void refresh() {
        for (int i = 0; i < completeNodes.length; i++) {
            LogicCompleteNode l = completeNodes[i];
            l.refresh();
        }
    }
}
