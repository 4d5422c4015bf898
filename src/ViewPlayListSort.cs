/// <summary>
/// Lets the player choose how the playlist's songs are ordered and applies that order. The sort
/// buttons are looked up by child name in the visual on each access, and the by-selection button is
/// optional. The constructor does not set viewPlayList, so its sortPlayList call returns at once;
/// sorting takes effect after a caller assigns the list. selectNext and selectPrev move the choice,
/// re-sort the list's model order, then ask the list view to move its song views to match.
/// </summary>
public class ViewPlayListSort : ViewBase
{
    public ButtonSelectGroup btnGroup = new ButtonSelectGroup();

    public ViewPlaylistSongList viewPlayList;

    public MetaPlayList metaPlaylistOfSelected;

    public ViewPlayListSort(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
    {
        if (sortBySelected != null)
            btnGroup.addButton(sortBySelected);

        btnGroup.addButton(sortBySongBtn);
        btnGroup.addButton(sortByArtistBtn);
        btnGroup.addButton(sortByDiffBtn);
        btnGroup.addButton(sortByCompletionBtn);

        btnGroup.selectButton(sortBySongBtn);

        sortPlayList();
    }

    public ButtonSelect sortBySelected
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("sortBySelected");
        }
    }

    public ButtonSelect sortBySongBtn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("sortBySongBtn");
        }
    }

    public ButtonSelect sortByArtistBtn
    {
        get
        { 
            return (ButtonSelect)visual.getChildByName("sortByArtistBtn");
        }
    }

    public ButtonSelect sortByDiffBtn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("sortByDiffBtn");
        }
    }

    public ButtonSelect sortByCompletionBtn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("sortByCompletionBtn");
        }
    }

    /// <summary>
    /// Runs the sort that matches the selected button; with no match the order is left as it is.
    /// </summary>
    public void sortPlayList()
    {
        if (viewPlayList == null)
            return;

        if (btnGroup.selectedButton == sortBySelected)
            viewPlayList.metaSongList.sortByIsSelected(metaPlaylistOfSelected);

        if (btnGroup.selectedButton == sortByArtistBtn)
            viewPlayList.metaSongList.sortByArtist();

        if (btnGroup.selectedButton == sortByDiffBtn)
            viewPlayList.metaSongList.sortByDiff();

        if (btnGroup.selectedButton == sortBySongBtn)
            viewPlayList.metaSongList.sortByName();

        if (btnGroup.selectedButton == sortByCompletionBtn)
            viewPlayList.metaSongList.sortByCompletion();
    }

    public void selectNext()
    {
        btnGroup.selectNext();
        sortPlayList();
        viewPlayList.refreshPosOfViews();
    }

    public void selectPrev()
    {
        btnGroup.selectPrev();
        sortPlayList();
        viewPlayList.refreshPosOfViews();
    }
}
