/*
 * Runs the local multiplayer join screen. It holds one ViewMultiplayerPlayer per player slot and
 * sets their target x positions so visible slots sit side by side. Outside single player mode it
 * polls for a controller asking to join. A join assigns the controller to the next player and
 * fires callbackOnNewPlayer; screen input is then switched off and turned back on by a wait
 * callback. PlayerManager's PlayerListChanged event refreshes the whole screen, and destroy
 * removes that handler.
 */
using UnityEngine;

public class ViewMultiplayerJoin : ViewBase {

	public LogicGotoFrame logicGoto;

	private LogicGotoFrame logicGotoJoin;

	public Callback callbackOnNewPlayer;

	public MetaPlayer newPlayer;




	ViewMultiplayerPlayer player1View;
	ViewMultiplayerPlayer player2View;
	ViewMultiplayerPlayer player3View;
	ViewMultiplayerPlayer player4View;


    public ViewMultiplayerJoin(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
    {

        ViewButtonTuto leaveView = new ViewButtonTuto(pActor, leaveOkMc);
        leaveView.isKeyBoardIncluded = false;

        ViewButtonTuto joinView = new ViewButtonTuto(pActor, joinOkMc);
        joinView.isKeyBoardIncluded = false;

        logicGoto = new LogicGotoFrame(1, visualMc);
        screen.addComponent(logicGoto);

        player1View = new ViewMultiplayerPlayer(pActor, P1View, ModelPlayerEnum.PLAYER_1);
        player2View = new ViewMultiplayerPlayer(pActor, P2View, ModelPlayerEnum.PLAYER_2);
        player3View = new ViewMultiplayerPlayer(pActor, P3View, ModelPlayerEnum.PLAYER_3);
        player4View = new ViewMultiplayerPlayer(pActor, P4View, ModelPlayerEnum.PLAYER_4);


        // The handler is removed in destroy; until then the player manager's event holds a
        // reference to this view.
        PlayerManager.instance.PlayerListChanged += PlayerListChanged;

        logicGotoJoin = new LogicGotoFrame(1, joinMc);
        logicGotoJoin.autoSetVisible = false;
        screen.addComponent(logicGotoJoin);

        jointextMc.gotoAndStop(1);
        
        // refresh runs before the two quickGoto calls, so both goto logics already hold the frames
        // for the current player count.
        refresh();

        logicGoto.quickGoto();
        logicGotoJoin.quickGoto();
    }

	private void PlayerListChanged()
	{
		this.screen.refresh();
	}

    override public void destroy()
    {
        base.destroy();

        PlayerManager.instance.PlayerListChanged -= PlayerListChanged;
    }

	override public void refresh() {
		base.refresh();

        int numPlayer = PlayerManager.instance.getNumLocalPlayers();

		ModelPlayer modelLocalPlayer = ModelPlayerEnum.PLAYER_1;
		for (int i = 0; i < ModelPlayerEnum.getPlayerMaxPerGame(); ++i)
		{
			MetaPlayer modelPlayer = PlayerManager.instance.getFromModel(ModelPlayerEnum.getFromIndex(i));
			if (modelPlayer.modelPlayerType.isLocal())
			{
				modelLocalPlayer = modelPlayer.modelPlayer;
			}
		}

		if (!MainGame.m_singlePlayerMode) {
			this.joinMc.visible = true;
			this.updateJoinTextColor();
			this.updateJoinFrame();
		} else {
			this.joinMc.visible = false;
		}

		// Slots are packed left to right from player 1's x, and each visible slot pushes the next
		// target 46 units further. With players 1 and 3 visible and player 2 hidden, players 2 and
		// 3 both target x+46 and player 4 targets x+92.
		float refVisualX = player1View.visualMc.x;
		
		if (player1View.isVisible())
		{
			refVisualX += this.stepBetweenPlayer();
		}
		player2View.xGoto = refVisualX ;


		if (player2View.isVisible())
		{
			refVisualX += this.stepBetweenPlayer();
		}
		player3View.xGoto = refVisualX ;

		if (player3View.isVisible())
		{
			refVisualX += this.stepBetweenPlayer();
		}
		player4View.xGoto = refVisualX ;


		// This runs last because it can change joinMc visibility again after the branch above set
		// it.
		this.refreshMoreControllers();

    }


	// System to support automatically add controllers on joystick plugged.
	// This is particulary usefull in split screen.
	private void refreshMoreControllers() {
		// Returns early when the visual has no moreControllers child, leaving joinMc as refresh
		// set it.
		if (this.moreControllers == null) return;

		AUTO_PLUG_CONTROLLERS.PATCH_forceSingleLine = false;
		AUTO_PLUG_CONTROLLERS.lineSpacing = 15;
		this.moreControllers.visible = this.shouldShowAddMoreControllers();
		// This overrides the visibility chosen in refresh, in single player mode too, so that the
		// join prompt shows exactly when the hint is hidden.
		this.joinMc.visible = !this.moreControllers.visible;

	}
	public TextField AUTO_PLUG_CONTROLLERS { 
		get { return this.moreControllers.getChildByName("AUTO_PLUG_CONTROLLERS") as TextField; }
	}

	/// <summary>
	/// The hint shows only when the keyboard was the last input used and fewer than two local
	/// players are present.
	/// </summary>
	bool shouldShowAddMoreControllers() {

		// don't show if we're using joysticks to control the game.
		if (!InputManager.hasUsedKeyboardLast) return false;

		if (PlayerManager.instance.getNumLocalPlayers() >= 2) return false;

		return true;
	}
    
	private void updateJoinTextColor() 
	{
		ModelPlayer unusedPlayer =  getFirstUnused();
		// Text frames are the player id minus one, so the first hidden slot decides the prompt's
		// look; with player 2 free the prompt uses frame 1.
		this.jointextMc.gotoAndStop(unusedPlayer.playerId - 1);
	}

	/// <summary>
	/// Slots are checked in order. Player 1 always reports visible, so the result is player 2, 3 or
	/// 4, or ModelPlayerEnum.NULL once all four are visible.
	/// </summary>
	public ModelPlayer getFirstUnused() {
		if (!player1View.isVisible() ) return player1View.modelPlayer;
		if (!player2View.isVisible()) return player2View.modelPlayer;
		if (!player3View.isVisible()) return player3View.modelPlayer;
		if (!player4View.isVisible()) return player4View.modelPlayer;


		return ModelPlayerEnum.NULL;
	}
    

	public int getNumVisible() 
	{
		int i = 0;
		if (player1View.isVisible()) i++;
		if (player2View.isVisible()) i++;
		if (player3View.isVisible()) i++;
		if (player4View.isVisible()) i++;

        return i;
	}
    private void updateJoinFrame() 
	{
		// Maps the visible count to join clip frames 1, 31, 61 and 75 for one to four players;
		// each comparison counts the visible slots again.
		if (this.getNumVisible() == 1) this.logicGotoJoin.frame = (1);
		if (this.getNumVisible() == 2) this.logicGotoJoin.frame = (31);


        if (this.getNumVisible() == 3) this.logicGotoJoin.frame = (61);
		if (this.getNumVisible() == 4) this.logicGotoJoin.frame = (75);
    }

    public MovieClip moreControllers { 
		get { return this.visual.getChildByName("moreControllers") as MovieClip;  }
	}


	public MovieClip leaveMc {
		get { return this.joinMc.getChildByName ("leaveMc") as MovieClip; }
	}
	public MovieClip leaveOkMc {
		get { return this.leaveMc.getChildByName ("okMc") as MovieClip; }
	}

	public MovieClip joinMc {
		get { return this.visual.getChildByName ("joinMc") as MovieClip; }
	}
	public MovieClip joinOkMc {
		get { return joinMc.getChildByName ("okMc") as MovieClip; }
	}

    public MovieClip jointextMc {
        get { return joinMc.getChildByName ("textMc") as MovieClip; }
    }


    public MovieClip P1View {
        get { return this.visual.getChildByName("P1View") as MovieClip; }
    }
    public MovieClip P2View
    {
        get { return this.visual.getChildByName("P2View") as MovieClip; }
    }
    public MovieClip P3View
    {
        get { return this.visual.getChildByName("P3View") as MovieClip; }
    }
    public MovieClip P4View
    {
        get { return this.visual.getChildByName("P4View") as MovieClip; }
    }

    int stepBetweenPlayer() {
		return 46;
	}
    
	int leaveOffset() {
		return 100;
	}

	public override void update()
	{
		base.update();

		// While the screen is not listening to input or a popup is open, neither the join poll nor
		// the F1 path runs.
		if (!this.screen.isListeningToInput) return;

		if (UIBase.hasAPopupUI()) return;

		if (!MainGame.m_singlePlayerMode)
		{
			this.checkForNewController();
		}

		// F1 adds a player with no controller (id -1) and refreshes; the add does nothing once
		// every player is active.
		if (KeyManager.IsKeyPressed(Keyboard.F1))
		{
			this.DEBUG_AddController();
			this.refresh();
		}
	}
	
	public bool checkForNewController() {
		int controllerId = InputManager.newPlayerWantsToJoinWithStartOrAButton();

		// A result of -1 means no controller asked to join.
		if (controllerId == -1) return false;

        onNewPlayer(controllerId);

        // onNewPlayer has just enabled input. It is disabled here and turned back on by
        // onSetAsFirstPlayer after a wait of 5.
        screen.enableInput(false);
        screen.refresh();
        CallbackWaitEffect.addWaitCallFctToActor(this.screen, this.onSetAsFirstPlayer, 5);

        return true;
    }

	private void DEBUG_AddController() {
		if (PlayerManager.instance.isAllPlayerActive()) return;

		this.onNewPlayer(-1);
	}
	
	void onNewPlayer(int controllerId) {
		// The returned player is kept in newPlayer, so callbackOnNewPlayer can read who joined.
		newPlayer = PlayerManager.instance.assignControllerToNextPlayer(controllerId);
		
		this.screen.enableInput(true);
        if (callbackOnNewPlayer != null)
        {
            this.callbackOnNewPlayer.call();
        }
	}

    void onSetAsFirstPlayer() {
		this.screen.enableInput(true);
	}


	

}
