/// <summary>
/// Registers one map node and, on each refresh, shows frame 2 of its visual when the node's song
/// progress is completed, otherwise frame 1.
/// </summary>
public class LogicCompleteNodeView : LogicCompleteNode
{
public MetaMapNode myNode;
    public LogicCompleteNodeView (MetaMapNode node)
	{
        addNode(node);
        myNode = node;

	}

    public override void refresh()
    {
        base.refresh();
        if (myNode.metaSongProgress.isCompleted())
        {
            myNode.visual.gotoAndStop(2);
        }
        else
        {
            myNode.visual.gotoAndStop(1);
        }
    }

}
