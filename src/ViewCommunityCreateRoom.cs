/// <summary>
/// A room-creation form with a room name field, a password checkbox, password and confirm fields,
/// and a create button, driven by Up, Down and OK from update. Open and Close play timeline
/// segments through a LogicGotoFrame. Input is read only while isActive, which AfterOpen sets once
/// the open segment is reached and Close clears. Focus moves between the fields in a fixed ring,
/// and the password pair is skipped while hasPassword is false. A valid submit hands the name and
/// password to viewCommunityRoom.LogicCommunity and closes the form; AfterClose then resets it and
/// gives focus back to viewCommunityRoom.
/// </summary>
public class ViewCommunityCreateRoom : ViewBase
{
    private bool m_InFocus;
    private bool isActive;
    private CommunityInputText roomNameInput;
    private CommunityInputText passwordInput;
    private CommunityInputText confirmPasswordInput;
    private LogicGotoFrame logicGoto;
    private ViewCommunityRoom viewCommunityRoom;

    private bool hasPassword;

    public ViewCommunityCreateRoom(Actor pActor, MovieClip pVisual, ViewCommunityRoom pViewCommunityRoom) : base(pActor, pVisual)
    {
        viewCommunityRoom = pViewCommunityRoom;

        // Added as a component on the actor; Open and Close set its frame and callbackOnReach.
        logicGoto = new LogicGotoFrame(1, pVisual);
        actor.addComponent(logicGoto);

        roomNameInput = new CommunityInputText(pActor, this.mcRoomNameTxt, false, string.Empty);
        passwordInput = new CommunityInputText(pActor, this.mcPasswordTxt, true, string.Empty);
        confirmPasswordInput = new CommunityInputText(pActor, this.mcConfirmPasswordTxt, true, string.Empty);

        Reset();
    }

    public void Reset()
    {
        roomNameInput.Reset();
        passwordInput.Reset();
        confirmPasswordInput.Reset();

        hasPassword = false;
        RefreshHasPassword();

        btn_CheckOff.deselect();
        btn_CheckOn.deselect();
        btn_CreateRoom.deselect();
    }

    public void Open()
    {
        Reset();

        // The name field takes focus first. The visual jumps to frame 1 and then moves toward
        // frame 43, calling AfterOpen when it gets there, so input stays ignored until then.
        roomNameInput.Focus(true);
        SetFocus(true);
        logicGoto.frame = 1;
        logicGoto.quickGoto();
        logicGoto.frame = 43;
        logicGoto.callbackOnReach = new Callback(AfterOpen);
    }

    private void AfterOpen()
    {
        isActive = true;
    }

    private void Close()
    {
        isActive = false;
        // Jumps to frame 57 and heads for the last frame; isActive is cleared first so no input is
        // read during the close.
        logicGoto.frame = 57;
        logicGoto.quickGoto();
        logicGoto.frame = logicGoto.visualMc.totalFrames;
        logicGoto.callbackOnReach = new Callback(AfterClose);
    }

    private void AfterClose()
    {
        Reset();
        SetFocus(false);
        viewCommunityRoom.focusOnCreateARoom();
    }

    public void SetFocus(bool inFocus)
    {
        m_InFocus = inFocus;
    }

    public bool IsInFocus()
    {
        return m_InFocus;
    }

    override public void update()
    {
        base.update();
        // While a field is listening for typing, back and up/down are skipped and only Escape is
        // handled, so typed keys do not move focus. OK is read in both states; on a focused field
        // it toggles listening on or off.
        if (isActive)
        {
            if (!IsListeningToInput())
            {
                if (InputManager.inputBack())
                {
                    Close();
                }

                // INPUT BUTTON NAVIGATION
                if (InputManager.inputUiDown())
                {
                    Down();
                }
                if (InputManager.inputUiUp())
                {
                    Up();
                }
            }
            else
            {
                if (KeyManager.IsKeyPressed(Keyboard.ESCAPE))
                {
                    Cancel();
                }
            }

            if (InputManager.inputOk() )
            {
                OK();
            }
        }
    }

    public bool IsListeningToInput()
    {
        return roomNameInput.isListeningToInput()
            || passwordInput.isListeningToInput()
            || confirmPasswordInput.isListeningToInput() ;
    }

    /// <summary>
    /// Down ring: room name, checkbox, password, confirm, create, then back to room name. The
    /// checkbox counts as focused when btn_CheckOff is selected, so both check buttons are selected
    /// and deselected together. Without a password the checkbox steps straight to create.
    /// </summary>
    private void Down()
    {
        if (roomNameInput.isFocus())
        {
            roomNameInput.Focus(false);
            btn_CheckOff.select();
            btn_CheckOn.select();
        }
        else if (btn_CheckOff.isSelected)
        {
            btn_CheckOff.deselect();
            btn_CheckOn.deselect();
            if (hasPassword)
            {
                passwordInput.Focus(true);
            }
            else
            {
                btn_CreateRoom.select();
            }
        }
        else if (passwordInput.isFocus())
        {
            passwordInput.Focus(false);
            confirmPasswordInput.Focus(true);
        }
        else if (confirmPasswordInput.isFocus())
        {
            confirmPasswordInput.Focus(false);
            btn_CreateRoom.select();
        }
        else if (btn_CreateRoom.isSelected)
        {
            btn_CreateRoom.deselect();
            roomNameInput.Focus(true);
        }
    }

    /// <summary>
    /// Up walks the same ring backwards; from create it lands on confirm when there is a password
    /// and on the checkbox when there is not.
    /// </summary>
    private void Up()
    {
        if (roomNameInput.isFocus())
        {
            roomNameInput.Focus(false);
            btn_CreateRoom.select();
        }
        else if (btn_CheckOff.isSelected)
        {
            btn_CheckOff.deselect();
            btn_CheckOn.deselect();
            roomNameInput.Focus(true);
        }
        else if (passwordInput.isFocus())
        {
            passwordInput.Focus(false);
            btn_CheckOff.select();
            btn_CheckOn.select();
        }
        else if (confirmPasswordInput.isFocus())
        {
            confirmPasswordInput.Focus(false);
            passwordInput.Focus(true);
        }
        else if (btn_CreateRoom.isSelected)
        {
            btn_CreateRoom.deselect();
            if (hasPassword)
            {
                confirmPasswordInput.Focus(true);
            }
            else
            {
                btn_CheckOff.select();
                btn_CheckOn.select();
            }
        }
    }

    /// <summary>
    /// OK toggles typing on a focused field, flips hasPassword on the checkbox and submits on the
    /// create button.
    /// </summary>
    private void OK()
    {
        if (roomNameInput.isFocus())
        {
            roomNameInput.ToggleListenToInput();
        }
        else if (btn_CheckOff.isSelected)
        {
            hasPassword = !hasPassword;
            RefreshHasPassword();
        }
        else if (passwordInput.isFocus())
        {
            passwordInput.ToggleListenToInput();
        }
        else if (confirmPasswordInput.isFocus())
        {
            confirmPasswordInput.ToggleListenToInput();
        }
        else if (btn_CreateRoom.isSelected)
        {
            CreateNewRoom();
        }
    }

    /// <summary>
    /// Escape on the listening field reverts its changes and stops listening; a field that is not
    /// listening is left alone.
    /// </summary>
    private void Cancel()
    {
        if (roomNameInput.isFocus()
            && roomNameInput.isListeningToInput())
        {
            roomNameInput.CancelChanges();
            roomNameInput.ListenToInput(false);
        }
        else if (passwordInput.isFocus()
            && passwordInput.isListeningToInput())
        {
            passwordInput.CancelChanges();
            passwordInput.ListenToInput(false);
        }
        else if (confirmPasswordInput.isFocus()
            && confirmPasswordInput.isListeningToInput())
        {
            confirmPasswordInput.CancelChanges();
            confirmPasswordInput.ListenToInput(false);
        }
    }

    /// <summary>
    /// Checks run in order and stop at the first failure, marking that field with Error: an empty
    /// name, then, with a password, an empty password, then a confirm that differs. For example,
    /// name Room with the password on, password a and confirm b fails on the confirm field and
    /// nothing is sent.
    /// </summary>
    private void CreateNewRoom()
    {
        if (string.IsNullOrEmpty(roomNameInput.currentText))
        {
            roomNameInput.Error();
            return;
        }

        if (hasPassword)
        {
            if (string.IsNullOrEmpty(passwordInput.currentText))
            {
                passwordInput.Error();
                return;
            }
            else if (confirmPasswordInput.currentText != passwordInput.currentText)
            {
                confirmPasswordInput.Error();
                return;
            }
        }

        string roomName = roomNameInput.currentText;
        // With the checkbox off, an empty password is sent even if the password fields hold text.
        string password = hasPassword ? passwordInput.currentText : string.Empty;
        viewCommunityRoom.LogicCommunity.CreateRoom(roomName, password);
        Close();
    }

    private void RefreshHasPassword()
    {
        // passwordMc shows frame 2 with a password and frame 1 without, and only one of the two
        // check buttons is visible at a time.
        passwordMc.gotoAndStop(hasPassword ? 2:1);
        btn_CheckOff.visible = !hasPassword;
        btn_CheckOn.visible = hasPassword;
    }

    private MovieClip mcRoomNameTxt
    {
        get { return visual.getChildByName("mcRoomNameTxt") as MovieClip; }
    }
    private MovieClip checkBoxMc
    {
        get { return visual.getChildByName("checkBoxMc") as MovieClip; }
    }
    private ButtonSelect btn_CheckOn
    {
        get { return checkBoxMc.getChildByName("btn_CheckOn") as ButtonSelect; }
    }
    private ButtonSelect btn_CheckOff
    {
        get { return checkBoxMc.getChildByName("btn_CheckOff") as ButtonSelect; }
    }
    private MovieClip passwordMc
    {
        get { return visual.getChildByName("passwordMc") as MovieClip; }
    }
    private MovieClip mcPasswordTxt
    {
        get { return passwordMc.getChildByName("mcPasswordTxt") as MovieClip; }
    }
    private MovieClip mcConfirmPasswordTxt
    {
        get { return passwordMc.getChildByName("mcConfirmPasswordTxt") as MovieClip; }
    }
    private ButtonSelect btn_CreateRoom
    {
        get { return visual.getChildByName("btn_CreateRoom") as ButtonSelect; }
    }
}
