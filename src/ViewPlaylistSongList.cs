/*
 * Builds and drives the song list. It creates one ViewPlaylistSong per song of ALL_MULTI, stacked
 * vertically, and keeps the player's ordered selection in selectedSongs. Clicking a row selects
 * its button and toggles that song in or out of the selection. refreshAllViews then gives every
 * row its position in selectedSongs. metaSongList holds the display order, which another view can
 * sort, after which refreshPosOfViews moves the rows and rebuilds the button group to match.
 */
using System;

public class ViewPlaylistSongList : ViewBase
{
    /// <summary>
    /// Vertical spacing between rows. The row at position n sits at offSetY + n * 38.5, so with
    /// offSetY 10 the third row goes to 87.
    /// </summary>
    public static float DIST_BETWEEN_SONG = 38.5f;

    public VectorFlash<ViewPlaylistSong> views = new VectorFlash<ViewPlaylistSong>();

    public MetaPlayList metaSongList = new MetaPlayList();

    public ButtonSelectGroup btnGroup = new ButtonSelectGroup();

    public VectorFlash<ModelStoryCheckpoint> selectedSongs = new VectorFlash<ModelStoryCheckpoint>();

    private ModelFlashAnimation songViewVisual;

    public bool isRandomized = false;

    private float offSetY;

    private UI_Practice uiPractice;

    public ViewPlaylistSongList(UI_Practice pUiPractice, DisplayObject pVisual, bool pShowSongSelected, ModelFlashAnimation iSongViewVisual, float iOffSetY) : base(pUiPractice, pVisual)
    {
        uiPractice = pUiPractice;
        metaSongList.modelSongList = ModelStoryCheckpointEnum.ALL_MULTI.slice();

        songViewVisual = iSongViewVisual;
        offSetY = iOffSetY;

        addAllSongs(pShowSongSelected);

        btnGroup.selectButtonFromIndex(0);

        initBtnMouse();
    }

    /// <summary>
    /// Registers a click and a hover handler on each row visual; the click callback passes the row
    /// itself to onClick.
    /// </summary>
    private void initBtnMouse()
    {
        for (int i=0;i<views.length;i++)
        {
            screen.registerClickWithCallback(views[i].visual, new Callback<ViewPlaylistSong>(onClick, views[i]));
            screen.registerEvent(views[i].visual, MouseEvent.MOUSE_OVER, onOver);
        }
    }

    private void onOver(FlashEvent obj)
    {
        ButtonSelect btn = obj.target as ButtonSelect;

        if (btn == null)
            return;

        if (btnGroup.selectedButton == btn)
            return;

        int index = btnGroup.getButtonIndex(btn);
    }

    /// <summary>
    /// Input is ignored while the practice UI is not listening. Otherwise the row's button is
    /// selected and its song toggled, the random choice is cleared, and the preview starts.
    /// </summary>
    private void onClick(ViewPlaylistSong view)
    {
        if (!uiPractice.isListeningToInput)
            return;

        btnGroup.selectButton(view.btnSong);

        ToggleCurrentSong();

        uiPractice.UnSelectRandom();
        uiPractice.refresh();

        uiPractice.StartPreview();
    }

    public void addAllSongs(bool pShowSongSelected)
    {
        for (int i=0;i<metaSongList.modelSongList.length;i++)
        {
            ModelStoryCheckpoint m = metaSongList.modelSongList[i];
            createSongView(m, pShowSongSelected);
        }
    }

    public ViewPlaylistSong createSongView(ModelStoryCheckpoint m, bool pShowSongSelected)
    {
        ViewPlaylistSong v = new ViewPlaylistSong(screen, visualMc, pShowSongSelected, songViewVisual);
        v.modelSong = m;
        v.gotoY(offSetY + views.length*DIST_BETWEEN_SONG);
        v.refresh();
        views.push(v);
        btnGroup.addButton(v.btnSong);
        return v;
    }

    /// <summary>
    /// Needs a selected button; adds the list's own y to the y of that row.
    /// </summary>
    public float getYOfSelected()
    {
        return btnGroup.selectedButton.parent.y + visualMc.y;
    }

    public ModelStoryCheckpoint getModelSongSelected()
    {
        for (int i=0;i<views.length;i++)
        {
            ViewPlaylistSong v = views[i];
            if (btnGroup.selectedButton == v.btnSong)
            {
                return v.modelSong;
            }
        }

        return ModelStoryCheckpointEnum.NULL;
    }

    /// <summary>
    /// Clears the button group and re-adds the buttons in metaSongList order, so each button's
    /// index matches its place on screen for next and previous navigation. It then restores the
    /// button that was selected before.
    /// </summary>
    public void refreshPosOfViews()
    {
        ButtonSelect btnSelec = btnGroup.selectedButton;
        btnGroup.clear();
        for (int i = 0; i < metaSongList.modelSongList.length; i++)
        {
            ModelStoryCheckpoint m = metaSongList.modelSongList[i];
            ViewPlaylistSong v = getViewFromModel(m);
            if (v == null)
                continue;

            v.gotoY(offSetY + i * DIST_BETWEEN_SONG);
            btnGroup.addButton(v.btnSong);
            v.refresh();
        }

        btnGroup.selectButton(btnSelec);
    }

    public ViewPlaylistSong getViewFromModel(ModelBase pModelSong)
    {
        for (int i=0;i<views.length;i++)
        {
            ViewPlaylistSong v = views[i];
            if (v.modelSong.isEquals(pModelSong))
                return v;
        }

        return null;
    }

    private ViewPlaylistSong getViewSelected()
    {
        for (int i = 0; i < views.length; i++)
        {
            ViewPlaylistSong v = views[i];
            if (btnGroup.selectedButton == v.btnSong)
                return v;
        }

        return null;
    }

    /// <summary>
    /// A locked song only shakes and plays a quieter hit sound, and the selection stays as it was.
    /// Removing a song animates the rows after it; adding a song appends it to the end of the
    /// selection.
    /// </summary>
    public void ToggleCurrentSong()
    {
        ViewPlaylistSong viewSelect = getViewSelected();

        if (viewSelect == null)
            return;

        if (viewSelect.isLocked())
        {
            EffectShakeUI.addToActor(screen, viewSelect.visual, 10, 10);
            JukeboxSfxComponent jux = JukeBox.playSound(ModelSoundEnum.ID_SFX_HIT_2);
            jux.sfxView.volume = 0.25f;
            return;
        }

        if (selectedSongs.contains(viewSelect.modelSong))
        {
            selectedSongs.remove(viewSelect.modelSong);
            // Runs before refreshAllViews, so rows still hold their old indices. Example: with
            // selection A, B, C, removing B leaves C at index 2, which is above 1, so C animates;
            // afterwards C's index becomes 1.
            shakeAllExcept(viewSelect);
            viewSelect.animRemoved();
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_UI_CURSOR_OK_SMALL);
        }
        else
        {
            selectedSongs.push(viewSelect.modelSong);
            viewSelect.animAdd();
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_UI_CURSOR_OK);
        }

        refreshAllViews();
    }

    private void shakeAllExcept(ViewPlaylistSong viewSelect)
    {
        for (int i=0;i<views.length;i++)
        {
            ViewPlaylistSong v = views[i];
            if (v.indexInList <= viewSelect.indexInList)
                continue;

            v.animIndexChanged();
        }
    }

    private void shakeAllInList()
    {
        for (int i=0;i<views.length;i++)
        {
            if (!views[i].isSongSelected())
                continue;

            views[i].animRandomChanged();
        }
    }

    private void refreshAllViews()
    {
        for (int i=0;i<views.length;i++)
        {
            ViewPlaylistSong v = views[i];
            // IndexOf gives -1 for songs that are not selected, which the row treats as
            // unselected.
            v.indexInList = selectedSongs.IndexOf(v.modelSong);
            v.showIndex = canShowIndex();
            v.refresh();
        }
    }

    public override void refresh()
    {
        base.refresh();

        refreshAllViews();
    }

    /// <summary>
    /// In randomized mode the order numbers are hidden and rows show the selected marker instead.
    /// </summary>
    private bool canShowIndex()
    {
        if (isRandomized)
            return false;

        return true;
    }

    internal void animDanceSelected()
    {
        EffectKickBackUI.addToActor(actor, btnGroup.selectedButton, -10, 0);
    }

    internal void animRandomActivated()
    {
        shakeAllInList();
    }
}
