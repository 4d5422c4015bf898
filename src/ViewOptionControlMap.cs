/// <summary>
/// Builds the control-remap panel for the first player and owns two sub-views, a keyboard remap
/// view over keyMapMc and a controller remap view over controllerMapMc. refresh passes the player
/// model to both sub-views and then chooses the panel frame and the controller picture from the
/// player's control type. The options screen sends its navigation queries (getLeftRight, getUpDown,
/// getYOfScrollBar) here. Each query goes to whichever sub-view holds focus, with the keyboard view
/// checked first. When neither sub-view holds focus, the current selection is returned, so focus
/// stays where it is.
/// </summary>
public class ViewOptionControlMap : ViewBase
{
    public MovieClip controlMc
    {
        get { return (MovieClip)visual.getChildByName("controlMc"); }
    }
    public MovieClip keyMapMc
    {
        get { return (MovieClip)visual.getChildByName("keyMapMc"); }
    }
    public MovieClip controllerMapMc
    {
        get { return (MovieClip)visual.getChildByName("controllerMapMc"); }
    }
    public MetaPlayer metaPlayer;
    public ViewOptionControlRemapKeyboard viewOptionControlRemapKeyboard;
    public ViewOptionControlRemapController viewOptionControlRemapController;
    private UI_Options_Controls optionsControl;

    public ViewOptionControlMap(UI_Options_Controls pActor, DisplayObject pVisual)
                                                : base(pActor, pVisual)
    {
        this.optionsControl = pActor;
        // The player is looked up only once, here. Later refreshes keep showing whoever was first
        // player when this view was constructed.
        this.metaPlayer     = PlayerManager.instance.getFirstPlayer();
        this.viewOptionControlRemapKeyboard = new ViewOptionControlRemapKeyboard(pActor, this.keyMapMc);
        this.viewOptionControlRemapController = new ViewOptionControlRemapController(pActor, this.controllerMapMc);
    }

    override public void refresh()
    {
        base.refresh();
        // Each sub-view reads modelPlayer during its own refresh, so the model is assigned before
        // that refresh is called.
        this.viewOptionControlRemapKeyboard.modelPlayer = this.metaPlayer.modelPlayer;
        this.viewOptionControlRemapKeyboard.refresh();
        this.viewOptionControlRemapController.modelPlayer = this.metaPlayer.modelPlayer;
        this.viewOptionControlRemapController.refresh();
        // Panel frames are: keyboard 1, known controller 2, unrecognised controller 3, no control
        // 4. These are separate ifs, so a type that matches none of them leaves the frame
        // unchanged.
        if(this.metaPlayer.modelPlayerControlType.isKey())
        {
            this.visualMc.gotoAndStop(1);
        }
        if(this.metaPlayer.modelPlayerControlType.isController() )
        {
            if(this.metaPlayer.isKnownController())
            {
                this.visualMc.gotoAndStop(2);
            }
            else
            {
                this.visualMc.gotoAndStop(3);
            }
        }
        if(this.metaPlayer.modelPlayerControlType.isNone() )
        {
            this.visualMc.gotoAndStop(4);
        }

        // The controller picture frame is set on every refresh, whatever the control type is.
        int frame = this.metaPlayer.getFrameOfKnownController();
        this.controlMc.gotoAndStop(frame);

    }

    public ButtonSelect getLeftRight(int mod)
    {
        if(viewOptionControlRemapKeyboard.isFocused())
        {
            return viewOptionControlRemapKeyboard.getLeftRight(mod);
        }
        if(viewOptionControlRemapController.isFocused())
        {
            return viewOptionControlRemapController.getLeftRight(mod);
        }

        return this.optionsControl.buttonSelectGroup.selectedButton;

    }

    public ButtonSelect getUpDown(int mod)
    {
        if(viewOptionControlRemapKeyboard.isFocused())
        {
            return viewOptionControlRemapKeyboard.getUpDown(mod);
        }
        if(viewOptionControlRemapController.isFocused())
        {
            return viewOptionControlRemapController.getUpDown(mod);
        }

        return this.optionsControl.buttonSelectGroup.selectedButton;
    }

    public void focus(UI_Options_Controls ui)
    {
        if(this.metaPlayer.modelPlayerControlType.isKey()  )
        {
            // The selection moves to the first binding button of the Up row. A player whose
            // control type is neither key nor controller gets no change of selection.
            ui.buttonSelectGroup.selectButton(this.viewOptionControlRemapKeyboard.viewOptionControlKeyUp.key1Btn);
        }
        else if(this.metaPlayer.modelPlayerControlType.isController())
        {
            ui.buttonSelectGroup.selectButton(this.viewOptionControlRemapController.viewOptionControlKeyUp.key1Btn);
        }
    }

    public float getYOfScrollBar()
    {

        if(viewOptionControlRemapKeyboard.isFocused())
        {
            return viewOptionControlRemapKeyboard.getYOfScrollBar();
        }
        if(viewOptionControlRemapController.isFocused())
        {
            return viewOptionControlRemapController.getYOfScrollBar();
        }

        // Returns 0 when neither sub-view holds focus.
        return 0;
    }

    public bool isFocused()
    {
        if(viewOptionControlRemapKeyboard.isFocused())
        {
            return true;
        }
        if(viewOptionControlRemapController.isFocused())
        {
            return true;
        }
        return false;
    }

    public bool isEditing()
    {
        if(viewOptionControlRemapKeyboard.isEditing())
        {
            return true;
        }
        if(viewOptionControlRemapController.isEditing())
        {
            return true;
        }
        return false;
    }

}
