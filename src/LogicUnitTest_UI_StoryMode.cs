/// <summary>
/// Drives the story-mode menus and map automatically by injecting control actions through the
/// players' debug bypass. Each update first clears every player's bypassed input and rescans
/// UIBase.manager.actorList for the known screens. It acts only on a pass where the three-unit
/// SimpleTimer completes. On such a pass it takes the first open screen in a fixed priority order
/// and sends one action suited to it, usually stepping DOWN to a target button and confirming. On
/// the map it also writes movement directly into boat and helicopter controls for specific map
/// logic types.
/// </summary>
class LogicUnitTest_UI_StoryMode : ActorComponent
{
    public UI_OptionsDebug uiDebug;
    public UI_MainMenu_Intro uiIntro;
    public UI_MainMenu02 uiFirstConsole;
    public UI_MainMenu_StorySelect uiStorySelect;
    public UI_Map uiMap;
    public UI_GameOver uiGameOver;
    public UI_GameOver_FakeTillItsOver uiGameOverFake;
    public UI_PauseNew uiPauseNew;
    public UI_OptionsNew uiOptionNews;
    public UI_OptionsMap uiOptionsMap;
    public UI_MainMenu_Intro uiMainMenuIntro;

    /// <summary>
    /// Gates the automated actions: update acts only on the pass where this timer completes, then
    /// resets it.
    /// </summary>
    public SimpleTimer simpleTimer = new SimpleTimer();
    /// <summary>
    /// Holds only UI_CONFIRM, so randomInput always sends a confirm.
    /// </summary>
    public VectorFlash<ModelControlAction> randomActions = new VectorFlash<ModelControlAction>();
    /// <summary>
    /// The constructor fills this with ten copies each of LEFT, RIGHT, UP, DOWN and UI_CONFIRM plus
    /// one UI_OPTIONS. That makes 51 entries, so UI_OPTIONS is one entry in 51.
    /// </summary>
    public VectorFlash<ModelControlAction> randomMapActions = new VectorFlash<ModelControlAction>();
    public VectorFlash<ModelControlAction> randomStoryActions = new VectorFlash<ModelControlAction>();

    LogicMapIndustry_Entry logicIndustryEntry;
    LogicMapVolcan_Entry logicVolcanEntry;
    LogicMapIndustry_Part2 logicIndustryPart2;
    LogicMapIndustry_Part3 logicIndustryPart3;
    /// <summary>
    /// Counts passes for the helicopter collision toggle. updateIndustryPart2 and
    /// updateIndustryPart3 share the same counter.
    /// </summary>
    int numWait = 0;

    /// <summary>
    /// Target chapter for the story select screen; NULL means none has been chosen yet. update sets
    /// it back to NULL on a timed pass where no earlier screen matched.
    /// </summary>
    public ModelChapter modelChapterToGo = ModelChapterEnum.NULL;
    public LogicUnitTest_UI_StoryMode() : base()
    {
        this.simpleTimer.waitMax = 3f;
        this.randomActions.push(ModelControlActionEnum.UI_CONFIRM);
        for (int i = 0; i < 10; i++)
        {
            this.randomMapActions.push(ModelControlActionEnum.LEFT);
            this.randomMapActions.push(ModelControlActionEnum.RIGHT);
            this.randomMapActions.push(ModelControlActionEnum.UP);
            this.randomMapActions.push(ModelControlActionEnum.DOWN);
            this.randomMapActions.push(ModelControlActionEnum.UI_CONFIRM);
        }
        this.randomMapActions.push(ModelControlActionEnum.UI_OPTIONS);

        // Three rounds of LEFT, RIGHT, UI_NEXT and UI_PREVIOUS, followed by one UI_CONFIRM, for 13
        // entries.
        for (int i = 0; i < 3; i++)
        {
            this.randomStoryActions.push(ModelControlActionEnum.LEFT);
            this.randomStoryActions.push(ModelControlActionEnum.RIGHT);
            this.randomStoryActions.push(ModelControlActionEnum.UI_NEXT);
            this.randomStoryActions.push(ModelControlActionEnum.UI_PREVIOUS);
        }
        this.randomStoryActions.push(ModelControlActionEnum.UI_CONFIRM);
        return;
    }
    public override void update()
    {
        base.update();
        // Clearing first means an action injected on one pass is gone by the next update,
        // including passes where the timer blocks new input.
        this.clearInputAllPlayer();
        // All screen references are rebuilt from the current actor list before anything is
        // decided.
        this.setUi();
        this.simpleTimer.update();
        if (!this.simpleTimer.isCompleted()) return;
        this.simpleTimer.reset();

        // An open debug options screen suppresses all automated input.
        if (this.uiDebug != null) return;


        if (this.uiIntro != null)
        {
            // Waits until the intro is listening for input before skipping to the main menu.
            if (!this.uiIntro.isListeningToInput) return;
            this.uiIntro.skipToMainMenu();
            return;
        }
        if (this.uiGameOver != null)
        {
            // Game over gets any action from the full set, chosen at random.
            this.passInput(ModelControlActionEnum.ALL.pickRandom());
            return;
        }
        if (this.uiGameOverFake != null)
        {
            // Confirms until hasFinishNoes is true, then sends nothing while this screen stays
            // open.
            if (!uiGameOverFake.hasFinishNoes)
            {
                passInput(ModelControlActionEnum.UI_CONFIRM);
            }
            return;
        }
        if (this.uiPauseNew != null)
        {
            this.updatePauseNew();
            return;
        }
        if (this.uiOptionNews != null)
        {
            this.updateOptionsNews();
            return;
        }
        if (this.uiOptionsMap != null)
        {
            this.updateOptionsMap();
            return;
        }

        if (this.uiMap != null)
        {
            this.updateMap();
            return;
        }

        if (this.uiFirstConsole != null)
        {
            this.updateFirstConsole();
            return;
        }
        if (this.uiStorySelect != null)
        {
            this.updateStorySelect();
            return;
        }
        // Reached only when none of the screens above is open, so the next visit to story select
        // draws a new random chapter.
        modelChapterToGo = ModelChapterEnum.NULL;

        if (this.uiMainMenuIntro !=null)
        {
            this.passInput(ModelControlActionEnum.ALL.pickRandom() );
            return;
        }
    }
    private void setUi()
    {
        // Every reference is cleared, then each keeps the first actor of its type in list order.
        // One actor can fill more than one slot; for example, a UI_MainMenu_Intro fills both
        // uiIntro and uiMainMenuIntro.
        VectorFlash<Actor> actors = UIBase.manager.actorList;
        this.uiFirstConsole = null;
        this.uiIntro = null;
        this.uiStorySelect = null;
        this.uiMap = null;
        this.uiGameOver = null;
        this.uiGameOverFake = null;
        this.uiPauseNew = null;
        this.uiOptionNews = null;
        this.uiOptionsMap = null;
        this.uiMainMenuIntro = null;
        this.uiDebug = null;
        for (int i = 0; i < actors.length; i++)
        {
            if (this.uiIntro == null)
            {
                this.uiIntro = actors[i] as UI_MainMenu_Intro;
            }
            if (this.uiDebug == null)
            {
                this.uiDebug = actors[i] as UI_OptionsDebug;
            }
            if (this.uiFirstConsole == null)
            {
                this.uiFirstConsole = actors[i] as UI_MainMenu02;
            }
            if (this.uiStorySelect == null)
            {
                this.uiStorySelect = actors[i] as UI_MainMenu_StorySelect;
            }
            if (this.uiMap == null)
            {
                this.uiMap = actors[i] as UI_Map;
            }
            if (this.uiGameOver == null)
            {
                this.uiGameOver = actors[i] as UI_GameOver;
            }
            if (this.uiGameOverFake == null)
            {
                this.uiGameOverFake = actors[i] as UI_GameOver_FakeTillItsOver;
            }
            if (this.uiPauseNew == null)
            {
                this.uiPauseNew = actors[i] as UI_PauseNew;
            }
            if (this.uiOptionNews == null)
            {
                this.uiOptionNews = actors[i] as UI_OptionsNew;
            }
            if (this.uiOptionsMap == null)
            {
                this.uiOptionsMap = actors[i] as UI_OptionsMap;
            }
            if (this.uiMainMenuIntro == null)
            {
                this.uiMainMenuIntro = actors[i] as UI_MainMenu_Intro;
            }
        }
    }
    private void updateFirstConsole()
    {
        // Nothing is sent while the party option is selected. Otherwise DOWN is pressed until
        // storyModeBtn is selected, and then that button is confirmed.
        if (!this.uiFirstConsole.isPartySelected())
        {
            if (this.uiFirstConsole.buttonGroup.selectedButton == this.uiFirstConsole.storyModeBtn)
            {
                this.passInput(ModelControlActionEnum.UI_CONFIRM);
                return;
            }
            else
            {
                this.passInput(ModelControlActionEnum.DOWN);
                return;
            }
        }
    }
    private void updateMap()
    {


        // The boat overrides below run before the area-specific branches. They stay in effect even
        // on passes where a random map action is also sent.
        this.setLogic();

        if (this.logicIndustryEntry != null)
        {
            if (this.logicIndustryEntry.introTunnel.boat != null)
            {
                // The boat is detached from the controller and moveInput.x is held at 1. The
                // volcano boat below is held at -1 and set to always jump.
                this.logicIndustryEntry.introTunnel.boat.boatControl.isListenToController = false;
                this.logicIndustryEntry.introTunnel.boat.boatControl.moveInput.x = 1f;
            }
        }
        if (this.logicVolcanEntry != null)
        {
            if (this.logicVolcanEntry.boat != null)
            {
                this.logicVolcanEntry.boat.boatControl.isListenToController = false;
                this.logicVolcanEntry.boat.boatControl.moveInput.x = -1f;
                this.logicVolcanEntry.boat.boatControl.DEBUG_isAlwaysJump = true;
            }
        }
        if (this.logicIndustryPart2 != null)
        {
            // In part 2 no random map action is sent; the helicopter is steered instead.
            this.updateIndustryPart2();
            return;
        }
        if (this.logicIndustryPart3 != null)
        {
            bool hasControlBack = this.updateIndustryPart3();
            // Random map input stays blocked until updateIndustryPart3 returns true, which happens
            // once its rescue trigger is disabled.
            if (!hasControlBack ) return;
        }
        this.passInput(this.randomMapActions.pickRandom());
    }
    private void updateIndustryPart2()
    {
        Helico helico = this.logicIndustryPart2.logicHelico.helico;
        // Each guard returns before touching the controls. The controls are written only when the
        // helicopter exists, its control and the helicopter logic are enabled, and its animation
        // is present and visible.
        if (helico == null) return;
        if (!helico.helicoControl.enabled) return;
        if (!this.logicIndustryPart2.logicHelico.enabled) return;
        if (helico.renderComponent.animView.anim == null) return;
        if (!helico.renderComponent.animView.anim.visible) return;

            // With controller input and input reset switched off, moveInput becomes the unit
            // vector from the helicopter to (258, 1030). For example, a helicopter at (258, 1000)
            // gives (0, 30), which normalizes to (0, 1).
            helico.helicoControl.resetInputIfNotListen = false;
            helico.helicoControl.isListeningToInput = false;
            helico.helicoControl.moveInput.x =258f - helico.px;
            helico.helicoControl.moveInput.y =1030f- helico.py;
            helico.helicoControl.moveInput.normalize(1f);
            // numWait counts passes that reach this point. Collisions flip on the pass where it
            // exceeds 100, then the count restarts at 1, so after the first flip they toggle every
            // 101 passes.
            if (this.numWait > 100)
            {
                helico.helicoCollisionsPhysic.enabled = !helico.helicoCollisionsPhysic.enabled;
                this.numWait = 0;
            }
            this.numWait++;

    }
    private bool updateIndustryPart3()
    {
        Helico helico = this.logicIndustryPart3.helico;
        // Returning true lets updateMap fall through to a random map action once the rescue
        // trigger is disabled. Every other return here is false, which blocks it.
        if (!this.logicIndustryPart3.logicRescueTrigger.enabled)
        {
            return true;
        }
        if (helico ==null) return false;

        if (!helico.helicoControl.enabled) return false;
        if (!this.logicIndustryPart3.logicIntro.introEnded) return false;
        if (helico.renderComponent.animView.anim == null) return false;
        if (!helico.renderComponent.animView.anim.visible) return false;
       
        
        helico.helicoControl.resetInputIfNotListen = false;
        helico.helicoControl.isListeningToInput = false;
        // Steers toward logicRescueTrigger.landingPos the same way part 2 steers toward its fixed
        // point.
        helico.helicoControl.moveInput.x = this.logicIndustryPart3.logicRescueTrigger.landingPos.x - helico.px;
        helico.helicoControl.moveInput.y = this.logicIndustryPart3.logicRescueTrigger.landingPos.y - helico.py;
        helico.helicoControl.moveInput.normalize(1f);
        // With a threshold of 50, collisions and controller listening flip together every 51
        // passes after the first flip.
        if (this.numWait > 50)
        {
            helico.helicoCollisionsPhysic.enabled = !helico.helicoCollisionsPhysic.enabled;
            helico.helicoControl.isListeningToInput = !helico.helicoControl.isListeningToInput;
            this.numWait = 0;
        }
        this.numWait++;


        return false;

    }
    private void setLogic()
    {
        // The same logicMap is cast to each area type. A failed as-cast leaves that reference
        // null, which is the condition updateMap tests.
        this.logicIndustryEntry = uiMap.mapScene.actorGameLogic.fxMap.logicMap as LogicMapIndustry_Entry;
        this.logicVolcanEntry = uiMap.mapScene.actorGameLogic.fxMap.logicMap as LogicMapVolcan_Entry;
        this.logicIndustryPart2 = uiMap.mapScene.actorGameLogic.fxMap.logicMap as LogicMapIndustry_Part2;
        this.logicIndustryPart3 = uiMap.mapScene.actorGameLogic.fxMap.logicMap as LogicMapIndustry_Part3;


    }
    private void updateStorySelect()
    {
        // A target chapter is drawn once and kept until update resets it to NULL.
        if (this.modelChapterToGo.isNull)
        {
            this.modelChapterToGo = ModelChapterEnum.ALL.pickRandom();
        }
        ModelChapter modelChapterSelected = this.uiStorySelect.getModelChapterSelected();
        // Nothing is sent while no valid chapter is selected.
        if (modelChapterSelected == null) return;
        if (modelChapterSelected.isNull) return;
       
        
        // Moves one step per timed pass toward the target by comparing preview frames. For
        // example, if the selected chapter has frame 2 and the target has frame 5, RIGHT is sent.
        // When the frames are equal, the selection is confirmed.
        if (modelChapterSelected.getFrameOfPreview() < this.modelChapterToGo.getFrameOfPreview())
        {
            this.passInput(ModelControlActionEnum.RIGHT);
            return;
        }
        if (modelChapterSelected.getFrameOfPreview() > this.modelChapterToGo.getFrameOfPreview())
        {
            this.passInput(ModelControlActionEnum.LEFT);
            return;
        }
        this.passInput(ModelControlActionEnum.UI_CONFIRM);
    }
    private void updatePauseNew()
    {
        // Walks DOWN to exitBtn and then confirms it. At checkpoint TOWER_BOSS_3, UI_BACK is sent
        // instead of the confirm.
        if (this.uiPauseNew.buttonGroup.selectedButton == this.uiPauseNew.exitBtn)
        {
            if (this.uiPauseNew.PausedModelStoryCheckpoint == ModelStoryCheckpointEnum.TOWER_BOSS_3)
            {
                this.passInput(ModelControlActionEnum.UI_BACK);
            }
            else
            {
                this.passInput(ModelControlActionEnum.UI_CONFIRM);
            }
        }
        else
        {
            this.passInput(ModelControlActionEnum.DOWN);
        }
    }
    private void updateOptionsNews()
    {
        // Presses DOWN until closeBtn is selected, then confirms it.
        if (this.uiOptionNews.buttonGroup.selectedButton == this.uiOptionNews.closeBtn)
        {
            this.passInput(ModelControlActionEnum.UI_CONFIRM);
        }
        else
        {
            this.passInput(ModelControlActionEnum.DOWN);
        }
    }
    private void updateOptionsMap()
    {
        // Presses DOWN until backtotitleBtn is selected, then confirms it.
        if (this.uiOptionsMap.buttonGroup.selectedButton == this.uiOptionsMap.backtotitleBtn)
        {
            this.passInput(ModelControlActionEnum.UI_CONFIRM);
        }
        else
        {
            this.passInput(ModelControlActionEnum.DOWN);
        }
    }
    private void randomInput()
    {
        // Sends one entry of randomActions to one randomly picked player.
        MetaPlayer randomPlayer = PlayerManager.instance.metaPlayers.pickRandom();
        ModelControlAction randomAction = this.randomActions.pickRandom();
        randomPlayer.DEBUG_ByPassAction(randomAction);
    }
    public void passInput(ModelControlAction modelControl)
    {
        // Unlike the challenge components, only one randomly picked player receives the action.
        MetaPlayer randomPlayer = PlayerManager.instance.metaPlayers.pickRandom();
        randomPlayer.DEBUG_ByPassAction(modelControl);
    }
    public void clearInputAllPlayer()
    {
        // Drops any bypassed action on every player, whichever player received it.
        for (int i = 0; i < PlayerManager.instance.metaPlayers.length; i++)
        {
            PlayerManager.instance.metaPlayers[i].DEBUG_ClearByPassInput();
        }
    }
}
