/*
 * Drives the room browser for private friends play and local wireless play, chosen by
 * modelGameType. The main timeline plays open to a loading pose; loadingCompleteAnim moves it to
 * idle and, on arrival, enables the logic matching the mode and refreshes that logic's list.
 * refresh shows the list, and create and join go to the same logic using the list index. update
 * reads input only when the view is open and still. While the active logic is busy or inside a
 * room, update shows a loader and starts the matching game once that logic is ready.
 */
using UnityEngine;

public class ViewContentRoom : ViewBase {
	/// <summary>
	/// Selects which of the two logics is used; any other type makes create, join and the readiness
	/// check do nothing and leaves the list unchanged on refresh.
	/// </summary>
	public ModelArcadeGamePlayType modelGameType = ModelArcadeGamePlayTypeEnum.CHALLENGE_FRIENDS_PRIVATE;

	/// <summary>
	/// Set once the transition is created, so it is not created again.
	/// </summary>
	private bool isStartingGame = false;
    private ViewRoomScrollList roomListView;
    private LogicOnlineWithFriends logicOnlineWithFriends;
    private LogicLocalWireless logicLocalWireless;
    private LogicCheckConnectivity logicCheckConnectivity;
    private UI_MainMenu02_Challenge ui;
    private LogicGotoFrame logicGoto;
    private Callback callbackOnOpened;
    private LogicGotoFrame logicGotoLoading;
    private LogicGotoFrame logicGotoLoadingWithBack;
    /// <summary>
    /// Targets for open and loadingCompleteAnim; isOpen accepts only these two frames.
    /// </summary>
    private const int IDLE_FRAME = 92;
    private const int LOADING_FRAME = 56;

    public ViewContentRoom(UI_MainMenu02_Challenge pUi, MovieClip pVisual)
        : base(pUi, pVisual) {
            this.ui = pUi;
        roomListView = new ViewRoomScrollList(this.actor, this.roomListMc);
        roomListView.SetFocus(false);

        // Both logics are created up front but stay disabled; onOpened enables only the one that
        // matches modelGameType.
        logicOnlineWithFriends = actor.addComponent(new LogicOnlineWithFriends(this)) as LogicOnlineWithFriends;
        logicOnlineWithFriends.enabled = false;

		logicLocalWireless = actor.addComponent(new LogicLocalWireless(this)) as LogicLocalWireless;
        logicLocalWireless.enabled = false;

        // A critical connectivity error closes the room selector.
        logicCheckConnectivity = actor.addComponent(new LogicCheckConnectivity()) as LogicCheckConnectivity;
        logicCheckConnectivity.SetCriticalErrorCallback(new Callback(OnCriticalNetworkError));


        // Starts resting on the last frame of the main timeline; open rewinds it to frame 1.
        logicGoto = new LogicGotoFrame(visualMc.totalFrames, this.visualMc);
        actor.addComponent(logicGoto);
        logicGoto.setFrameToLast();
        logicGoto.quickGoto();
        logicGoto.invisibleOnLastFrame = true;
        logicGoto.invisibleOnFirstFrame = true;
        roomListView.refresh();

        // Both loaders target frame 1, where they are hidden, until open or update sends them to
        // their last frame.
        logicGotoLoading = new LogicGotoFrame(1, this.loadingMc);
        logicGotoLoading.invisibleOnFirstFrame = true;
        actor.addComponent(logicGotoLoading);

        logicGotoLoadingWithBack = new LogicGotoFrame(1, this.loadingWithBackMc);
        logicGotoLoadingWithBack.invisibleOnFirstFrame = true;
        actor.addComponent(logicGotoLoadingWithBack);

        refresh();
    }

    private void OnCriticalNetworkError()
    {
        ui.closeRoomSelector(false);
    }

    /// <summary>
    /// True only when the target is LOADING_FRAME or IDLE_FRAME and has been reached.
    /// </summary>
    internal bool isOpen()
    {
        if(this.logicGoto.frame != IDLE_FRAME && this.logicGoto.frame != LOADING_FRAME) {
            return false;
        }
        if(!logicGoto.isOnFrame()) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Rewinds to frame 1 before targeting LOADING_FRAME, so the opening plays from the start; the
    /// loader restarts toward its last frame.
    /// </summary>
    public void open() {
        this.logicGoto.frame = 1;
        this.logicGoto.quickGoto();
        this.logicGoto.frame = LOADING_FRAME;
        this.logicGoto.spd = 1;
        this.logicGotoLoading.frame = 1;
        this.logicGotoLoading.quickGoto();
        this.logicGotoLoading.setFrameToLast();
        this.logicGotoLoading.spd = 1;
    }

    /// <summary>
    /// Hides the loader and moves on to IDLE_FRAME; onOpened runs on arrival.
    /// </summary>
    public void loadingCompleteAnim() {
        this.logicGotoLoading.frame = 1;
        this.logicGoto.frame =  IDLE_FRAME;
        this.logicGoto.callbackOnReach = new Callback(onOpened);
    }

    /// <summary>
    /// Enables only the logic for the current mode and asks it for a fresh list; for other modes
    /// neither is enabled.
    /// </summary>
    private void onOpened() {
        if (modelGameType.isFriends()) {
			logicOnlineWithFriends.enabled = true;
	        this.logicOnlineWithFriends.RefreshFriendList();
		} else if (modelGameType.isLocalWireless()) {
			logicLocalWireless.enabled = true;
			logicLocalWireless.RefreshRoomList();
	    }
        focusOnCreateARoom();
        if(callbackOnOpened != null)
            callbackOnOpened.call();
    }

    public void focusOnCreateARoom() {
        createBtn.select();
        createBtn.gotoAndPlay("over");
        roomListView.SetFocus(false);
    }

    public void focusOnList() {
        roomListView.SetFocus(true);
        createBtn.deselect();
        EffectKickBackUI.addToActor(actor, roomListMc, -10, 0);
    }

    /// <summary>
    /// Closes at double speed, drops reach callbacks so onOpened cannot run mid-close, and disables
    /// and disposes both logics whatever the mode.
    /// </summary>
    internal void close() {
        this.logicGoto.frame = 1;
        this.logicGoto.callbackOnReach = null;
        this.logicGoto.spd = 2;
        this.logicGotoLoading.frame = 1;
        this.logicGotoLoading.callbackOnReach = null;
        this.logicGotoLoading.spd = 2;
        this.logicGotoLoadingWithBack.frame = 1;
        this.logicGotoLoadingWithBack.spd = 2;
        this.logicOnlineWithFriends.enabled = false;
        this.logicOnlineWithFriends.Dispose();
        this.logicLocalWireless.enabled = false;
        this.logicLocalWireless.Dispose();
        roomListView.Reset();
        ClearOnlineLibraries();
    }

    /// <summary>
    /// The active mode's logic creates the room; update then sees it through IsInsideRoom.
    /// </summary>
    private void createRoom() {
        if (modelGameType.isFriends()) {
            logicOnlineWithFriends.CreateFriendRoom();
        } else if (modelGameType.isLocalWireless()) {
            logicLocalWireless.CreateLocalWirelessRoom();
        }
    }

    /// <summary>
    /// Passes the list selection to the active logic, which resolves the room from that index.
    /// </summary>
    private void joinRoom() {
        if (modelGameType.isFriends()) {
            logicOnlineWithFriends.JoinFriendRoomByIndex(roomListView.GetIndex());
        } else if (modelGameType.isLocalWireless()) {
            logicLocalWireless.JoinLocalRoomByIndex(roomListView.GetIndex());
        }
    }


    /// <summary>
    /// Input runs only when the view is open, no start is pending, the timeline is still and no
    /// popup is shown.
    /// </summary>
    public override void update()
    {
        base.update();
        if(!isOpen())
        {
            return;
        }
        
        if(this.isStartingGame)
        {
            return;
        }

        if(this.isPlayingAnim())
        {
            return;
        }
        if(UIBase.hasAPopupUI())
        {
            return;
        }

        // While the active logic is busy or in a room, the loader shows, list navigation locks and
        // readiness is polled each update.
        if (LogicIsBusy())
        {
            this.logicGotoLoadingWithBack.spd = 1;
            this.logicGotoLoadingWithBack.setFrameToLast();
            this.roomListView.EnableNavigation(false);

            bool joinGame = StartGameIfReadyToPlay();
            if (joinGame)
            {
                isStartingGame = true;
            }
            return;
        }else
        {
            // Otherwise the loader rewinds to its hidden first frame and navigation is unlocked.
            this.logicGotoLoadingWithBack.frame=1;
            this.roomListView.EnableNavigation(true);

            if (InputManager.inputBack()) {
                this.ui.closeRoomSelector(false);
                return;
            }

            if(InputManager.inputOptions()) {
	            new UI_OptionsNew();
	            PlayerManager.instance.SetSelectVibrationToAllPlayers();
                return;
            }
            // Create button selected: left moves to the list and OK creates a room; list focused:
            // right moves to the button and OK joins the selected room.
            if (isFocusOnCreateRoom()) {
                if (InputManager.inputUiLeft()) {
                    this.focusOnList();
                } else if (InputManager.inputOk()) {
                    this.createRoom();
                }
            } else {
                if (InputManager.inputUiRight()) {
                    this.focusOnCreateARoom();
                } else if (InputManager.inputOk()) {
                    this.joinRoom();
                }
            }
        }
    }

    /// <summary>
    /// Shows the list from the active logic; the count reads e.g. "(2)" for two entries and "(0)"
    /// when the list is null.
    /// </summary>
    public override void refresh()
    {
        base.refresh();
        if (this.modelGameType.isFriends()) {
            this.roomListView.roomList = logicOnlineWithFriends.getAsStringList();
        } else if (this.modelGameType.isLocalWireless()) {
            this.roomListView.roomList = logicLocalWireless.GetRoomStringList();
        }
        this.roomListView.refresh();
        int numRoom = 0;
        if (roomListView.roomList != null) {
            numRoom = this.roomListView.roomList.Count;
        }
        this.numRoomTxt.text = "(" + numRoom + ")";
    }

    private bool isFocusOnCreateRoom() {
        return createBtn.isSelected;
    }

    /// <summary>
    /// Local wireless is checked first; each branch fires only when its mode matches, and the
    /// transition's callback starts the matching game.
    /// </summary>
    private bool StartGameIfReadyToPlay()
    {
		if (this.modelGameType.isLocalWireless() && logicLocalWireless.IsReadyToPlay())
        {
            new UI_MainMenu_Transition(this.ui, new Callback(this.gotoLocalWirelessGame), TextFactory.AUTO_CHALLENGE_RUN.getText());
            return true;
        }
        if (this.modelGameType.isFriends() && logicOnlineWithFriends.IsReadyToPlay())
        {
            new UI_MainMenu_Transition(this.ui, new Callback(this.gotoOnlineWithFriendsGame), TextFactory.AUTO_CHALLENGE_RUN.getText());
            return true;
        }
        return false;
    }

    /// <summary>
    /// Busy means the logic for the current mode is busy or inside a room; the other logic is
    /// ignored.
    /// </summary>
    private bool LogicIsBusy()
    {
        if (this.modelGameType.isLocalWireless())
        {
			if (logicLocalWireless.IsBusy() || logicLocalWireless.IsInsideRoom()) {
				return true;
			}
        }
        if (this.modelGameType.isFriends())
        {
			if (logicOnlineWithFriends.IsBusy() || logicOnlineWithFriends.IsInsideRoom()) {
				return true;
			}
        }
		return false;
    }

    private void gotoLocalWirelessGame() {
        EffectFlashColor.create(0x000000, 60);
        UI_Background.hide();
        this.ui.destroy();
        UI_MainMenuBase.unloadMainMenuFlaAfterDelay();
        MultiplayerLevelScene.StartOnlineMultiplayerGame(this.logicLocalWireless.myRoom, MultiplayerModeEnum.LocalWireless);
    }

    private void gotoOnlineWithFriendsGame() {
        EffectFlashColor.create(0x000000, 60);
        UI_Background.hide();
        this.ui.destroy();
        UI_MainMenuBase.unloadMainMenuFlaAfterDelay();
        // The mode comes from the joined room's own data, while the local wireless path passes a
        // fixed mode.
        MultiplayerLevelScene.StartOnlineMultiplayerGame(this.logicOnlineWithFriends.myRoom, this.logicOnlineWithFriends.myRoom.roomData.mode);
    }

    private void ClearOnlineLibraries()
    {
    }

    public bool isPlayingAnim() {
        if(this.logicGoto.isOnFrame()) {
            return false;
        }else{
            return true;
        }
    }

    /// <summary>
    /// Children are looked up by name on each access.
    /// </summary>
    public MovieClip roomListMc {
        get { return (MovieClip)visual.getChildByName("roomListMc"); }
    }

    public MovieClip roomListHeaderMc {
        get { return (MovieClip)visual.getChildByName("roomListHeaderMc"); }
    }

    public TextField numRoomTxt {
        get { return (TextField)roomListHeaderMc.getChildByName("numRoomTxt"); }
    }

    public ButtonSelect createBtn {
        get { return (ButtonSelect)visual.getChildByName("createBtn"); }
    }

    public MovieClip loadingMc {
        get { return (MovieClip)visual.getChildByName("loadingMc"); }
    }

    public MovieClip loadingWithBackMc {
        get { return (MovieClip)visual.getChildByName("loadingWithBackMc"); }
    }

}
