/// <summary>
/// When isGDC2018 holds, checkForGDC2018 hides the clip linking to the other island and disables
/// the map link from island node 13 to node 12. In any other build it does nothing.
/// </summary>
public class LogicMapVolcan_Entry_GDC2018
{
    private LogicMapVolcan_Entry logicMap;

    public LogicMapVolcan_Entry_GDC2018(LogicMapVolcan_Entry logicMapVolcan_Entry)
    {
        logicMap = logicMapVolcan_Entry;
    }
    public void checkForGDC2018()
    {
        if (!isGDC2018())
        {
            return;
        }

        linkToOtherIslandMc.visible = false;
        MetaMapLink metaLink = logicMap.metaMapGraph.getLink(logicMap.nodeIsland.getAt(13), logicMap.nodeIsland.getAt(12));
        // If the graph has no such link, only the clip is hidden.
        if (metaLink == null)
        {
            return;
        }
        metaLink.isEnabled = false;
    }

    private bool isGDC2018()
    {
        return VersionInfo.isVersionType(VersionInfo.VersionType.QA_2018_GDC);
    }

    public DisplayObject linkToOtherIslandMc { get { return logicMap.actor.renderComponent.animView.anim.getChildByName("linkToOtherIslandMc"); } }
}
