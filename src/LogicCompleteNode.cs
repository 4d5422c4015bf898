/// <summary>
/// Holds a group of map nodes and answers completion queries over their song progress. It gives
/// counts of completed and of completed-but-not-new nodes, the first newly completed node in
/// insertion order, and whether all nodes reach either state. checkNewlyComplete does nothing here;
/// LogicCompleteNodePlayAnim overrides it.
/// </summary>
public class LogicCompleteNode : ActorComponent {

    public LogicCompleteNode() { }

    public VectorFlash<MetaMapNode> nodes = new VectorFlash<MetaMapNode>();

    public void addNode(MetaMapNode m) {
        nodes.push(m);
    }

    /// <summary>
    /// Matches by IndexOf, so a node added twice is still found; the counts below would count it
    /// twice.
    /// </summary>
    public bool contains(MetaMapNode m) {
        int index = nodes.IndexOf(m);
        if (index != -1) return true;
        return false;
    }

    public int getNumCompleted() {
        int count = 0;
        for (int i = 0; i < nodes.length; i++) {
            MetaMapNode m = nodes[i];
            if (m.metaSongProgress.isCompleted()) count++;
        }

        return count;
    }

    public int getNumCompletedButNotNew() {
        int count = 0;
        for (int i = 0; i < nodes.length; i++) {
            MetaMapNode m = nodes[i];
            if (m.metaSongProgress.isCompletedButNotNew()) count++;
        }

        return count;
    }

    /// <summary>
    /// Returns null when no node is newly completed.
    /// </summary>
    public MetaMapNode getNewlyCompleted() {
        for (int i = 0; i < nodes.length; i++) {
            MetaMapNode m = nodes[i];
            if (m.metaSongProgress.isNewlyCompleted()) return m;
        }

        return null;
    }

    virtual public void checkNewlyComplete() {

    }

    /// <summary>
    /// An empty list returns true.
    /// </summary>
    public bool isAllNodesCompletedAndNotNew() {
        for (int i = 0; i < nodes.length; i++) {
            MetaMapNode m = nodes[i];
            if (!m.metaSongProgress.isCompletedButNotNew()) return false;
        }

        return true;
    }

    /// <summary>
    /// Like the check above, an empty list counts as all completed.
    /// </summary>
    public bool isAllNodesCompleted() {
        for (int i = 0; i < nodes.length; i++) {
            MetaMapNode m = nodes[i];
            if (!m.metaSongProgress.isCompleted()) return false;
        }

        return true;
    }



}
