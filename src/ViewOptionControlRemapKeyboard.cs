/// <summary>
/// Shows one player's five keyboard bindings (up, down, right, left, dash) as rows with two key
/// buttons each, followed by a restore-defaults button. Every button joins the options screen's
/// shared button-select group. The rows are kept in views in creation order, and that order is the
/// vertical order for up/down navigation and the search order for button lookup. update resets the
/// player's keyboard mapping when OK is pressed on the restore button and then redraws. modelPlayer
/// is read by refresh and restoreToDefaults, so the owning map view sets it before refreshing.
/// </summary>
public class ViewOptionControlRemapKeyboard : ViewBase
{
    public MovieClip moveUpBtn
    {
        get { return (MovieClip)visual.getChildByName("moveUpBtn"); }
    }
    public MovieClip moveDownBtn
    {
        get { return (MovieClip)visual.getChildByName("moveDownBtn"); }
    }
    public MovieClip moveRightBtn
    {
        get { return (MovieClip)visual.getChildByName("moveRightBtn"); }
    }
    public MovieClip moveLeftBtn
    {
        get { return (MovieClip)visual.getChildByName("moveLeftBtn"); }
    }
    public MovieClip moveDashBtn
    {
        get { return (MovieClip)visual.getChildByName("moveDashBtn"); }
    }
    public ButtonSelect restoreDefaultsBtn
    {
        get { return (ButtonSelect)visual.getChildByName("restoreDefaultsBtn"); }
    }
    public TextField labelTxt
    {
        get { return (TextField)visual.getChildByName("labelTxt"); }
    }

    public ViewOptionControlKey viewOptionControlKeyUp;
    public ViewOptionControlKey viewOptionControlKeyDown;
    public ViewOptionControlKey viewOptionControlKeyRight;
    public ViewOptionControlKey viewOptionControlKeyLeft;
    public ViewOptionControlKey viewOptionControlKeyDash;
    public ModelPlayer modelPlayer;

    private UI_Options_Controls optionsControl;
    private VectorFlash<ViewOptionControlKey> views = new VectorFlash<ViewOptionControlKey>();

    public ViewOptionControlRemapKeyboard(Actor pActor, DisplayObject pVisual)
                                                : base(pActor, pVisual)
    {
        // The constructor reads buttonSelectGroup from optionsControl straight away, so pActor is
        // expected to be the controls options screen.
        this.optionsControl = pActor as UI_Options_Controls;
        // Creation order, top to bottom, gives each row its index in views: Up 0, Down 1, Right 2,
        // Left 3, Dash 4.
        this.viewOptionControlKeyUp    = createActionView( this.moveUpBtn,    ModelControlActionEnum.UP);
        this.viewOptionControlKeyDown  = createActionView( this.moveDownBtn,  ModelControlActionEnum.DOWN);
        this.viewOptionControlKeyRight = createActionView( this.moveRightBtn, ModelControlActionEnum.RIGHT);
        this.viewOptionControlKeyLeft  = createActionView( this.moveLeftBtn,  ModelControlActionEnum.LEFT);
        this.viewOptionControlKeyDash  = createActionView( this.moveDashBtn,  ModelControlActionEnum.DASH);

        // Registered last, so the restore button comes after the Dash row in the group.
        this.optionsControl.buttonSelectGroup.addButton(this.restoreDefaultsBtn);
    }
    /// <summary>
    /// Creates the key view for one action row, adds its two key buttons to the shared group and
    /// appends the row to views. The row uses this.screen as its actor.
    /// </summary>
    private ViewOptionControlKey createActionView(MovieClip visual,ModelControlAction model)
    {
        ViewOptionControlKey viewOptionControlKeyUp = new ViewOptionControlKey(this.screen, visual);
        viewOptionControlKeyUp.modelControlAction = model;

        this.optionsControl.buttonSelectGroup.addButton(viewOptionControlKeyUp.key1Btn);
        this.optionsControl.buttonSelectGroup.addButton(viewOptionControlKeyUp.key2Btn);
        
        this.views.push(viewOptionControlKeyUp);
        return viewOptionControlKeyUp;
    }

    override public void refresh()
    { 
        base.refresh();
        for(int i=0;i<this.views.length;i++)
        {
            ViewOptionControlKey view = this.views[i];
            view.modelPlayer = this.modelPlayer;
            view.refresh();
        }

        // Replaces "[x]" in the localized keyboard label with the player's number.
        this.labelTxt.text = FlashUtils.myReplace(TextFactory.KEYBOARD_CONTROL_FOR_PLAYER.getText(), "[x]", this.modelPlayer.getPlayerNumber() + "");
    }

    override public void update()
    {
        base.update();
        // OK is acted on only while the restore button is selected. Presses on binding rows are
        // handled by those rows.
        if(this.restoreDefaultsBtn.isSelected
            && InputManager.inputOk())
        {
            ModelSoundEnum.playUIOkSoundSmall();
            restoreToDefaults();
            // The redraw reloads the default bindings into each row.
            refresh();
        }
    }

    /// <summary>
    /// Finds the MetaPlayer that belongs to modelPlayer and resets its keyboard actions to their
    /// defaults.
    /// </summary>
    public void restoreToDefaults()
    {
        MetaPlayer metaPlayer = PlayerManager.instance.getFromModel(this.modelPlayer);
        metaPlayer.metaActions.setKeyBoardToDefauts();
    }

    /// <summary>
    /// Compares the button by reference with both key buttons of each row in order. Returns null if
    /// no row owns the button, as is the case for the restore button.
    /// </summary>
    public ViewOptionControlKey getViewControlOfBtn(ButtonSelect b)
    {
        for(int i = 0 ;i < this.views.length;i++)
        {
            ViewOptionControlKey view = this.views[i];
            if(view.key1Btn == b)
            {
                return view;
            }
            if(view.key2Btn == b)
            {
                return view;
            }
        }
        return null;
    }

    /// <summary>
    /// Stays within the current row. A negative mod moves from key2 to key1 and a positive mod from
    /// key1 to key2. Otherwise, or when the selection is not in a row, the current button is
    /// returned.
    /// </summary>
    public ButtonSelect getLeftRight(int mod)
    {

        ViewOptionControlKey view = getViewControlOfBtn(this.optionsControl.buttonSelectGroup.selectedButton);
        if(view == null)
        {
            return this.optionsControl.buttonSelectGroup.selectedButton;
        }

        if(mod<0  
            && this.optionsControl.buttonSelectGroup.selectedButton == view.key2Btn)
        {
            return view.key1Btn;
        }
        if(mod>0  
            && this.optionsControl.buttonSelectGroup.selectedButton == view.key1Btn)
        {
            return view.key2Btn;
        }

        return this.optionsControl.buttonSelectGroup.selectedButton;

    }

    public ButtonSelect getUpDown(int mod)
    {

        // On the restore button, a negative mod returns key1 of the last row. Any other mod keeps
        // restore selected.
        if(this.restoreDefaultsBtn.isSelected)
        {
            if(mod<0)
            {
                return this.views[this.views.length-1].key1Btn ;
            }
            return this.restoreDefaultsBtn;
        }

        ViewOptionControlKey currentView = getViewControlOfBtn(this.optionsControl.buttonSelectGroup.selectedButton);
        int index = getIndexOfView(currentView);

        // Example: key1 of the Right row (index 2) with mod -1 gives index 1, so key1 of the Down
        // row is returned.
        int modifiedIndex = index+mod;

        // Moving up from the first row keeps the current selection.
        if(modifiedIndex<0)
        {
            return this.optionsControl.buttonSelectGroup.selectedButton;
        }

        // Stepping past the Dash row goes to the restore button.
        if(modifiedIndex>=this.views.Length)
        {
            return this.restoreDefaultsBtn;
        }
        
        ViewOptionControlKey newView = this.views[modifiedIndex];

        if(this.optionsControl.buttonSelectGroup.selectedButton == currentView.key1Btn)
        {
            return newView.key1Btn;
        }
        if(this.optionsControl.buttonSelectGroup.selectedButton == currentView.key2Btn)
        {
            return newView.key2Btn ;
        }

        return optionsControl.buttonSelectGroup.selectedButton;
    }

    public int getIndexOfView(ViewOptionControlKey v)
    {
        return this.views.IndexOf(v);
    }

    public bool isEditing()
    {
        for(int i=0;i<this.views.length;i++)
        {
            ViewOptionControlKey view = this.views[i];
            if(view.isEditing())
            {
                return true;
            }
        }
        return false;
    }
    public bool isFocused()
    {
        for(int i=0;i<this.views.length;i++)
        {
            ViewOptionControlKey view = this.views[i];
            if(view.isFocused())
            {
                return true;
            }
        }
        // A selected restore button also counts as focus, so navigation stays routed here.
        if(this.restoreDefaultsBtn.isSelected)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// Maps the selected row to a fixed scroll position. Values grow more negative further down the
    /// list, and the restore button gives the most negative value. Returns 0 when nothing matches.
    /// </summary>
    public float getYOfScrollBar()
    {

        if(this.restoreDefaultsBtn.isSelected)
        {
            return -340f;
        }

        ViewOptionControlKey currentView = getViewControlOfBtn(this.optionsControl.buttonSelectGroup.selectedButton);

        if(currentView == viewOptionControlKeyUp)
        {
            return -120f;
        }

        if(currentView == viewOptionControlKeyDown)
        {
            return -160f;
        }

        if(currentView == viewOptionControlKeyRight)
        {
            return -200f;
        }

        if(currentView == viewOptionControlKeyLeft)
        {
            return -240f;
        }

        if(currentView == viewOptionControlKeyDash)
        {
            return -300f;
        }

        return 0;
    }
}
