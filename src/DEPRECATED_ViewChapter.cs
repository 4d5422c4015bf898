/// <summary>
/// A list entry view over the child button btnSong, whose nameMc and artistMc clips each hold a txt
/// field. It carries its chapter model and a selected flag that ToggleSelected flips. refresh
/// clears both labels.
/// </summary>
public class DEPRECATED_ViewChapter : ViewBase
{
	public bool isSongSelected;
	public ModelChapter modelChapter = ModelChapterEnum.NULL;
	public ButtonSelectGroup buttonSelectGroup = new ButtonSelectGroup();

	public DEPRECATED_ViewChapter(Actor pActor, DisplayObjectContainer pVisual) : base(pActor, pVisual) 
	{
		isSongSelected = false;
        RefreshSongSelected();
	}
	
	override public void destroy()
	{
		base.destroy();
	}
    
	public void ToggleSelected()
	{
		isSongSelected = !isSongSelected;
        RefreshSongSelected();
	}
	
	private void RefreshSongSelected()
	{
	}
	
	override public void refresh()
	{
		base.refresh();
		// The chain btnSong, then nameMc or artistMc, then txt is looked up on every access, so a
		// missing child makes this assignment throw.
		nameTxt.text = string.Empty;
		artistTxt.text = string.Empty;
	}

	public ButtonSelect btnSong
	{
		get { return visual.getChildByName("btnSong") as ButtonSelect; }
	}
    public MovieClip nameMc
	{
		get { return btnSong.getChildByName("nameMc") as MovieClip; }
	}
    public MovieClip artistMc
	{
		get { return btnSong.getChildByName("artistMc") as MovieClip; }
	}
    public TextField nameTxt
    {
        get { return nameMc.getChildByName("txt") as TextField; }
    }
    public TextField artistTxt
    {
        get { return artistMc.getChildByName("txt") as TextField; }
    }
}
