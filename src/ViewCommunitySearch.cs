/// <summary>
/// A search box for rooms. While it has focus, OK starts typing into the field; OK again stores the
/// text as viewCommunityRoom.searchString and asks LogicCommunity for matching rooms, and Escape
/// drops the edit instead. The search and close buttons swap visibility with the typing state.
/// </summary>
public class ViewCommunitySearch : ViewBase
{
    private bool m_InFocus;
    private bool textInitiated;
    private ViewCommunityRoom viewCommunityRoom;
    private CommunityInputText searchInputText;

    public ViewCommunitySearch(Actor pActor, DisplayObject pVisual, ViewCommunityRoom pViewCommunityRoom) : base(pActor, pVisual)
    {
        searchInputText = new CommunityInputText(actor, this.mcSearchTxt, false, "<Keycode>");
        viewCommunityRoom = pViewCommunityRoom;

        SetFocus(false);
    }

    public void Reset()
    {
        SetFocus(false);
        searchInputText.Reset();
    }

    public void SetFocus(bool inFocus)
    {
        m_InFocus = inFocus;

        // Both buttons are selected or deselected along with the field's focus; the visibility set
        // here is then overwritten by RefreshListeningToKeyBoard according to the typing state.
        if (m_InFocus)
        {
            searchInputText.Focus(true);

            btn_Search.select();
            btn_Search.visible = true;
            btn_SearchClose.select();
            btn_SearchClose.visible = false;
        }
        else
        {
            searchInputText.Focus(false);
            btn_Search.deselect();
            btn_Search.visible = true;
            btn_SearchClose.deselect();
            btn_SearchClose.visible = false;
        }

        RefreshListeningToKeyBoard();
    }

    public bool IsInFocus()
    {
        return m_InFocus;
    }

    override public void update()
    {
        base.update();
        if (m_InFocus)
        {
            // The two branches exclude each other, so the OK that starts typing is not also taken
            // as a submit in the same update.
            if (IsListeningToInput())
            {
                if (InputManager.inputOk() )
                {
                    // Text equal to the field's emptyStringReset counts as no search, so an
                    // untouched field requests rooms with an empty string.
                    if (searchInputText.currentText == searchInputText.emptyStringReset)
                        viewCommunityRoom.searchString = string.Empty;
                    else
                        viewCommunityRoom.searchString = searchInputText.currentText;
                    viewCommunityRoom.LogicCommunity.GetCommunityRooms(viewCommunityRoom.searchString);
                    // Listening stops after the request, and the buttons swap back.
                    searchInputText.ListenToInput(false);
                    RefreshListeningToKeyBoard();
                }
                else if (KeyManager.IsKeyPressed(Keyboard.ESCAPE))
                {
                    // Escape calls CancelChanges and stops listening without sending a search.
                    searchInputText.CancelChanges();
                    searchInputText.ListenToInput(false);
                    RefreshListeningToKeyBoard();
                }
            }
            else
            {
                if (InputManager.inputOk())
                {
                    searchInputText.ListenToInput(true);
                    RefreshListeningToKeyBoard();
                }
            }
        }
    }

    public bool IsListeningToInput() { return searchInputText.isListeningToInput(); }

    private void RefreshListeningToKeyBoard()
    {
        // Exactly one of the two buttons is visible: close while typing, search otherwise.
        btn_Search.visible = !IsListeningToInput();
        btn_SearchClose.visible = IsListeningToInput();
    }

    private MovieClip mcSearchTxt
    {
        get { return visual.getChildByName("mcSearchTxt") as MovieClip; }
    }
    private MovieClip mcSearchState
    {
        get { return visual.getChildByName("mcSearchState") as MovieClip; }
    }
    private ButtonSelect btn_Search
    {
        get { return mcSearchState.getChildByName("btn_Search") as ButtonSelect; }
    }
    private ButtonSelect btn_SearchClose
    {
        get { return mcSearchState.getChildByName("btn_SearchClose") as ButtonSelect; }
    }
}
