/*
 * Drives the community room browser screen. A timeline on the main visual plays open to a loading
 * pose and then to an idle pose, and update reads input only in one of those poses with no
 * animation running. Reaching the idle pose enables LogicOnlineCommunity and requests rooms, and
 * refresh copies that logic's room list into searchedRoomList and the scroll list. Input moves
 * focus between the search box, the list and the create button. Joining only asks the logic to
 * join, and update starts the game transition once the logic reports it is ready to play.
 */
using System.Collections.Generic;
using UnityEngine;

public class ViewCommunityRoom : ViewBase {

    /// <summary>
    /// Latched true once the game transition has been created; from then on update returns right
    /// after its open check, so the transition is created only once.
    /// </summary>
    private bool isStartingGame = false;
    public ViewCommunityRoomScrollList communityRoomListView;
    private ViewCommunitySearch viewCommunitySearch;
    private ViewCommunityCreateRoom viewCommunityCreateRoom;
    private ViewCommunityEnterPassword viewCommunityEnterPassword;
    private LogicOnlineCommunity logicOnlineCommunity;
    private LogicCheckConnectivity logicCheckConnectivity;
    private UI_MainMenu02_Challenge ui;
    private LogicGotoFrame logicGoto;
    private Callback callbackOnOpened;
    private LogicGotoFrame logicGotoLoading;
    private LogicGotoFrame logicGotoLoadingWithBack;
    /// <summary>
    /// Target frames of the main timeline: open plays up to LOADING_FRAME and waits there,
    /// loadingCompleteAnim continues to IDLE_FRAME, and isOpen accepts only these two.
    /// </summary>
    private const int IDLE_FRAME = 92;
    private const int LOADING_FRAME = 56;

     /// <summary>
     /// Latest list from LogicOnlineCommunity, replaced on each refresh; when it is null,
     /// searchedRoomList stays empty.
     /// </summary>
     public List<MultiplayerRoomData> roomList;
     /// <summary>
     /// Copy of roomList handed to the scroll list; joinRoom indexes into it with the list's
     /// selection, so it must match what the list shows.
     /// </summary>
     public List<MultiplayerRoomData> searchedRoomList;
     /// <summary>
     /// Filter text passed to GetCommunityRooms when the view finishes opening; Reset clears it to
     /// empty.
     /// </summary>
     public string searchString;

    public ViewCommunityRoom(UI_MainMenu02_Challenge pUi, MovieClip pVisual)
        : base(pUi, pVisual) {
            this.ui = pUi;
        // Each subview starts unfocused; focus is handed out later by update and the focus
        // methods.
        communityRoomListView = new ViewCommunityRoomScrollList(this.actor, this.communityRoomListMc, this);
        communityRoomListView.SetFocus(false);

        viewCommunitySearch = new ViewCommunitySearch(this.actor, this.mcViewCommunitySearch, this);
        viewCommunitySearch.SetFocus(false);

        viewCommunityCreateRoom = new ViewCommunityCreateRoom(this.actor, this.mcCreateRoom, this);
        viewCommunityCreateRoom.SetFocus(false);

        viewCommunityEnterPassword = new ViewCommunityEnterPassword(this.actor, this.mcEnterPassword, this);
        viewCommunityEnterPassword.SetFocus(false);


        // Kept disabled until onOpened, so it does no online work while the screen is closed.
        logicOnlineCommunity = actor.addComponent(new LogicOnlineCommunity(this)) as LogicOnlineCommunity;
        logicOnlineCommunity.enabled = false;

        logicCheckConnectivity = actor.addComponent(new LogicCheckConnectivity()) as LogicCheckConnectivity;
        // A critical connectivity error closes the whole community room selector.
        logicCheckConnectivity.SetCriticalErrorCallback(new Callback(OnCriticalNetworkError));


        // The timeline targets its last frame and jumps there at once, so the view rests on the
        // frame where invisibleOnLastFrame applies until open rewinds it.
        logicGoto = new LogicGotoFrame(visualMc.totalFrames, this.visualMc);
        actor.addComponent(logicGoto);
        logicGoto.setFrameToLast();
        logicGoto.quickGoto();
        logicGoto.invisibleOnLastFrame = true;
        logicGoto.invisibleOnFirstFrame = true;
        communityRoomListView.refresh();

        // The loading clip targets frame 1, where invisibleOnFirstFrame applies; open sends it to
        // its last frame and loadingCompleteAnim sends it back.
        logicGotoLoading = new LogicGotoFrame(1, this.loadingMc);
        logicGotoLoading.invisibleOnFirstFrame = true;
        actor.addComponent(logicGotoLoading);

        // Same pattern for the loader shown while inside a room; update switches it between its
        // last frame and frame 1.
        logicGotoLoadingWithBack = new LogicGotoFrame(1, this.loadingWithBackMc);
        logicGotoLoadingWithBack.invisibleOnFirstFrame = true;
        actor.addComponent(logicGotoLoadingWithBack);

        mcEnterPassword.gotoAndStop(1);
        mcCreateRoom.gotoAndStop(1);

        // Reset needs the three subviews created above.
        Reset();
        // Must exist before refresh, which clears and refills it.
        searchedRoomList = new List<MultiplayerRoomData>();
        refresh();
    }

    /// <summary>
    /// Registered with LogicCheckConnectivity in the constructor.
    /// </summary>
    private void OnCriticalNetworkError() {
        ui.closeCommunityRoomSelector(false);
    }

    /// <summary>
    /// True only when the main timeline's target is LOADING_FRAME or IDLE_FRAME and it has reached
    /// it; during the open or close animation, or once close has set the target to frame 1, it is
    /// false.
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
    /// Jumps to frame 1 before setting LOADING_FRAME as the target, so the opening plays from the
    /// start at speed 1 rather than from wherever the timeline was; the loader likewise restarts at
    /// frame 1 and plays toward its last frame.
    /// </summary>
    public void open() {
        Reset();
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
    /// Clears the search, create-room and password subviews and the filter, so each open starts
    /// from empty input.
    /// </summary>
    public void Reset() {
        viewCommunitySearch.Reset();
        viewCommunityCreateRoom.Reset();
        viewCommunityEnterPassword.Reset();
        searchString = string.Empty;
    }

    /// <summary>
    /// Meant to follow open's loading pose: hides the loader, continues to IDLE_FRAME and runs
    /// onOpened when that frame is reached.
    /// </summary>
    public void loadingCompleteAnim() {
        this.logicGotoLoading.frame = 1;
        this.logicGoto.frame =  IDLE_FRAME;
        this.logicGoto.callbackOnReach = new Callback(onOpened);
    }

    /// <summary>
    /// The online logic is enabled here rather than in open, so rooms are requested only once the
    /// idle pose is reached.
    /// </summary>
    private void onOpened() {
        this.logicOnlineCommunity.enabled = true;
        this.logicOnlineCommunity.GetCommunityRooms(searchString);
        focusOnCreateARoom();
        if(callbackOnOpened != null)
            callbackOnOpened.call();
    }

    /// <summary>
    /// Selecting createBtn is what isFocusOnCreateRoom reads, so this moves update's input handling
    /// to the create-room branch.
    /// </summary>
    public void focusOnCreateARoom() {
        createBtn.select();
        createBtn.gotoAndPlay("over");
        communityRoomListView.SetFocus(false);
    }

    /// <summary>
    /// i_FromSearch is forwarded to the list's SetFocus, and update passes true when focus moves
    /// down from the search box. Deselecting createBtn sends input to the list branch, and the
    /// kickback nudges the list 10 units left.
    /// </summary>
    public void focusOnList(bool i_FromSearch = false) {
        communityRoomListView.SetFocus(true, i_FromSearch);
        createBtn.deselect();
        EffectKickBackUI.addToActor(actor, communityRoomListMc, -10, 0);
    }

    public void FocusOnCommunitySearch() {
        viewCommunitySearch.SetFocus(true);
        EffectKickBackUI.addToActor(actor, mcViewCommunitySearch, 0, -10);
    }

    /// <summary>
    /// Targets frame 1 at double speed and drops callbackOnReach, so onOpened cannot fire while
    /// closing; the online logic is disabled and disposed, and onOpened enables it again on the
    /// next open.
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
        this.logicOnlineCommunity.enabled = false;
        this.logicOnlineCommunity.Dispose();
        communityRoomListView.Reset();
    }

    private void createRoom() {
        // Open view to create a new room
        viewCommunityCreateRoom.Open();
    }

    /// <summary>
    /// Does nothing when the selection is at or past the end of searchedRoomList, e.g. index 0 on
    /// an empty list. A room with a null or empty password is joined at once; otherwise the
    /// password view opens, the list loses focus and CanListenToInput blocks input here.
    /// </summary>
    private void joinRoom() {
        int selected = communityRoomListView.GetIndex();
        if (selected < searchedRoomList.Count) {
            MultiplayerRoomData room = searchedRoomList[selected];
            if (string.IsNullOrEmpty(room.password)) {
                StartGame(room);
            }
            else {
                viewCommunityEnterPassword.Open(room);
                communityRoomListView.SetFocus(false);
            }
        }
    }

    /// <summary>
    /// Only asks LogicOnlineCommunity to join; the game itself starts in update once the logic is
    /// inside the room and ready to play.
    /// </summary>
    public void StartGame(MultiplayerRoomData pMRD) {
        Debug.Log("START GAME : " + pMRD.roomName);
        LogicCommunity.JoinRoom(pMRD.id);
    }

    /// <summary>
    /// Input runs only when the view is open, no game start is pending, the timeline is still and
    /// no popup is shown.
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

        // Inside a room the loader plays to its last frame and list navigation is locked while
        // readiness is polled on each update.
        if (LogicIsBusy())
        {
            this.logicGotoLoadingWithBack.spd = 1;
            this.logicGotoLoadingWithBack.setFrameToLast();
            this.communityRoomListView.EnableNavigation(false);

            bool joinGame = StartGameIfReadyToPlay();
            if (joinGame)
            {
                isStartingGame = true;
            }
            return;
        }else
        {
            // Outside a room the loader rewinds to its hidden first frame and navigation is
            // unlocked.
            this.logicGotoLoadingWithBack.frame=1;
            this.communityRoomListView.EnableNavigation(true);

            // While the password or create-room view has focus, or the search box is taking input,
            // those views own the input.
            if(!CanListenToInput()) {
                return;
            }

            if (InputManager.inputBack()) {
                this.ui.closeCommunityRoomSelector(false);
                return;
            }

            if(InputManager.inputOptions()) {
	            // Returns after opening options, so the same update does not also handle
	            // navigation.
	            new UI_OptionsNew();
	            PlayerManager.instance.SetSelectVibrationToAllPlayers();
                return;
            }
            // Focus order: the search box hands down to the list; the list and create button swap
            // with right and left, and OK acts on whichever has focus.
            if (this.viewCommunitySearch.IsInFocus()) {
                if (InputManager.inputUiDown()) {
                    this.viewCommunitySearch.SetFocus(false);
                    this.focusOnList(true);
                }
            } else if (isFocusOnCreateRoom()) {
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

    private bool CanListenToInput()
    {
        return !viewCommunityEnterPassword.IsInFocus() && !viewCommunityCreateRoom.IsInFocus() && !viewCommunitySearch.IsListeningToInput();
    }

    /// <summary>
    /// Pulls the current list from the online logic, copies it into searchedRoomList and shows it;
    /// with 3 rooms the header reads "(3)", and with a null list "(0)".
    /// </summary>
    public override void refresh()
    {
        base.refresh();

        roomList = logicOnlineCommunity.GetRoomList();
        RefreshSearchedList();

        this.communityRoomListView.roomList = searchedRoomList;
        this.communityRoomListView.refresh();
        int numRoom = 0;
        if (communityRoomListView.roomList != null) {
            numRoom = this.communityRoomListView.roomList.Count;
        }
        this.numRoomTxt.text = "(" + numRoom + ")";
        EffectKickBackUI.addToActor(actor, mcViewCommunitySearch, 0, -10);
    }

    /// <summary>
    /// Copies every room in order without filtering; a null roomList leaves the list empty rather
    /// than null.
    /// </summary>
    private void RefreshSearchedList() {
        searchedRoomList.Clear();
        if (roomList == null)
            return;
        for (int i = 0; i < roomList.Count; i++) {
            searchedRoomList.Add(roomList[i]);
        }
    }

    private bool isFocusOnCreateRoom() {
        return createBtn.isSelected;
    }

    /// <summary>
    /// Creates the menu transition with gotoCommunityGame as its callback and returns true so that
    /// update latches isStartingGame.
    /// </summary>
    private bool StartGameIfReadyToPlay()
    {
        if (logicOnlineCommunity.IsReadyToPlay())
        {
            new UI_MainMenu_Transition(this.ui, new Callback(this.gotoCommunityGame), TextFactory.AUTO_CHALLENGE_RUN.getText());
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only being inside a room counts as busy here.
    /// </summary>
    private bool LogicIsBusy()
    {
        if (logicOnlineCommunity.IsInsideRoom()) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Leaves the menu: flashes black, hides the background, destroys the menu UI, schedules the
    /// unload of the menu assets and starts the online game with the joined room in community mode.
    /// </summary>
    private void gotoCommunityGame() {
        EffectFlashColor.create(0x000000, 60);
        UI_Background.hide();
        this.ui.destroy();
        UI_MainMenuBase.unloadMainMenuFlaAfterDelay();
        MultiplayerLevelScene.StartOnlineMultiplayerGame(this.logicOnlineCommunity.myRoom, MultiplayerModeEnum.OnlineWithCommunity);
    }

    /// <summary>
    /// True while the main timeline has not yet reached its target frame.
    /// </summary>
    public bool isPlayingAnim() {
        if(this.logicGoto.isOnFrame()) {
            return false;
        }else{
            return true;
        }
    }

    public LogicOnlineCommunity LogicCommunity {
        get {
            return this.logicOnlineCommunity;
        }
    }

    /// <summary>
    /// Child clips are looked up by name on each access rather than cached.
    /// </summary>
    public MovieClip mcEnterPassword {
        get { return (MovieClip)visual.getChildByName("mcEnterPassword"); }
    }

    public MovieClip mcCreateRoom {
        get { return (MovieClip)visual.getChildByName("mcCreateRoom"); }
    }

    public MovieClip mcViewCommunitySearch {
        get { return (MovieClip)visual.getChildByName("viewCommunitySearch"); }
    }

    public MovieClip communityRoomListMc {
        get { return (MovieClip)visual.getChildByName("communityRoomListMc"); }
    }

    public MovieClip communityRoomListHeaderMc {
        get { return (MovieClip)visual.getChildByName("communityRoomListHeaderMc"); }
    }

    /// <summary>
    /// Lives inside the header clip, not directly on the visual.
    /// </summary>
    public TextField numRoomTxt {
        get { return (TextField)communityRoomListHeaderMc.getChildByName("numRoomTxt"); }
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
