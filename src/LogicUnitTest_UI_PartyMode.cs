/// <summary>
/// Drives the main menu into party mode with injected inputs. Each update clears every player's
/// bypass input and rescans UIBase.manager for the main menu and the debug options screen; the
/// debug screen, when present, blocks all input. On the main menu, before isPartySelected reports
/// true, it steps DOWN to the party button and confirms. Afterwards it steps DOWN to the
/// start-party button and confirms. Only one action is sent per update, from a randomly chosen
/// meta-player.
/// </summary>
public class LogicUnitTest_UI_PartyMode : ActorComponent
{
    public UI_OptionsDebug uiDebug;
    public UI_MainMenu02 uiFirstConsole;

    public SimpleTimer simpleTimer = new SimpleTimer();
	/// <summary>
	/// Serves checkToPickRandomInput, which on each completion of simpleTimer at waitMax 3 sends
	/// one random entry; the only entry is UI_CONFIRM.
	/// </summary>
	public VectorFlash<ModelControlAction> randomActions = new VectorFlash<ModelControlAction>();

public LogicUnitTest_UI_PartyMode()
	{
		this.simpleTimer.waitMax = 3f;
		this.randomActions.push(ModelControlActionEnum.UI_CONFIRM);
	}

public override void update()
	{
		base.update();

		// The clear runs before any new action, so at most one bypass action is set after it per
		// update.
		this.clearInputAllPlayer();
        this.setUi();
        

        if (this.uiDebug != null) {

		return;
		}

        if (this.uiFirstConsole != null) {
            this.updateFirstConsole();
		    return;
        }
    }

void setUi() {
        VectorFlash<Actor> actorList = UIBase.manager.actorList;
        this.uiFirstConsole = null;
        this.uiDebug = null;
		// Both fields are nulled before the scan so a closed screen is no longer acted on; the
		// guards keep the first match of each type.
		for (int i = 0; i < actorList.length; i++)
		{
            if (this.uiFirstConsole == null) this.uiFirstConsole = (actorList[i] as UI_MainMenu02);
			if (this.uiDebug == null) this.uiDebug = (actorList[i] as UI_OptionsDebug);
		}
	}

    void updateFirstConsole() {
        // isPartySelected decides which target button is used. The same DOWN-until-selected,
        // then-confirm stepping applies to both phases, one input per update.
        if (!uiFirstConsole.isPartySelected()) {
            if (this.uiFirstConsole.buttonGroup.selectedButton != this.uiFirstConsole.partyBtn) {
                    this.passInput(ModelControlActionEnum.DOWN);
                    return;
            }
            this.passInput(ModelControlActionEnum.UI_CONFIRM);
        }
        else {
            // After party is chosen, the target changes to the start-party button. If it sits one
            // step below the selection, one update sends DOWN and the next confirms.
            if (this.uiFirstConsole.buttonGroup.selectedButton != this.uiFirstConsole.startPartyBtn) {
                    this.passInput(ModelControlActionEnum.DOWN);
                    return;
            }
            this.passInput(ModelControlActionEnum.UI_CONFIRM);
        }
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
		// Each call picks a new random meta-player, so the DOWN and confirm steps may come from
		// different players.
		MetaPlayer mPlayer = PlayerManager.instance.metaPlayers.pickRandom();
		
		mPlayer.DEBUG_ByPassAction(modelControl);
	}

	public void clearInputAllPlayer()
	{
		for (int i = 0; i < PlayerManager.instance.metaPlayers.length; i++)
		{
			// All players are cleared because any of them may have received the last injected
			// input.
			PlayerManager.instance.metaPlayers[i].DEBUG_ClearByPassInput();
		}
	}

}
