/// <summary>
/// Randomly exercises the practice screen with injected inputs. Each update clears every player's
/// bypass input, rescans UIBase.manager, and stops if the debug options screen is open. While a
/// UI_Practice screen is present, each completion of simpleTimer (waitMax 3) sends one action drawn
/// from a weighted list to a random meta-player. With only the main menu found, or no known screen,
/// nothing is sent.
/// </summary>
public class LogicUnitTest_UI_Practice : ActorComponent
{
    public UI_OptionsDebug uiDebug;
    public UI_Practice uiPractice;
    public UI_MainMenu02 uiMainMenu;
    public SimpleTimer simpleTimer = new SimpleTimer();
	public VectorFlash<ModelControlAction> randomActions = new VectorFlash<ModelControlAction>();

public LogicUnitTest_UI_Practice()
	{
		this.simpleTimer.waitMax = 3f;
        // The list gets five copies of the add/remove-song action, then a random number of copies
        // of one direction chosen once, then one UI_CONFIRM. For example, random() 0.4 gives
        // ceilInt(6) = 6 copies, making 12 entries, so add/remove is picked 5 times in 12. The
        // direction stays fixed for this component's life.
        this.feedListWithAction(5, ModelControlActionEnum.UI_ADD_REMOVE_SONG_PLAYLIST);
        this.feedListWithAction(MathFlash.ceilInt(MathFlash.random() * 15), MathFlash.random() < 0.5f ? ModelControlActionEnum.DOWN : ModelControlActionEnum.UP);
		this.randomActions.push(ModelControlActionEnum.UI_CONFIRM);
	}
    void feedListWithAction(int count, ModelControlAction mAction) {
        // A count of zero or less pushes nothing.
        for (int i = 0; i < count; i++)
		{
            this.randomActions.push(mAction);
		}
    }

public override void update()
	{
		base.update();

		this.clearInputAllPlayer();
        this.setUi();
        

        if (this.uiDebug != null) {

		return;
		}

        if (this.uiPractice != null) {
            // simpleTimer only advances inside checkToPickRandomInput, so it counts only updates
            // that happen while the practice screen is present.
            this.checkToPickRandomInput();
		    return;
        }

        if (this.uiMainMenu != null) {
            
		    return;
        }
    }

void setUi() {
        VectorFlash<Actor> actorList = UIBase.manager.actorList;
        this.uiPractice = null;
        this.uiDebug = null;
        this.uiMainMenu = null;
		// Every field is nulled before the scan, and the guards keep the first actor of each type
		// in list order.
		for (int i = 0; i < actorList.length; i++)
		{
            if (this.uiPractice == null) this.uiPractice = (actorList[i] as UI_Practice);
			if (this.uiDebug == null) this.uiDebug = (actorList[i] as UI_OptionsDebug);
            if (this.uiMainMenu == null) this.uiMainMenu = (actorList[i] as UI_MainMenu02);
		}
	}

    void updateFirstConsole() {
            if (this.uiMainMenu.buttonGroup.selectedButton != this.uiMainMenu.playlistBtn) {
                    this.passInput(ModelControlActionEnum.DOWN);
                    return;
            }
            this.passInput(ModelControlActionEnum.UI_CONFIRM); 
    }

	public void passInput(ModelControlAction modelControl)
	{
		MetaPlayer mPlayer = PlayerManager.instance.metaPlayers.pickRandom();
		
		mPlayer.DEBUG_ByPassAction(modelControl);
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
		// Picks the player and the action independently, so every entry in randomActions is
		// equally likely to be chosen. The chance of each action therefore follows how many copies
		// of it the list holds.
		ModelControlAction mAction = this.randomActions.pickRandom();

		mPlayer.DEBUG_ByPassAction(mAction);
	}

	public void clearInputAllPlayer()
	{
		// Every player is cleared each update, so an action sent on a timer completion stays set
		// only until the next update's clear.
		for (int i = 0; i < PlayerManager.instance.metaPlayers.length; i++)
		{
			PlayerManager.instance.metaPlayers[i].DEBUG_ClearByPassInput();
		}
	}

}
