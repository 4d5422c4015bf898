/// <summary>
/// Walks the menus toward the local challenge mode by injecting fake inputs through
/// MetaPlayer.DEBUG_ByPassAction. Each update clears every player's bypass input, rescans
/// UIBase.manager for known screens, and acts on the first match in priority order. An open debug
/// options screen halts everything. On the main menu it presses DOWN until the challenge button is
/// selected, then confirms. On the challenge menu it does the same for the local couch button. Any
/// new-content popup is confirmed.
/// </summary>
public class LogicUnitTest_UI_GoingToChallengeLocal : ActorComponent
{
    public UI_OptionsDebug uiDebug;
    public UI_MainMenu02 uiFirstConsole;
    public UI_MainMenu02_Challenge uiArcade;

    public UI_PopUpNew uiPopupNew;
    
    public SimpleTimer simpleTimer = new SimpleTimer();
	/// <summary>
	/// Used with simpleTimer by checkToPickRandomInput: each completion of the 3-waitMax timer
	/// sends one random entry, and here the list only holds UI_CONFIRM.
	/// </summary>
	public VectorFlash<ModelControlAction> randomActions = new VectorFlash<ModelControlAction>();

public LogicUnitTest_UI_GoingToChallengeLocal()
	{
		this.simpleTimer.waitMax = 3f;
		this.randomActions.push(ModelControlActionEnum.UI_CONFIRM);
	}

public override void update()
	{
		base.update();

		// The clear runs before any new input is passed, so after it at most one bypass action is
		// set per update.
		this.clearInputAllPlayer();
        this.setUi();
        

        // The debug screen wins even if the other menus are also present; no input is sent while
        // it exists.
        if (this.uiDebug != null) {

		return;
		}

        if (this.uiFirstConsole != null) {
            this.updateFirstConsole();
		    return;
        }



        if (this.uiArcade != null) {
            this.updateArcadeUI();
		    return;
        }
        if (this.uiPopupNew != null) {
            this.updatePopupNew();
		    return;
        }
    }

void setUi() {
        VectorFlash<Actor> actorList = UIBase.manager.actorList;
        this.uiFirstConsole = null;
        this.uiArcade = null;
        this.uiDebug = null;
        this.uiPopupNew = null;
		// All four fields are nulled first, then each actor is tried against every type. The null
		// guards keep the first match of each type in list order.
		for (int i = 0; i < actorList.length; i++)
		{
            if (this.uiFirstConsole == null) this.uiFirstConsole = (actorList[i] as UI_MainMenu02);
            if (this.uiArcade == null) this.uiArcade = (actorList[i] as UI_MainMenu02_Challenge);
            if (this.uiPopupNew == null) this.uiPopupNew = (actorList[i] as UI_PopUpNew);
            if (this.uiDebug == null) this.uiDebug = (actorList[i] as UI_OptionsDebug);
		}
	}

	
	
    void updateFirstConsole() {
        
            // Buttons are compared by reference and only one DOWN is sent per update. A button
            // three steps below the selection is therefore reached after three updates, and the
            // fourth update confirms.
            if (this.uiFirstConsole.buttonGroup.selectedButton != this.uiFirstConsole.challengeModeBtn) {
                this.passInput(ModelControlActionEnum.DOWN);
                return;
            }
            this.passInput(ModelControlActionEnum.UI_CONFIRM);
        
    }
	
	
    void updateArcadeUI() {
        
            // The same stepping as on the first menu, now targeting the local couch button.
            if (this.uiArcade.buttonGroup.selectedButton != this.uiArcade.viewBtnSelector.localCouchBtn) {
                this.passInput(ModelControlActionEnum.DOWN);
                return;
            }
            this.passInput(ModelControlActionEnum.UI_CONFIRM);
        
    }
    void updatePopupNew() {
        
            // Any new-content popup is dismissed with a confirm on the first update it is seen.
            this.passInput(ModelControlActionEnum.UI_CONFIRM);
        
    }

	void checkToPickRandomInput()
	{
		this.simpleTimer.update();
		if (!this.simpleTimer.isCompleted())
		{
			return;
		}
		this.simpleTimer.reset();
		this.randomInput();
	}

	void randomInput()
	{
		MetaPlayer mPlayer = PlayerManager.instance.metaPlayers.pickRandom();
		ModelControlAction mAction = this.randomActions.pickRandom();

		mPlayer.DEBUG_ByPassAction(mAction);
	}

	public void passInput(ModelControlAction modelControl)
	{
		// A new random meta-player is picked on every call, so consecutive steps may come from
		// different players.
		MetaPlayer mPlayer = PlayerManager.instance.metaPlayers.pickRandom();
		
		mPlayer.DEBUG_ByPassAction(modelControl);
	}

	public void clearInputAllPlayer()
	{
		// Every meta-player is cleared, not only the one that last received input, because
		// passInput picks players at random.
		for (int i = 0; i < PlayerManager.instance.metaPlayers.length; i++)
		{
			PlayerManager.instance.metaPlayers[i].DEBUG_ClearByPassInput();
		}
	}

}
