/// <summary>
/// A password prompt for joining a chosen room. Open stores the room's MultiplayerRoomData, resets
/// the field and plays the open segment, and refresh writes the room name into the header. Input is
/// read only while isActive, between AfterOpen and Close, and up and down both swap focus between
/// the password field and the join button. A matching password passes the room to
/// viewCommunityRoom.StartGame and closes the prompt; AfterClose resets it and returns focus to the
/// room list.
/// </summary>
public class ViewCommunityEnterPassword : ViewBase
{
    private bool m_InFocus;
    private bool isActive;
    private LogicGotoFrame logicGoto;
    private ViewCommunityRoom viewCommunityRoom;
    private MultiplayerRoomData multiplayerRoomData;
    private CommunityInputText passwordInputTxt;

    public ViewCommunityEnterPassword(Actor pActor, MovieClip pVisual, ViewCommunityRoom pViewCommunityRoom) : base(pActor, pVisual)
    {
        viewCommunityRoom = pViewCommunityRoom;

        logicGoto = new LogicGotoFrame(1, pVisual);
        actor.addComponent(logicGoto);

        passwordInputTxt = new CommunityInputText(pActor, this.mcPasswordTxt, true, string.Empty);

        Reset();
    }

    public void Reset()
    {
        passwordInputTxt.Reset();
        joinBtn.deselect();
    }

    public void Open(MultiplayerRoomData pMRD)
    {
        // Stored before the refresh at the end of Open, which reads it for the header.
        multiplayerRoomData = pMRD;

        Reset();

        passwordInputTxt.Focus(true);
        SetFocus(true);
        // Jumps to frame 1 and moves toward frame 37, calling AfterOpen on arrival.
        logicGoto.frame = 1;
        logicGoto.quickGoto();
        logicGoto.frame = 37;
        logicGoto.callbackOnReach = new Callback(AfterOpen);

        refresh();
    }

    private void AfterOpen()
    {
        isActive = true;
    }

    private void Close()
    {
        isActive = false;
        // Jumps to frame 56 and heads for the last frame; isActive is cleared first so input stops
        // at once.
        logicGoto.frame = 56;
        logicGoto.quickGoto();
        logicGoto.frame = logicGoto.visualMc.totalFrames;
        logicGoto.callbackOnReach = new Callback(AfterClose);
    }

    private void AfterClose()
    {
        Reset();
        SetFocus(false);
        viewCommunityRoom.focusOnList(false);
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
        if (isActive)
        {
            // While the field is listening for typing, only Escape and OK are handled, so typed
            // keys do not close the prompt or swap focus.
            if (!IsListeningToInput())
            {
                if (InputManager.inputBack())
                {
                    Close();
                }


                if (InputManager.inputUiDown())
                {
                    Toggle();
                }
                if (InputManager.inputUiUp())
                {
                    Toggle();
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
        return passwordInputTxt.isListeningToInput();
    }


    /// <summary>
    /// With only two targets, Up and Down both call this to swap focus; if neither holds focus,
    /// nothing changes.
    /// </summary>
    private void Toggle()
    {
        if (passwordInputTxt.isFocus())
        {
            passwordInputTxt.Focus(false);
            joinBtn.select();
        }
        else
        if (joinBtn.isSelected)
        {
            joinBtn.deselect();
            passwordInputTxt.Focus(true);
        }
    }

    private void Cancel()
    {
        if (passwordInputTxt.isFocus()
            && passwordInputTxt.isListeningToInput())
        {
            passwordInputTxt.CancelChanges();
            passwordInputTxt.ListenToInput(false);
        }
    }

    private void OK()
    {
        if (passwordInputTxt.isFocus())
        {
            passwordInputTxt.ToggleListenToInput();
        }
        else
        {
            // JOIN BTN
            if (joinBtn.isSelected)
            {
                JoinRoom();
            }
        }
    }

    private void JoinRoom()
    {
        // The typed text is compared with the password held in the room data; an empty entry or
        // any mismatch marks the field with Error and the room is not joined.
        if (string.IsNullOrEmpty(passwordInputTxt.currentText) || passwordInputTxt.currentText != multiplayerRoomData.password)
        {
            passwordInputTxt.Error();
            return;
        }

        viewCommunityRoom.StartGame(multiplayerRoomData);

        Close();
    }

    override public void refresh()
    {
        base.refresh();
        // Without room data, as before the first Open, the header is left as it is.
        if (multiplayerRoomData == null)
        {
            return;
        }

        string headerText = TextFactory.JOIN_X_ROOM.getText();
        // The [x] placeholder in the localized join text is replaced by the room name, so for a
        // room named Lobby, Lobby appears where [x] stood.
        headerText = FlashUtils.myReplace(headerText, "[x]", multiplayerRoomData.roomName);
        headerTxt.text = headerText;
    }


    private MovieClip mcPasswordTxt
    {
        get { return visual.getChildByName("mcPasswordTxt") as MovieClip; }
    }
    private ButtonSelect joinBtn
    {
        get { return visual.getChildByName("joinBtn") as ButtonSelect; }
    }
    public MovieClip headerMc
    {
        get { return visual.getChildByName("headerMc") as MovieClip; }
    }
    public TextField headerTxt
    {
        get { return headerMc.getChildByName("txt") as TextField; }
    }
}
