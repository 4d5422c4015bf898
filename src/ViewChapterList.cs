/// <summary>
/// Builds a list of chapter entries from numbered child clips of its visual and tracks the chosen
/// one through a ButtonSelectGroup. Each entry's button is registered for clicks and also added to
/// the group. Lookups of the selected chapter compare the group's selected button with each view's
/// btnSong.
/// </summary>
public class ViewChapterList : ViewBase
{
	public static float DIST_BETWEEN_SONG = 38.5F;
	public VectorFlash<DEPRECATED_ViewChapter> views = new VectorFlash<DEPRECATED_ViewChapter>();
	public ButtonSelectGroup btnGroup = new ButtonSelectGroup();

	public ViewChapterList(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual) 
	{
        addAllSongs();
        // Starts on the fifth button added, index 4.
        btnGroup.selectButtonFromIndex(4);
	}
	
	public void addAllSongs()
	{
        // Scans chapter0, chapter1 and so on, stopping at the first name with no MovieClip child,
        // so a gap in the numbering ends the list.
        string prefix = "chapter";
        int i = 0;
        string key = prefix + i;
        MovieClip chapVisual = getVisualOfChapter(key);
        while (chapVisual != null)
        {
            DEPRECATED_ViewChapter newview = createSongView(ModelChapterEnum.getFromId(key), chapVisual);
            i++;
            key = prefix + i;
            chapVisual = getVisualOfChapter(key);
        }

	}
	
	public DEPRECATED_ViewChapter createSongView(ModelChapter m, MovieClip pVisual)
	{
		DEPRECATED_ViewChapter v = new DEPRECATED_ViewChapter(screen, pVisual);
		v.modelChapter = m;
        v.refresh();
        screen.registerClickWithCallback(v.btnSong, new Callback<DEPRECATED_ViewChapter>(onClick, v));
		
		views.push(v);
		btnGroup.addButton(v.btnSong);
		return v;
	}
	
	private void onClick(DEPRECATED_ViewChapter v)
	{
		v.refresh();
	}

	public float getYOfSelected()
	{
		// Adds the y of the entry clip holding the selected button to this list's visual y.
		return btnGroup.selectedButton.parent.y + visualMc.y;
	}

	public DEPRECATED_ViewChapter getViewSelected()
	{
		for (int i = 0; i < views.Length; i++) 
		{
			if (views[i].btnSong == btnGroup.selectedButton)
			{
				return views[i];
			}
		}
		return null;
	}

    public ModelChapter getChapterSelected()
    {

		DEPRECATED_ViewChapter v = getViewSelected();
		if (v == null)
		{
			// With no selected view, ModelChapterEnum.CHAPTER_TUTO_0 is returned instead.
			return ModelChapterEnum.CHAPTER_TUTO_0;
		}
		return v.modelChapter;
	}
	
	public DEPRECATED_ViewChapter getViewAt(int index)
	{
		return views[index];
	}
	
	public DEPRECATED_ViewChapter getViewFromModel(ModelBase pModelSong)
	{
		for (int i = 0; i < views.length; i++)
		{
			DEPRECATED_ViewChapter v = views[i];
			if (v.modelChapter.isEquals(pModelSong))
			{
				return v;
			}
		}
		
		return null;
	}
	
    public void ToggleCurrentSong()
    {
        for (int i = 0; i < views.length; i++)
		{
			DEPRECATED_ViewChapter v = views[i];
			if (btnGroup.selectedButton == v.btnSong)
			{
                v.ToggleSelected();
			}
		}
    }

    private MovieClip getVisualOfChapter(string str)
    {
        return visual.getChildByName(str) as MovieClip;
    }

	internal void animDanceSelected()
	{
		// Needs a selected view; with none, getViewSelected returns null and this line throws.
		EffectKickBackUI.addToActor(actor, getViewSelected().visual, -10, 0);
	}
	
}
