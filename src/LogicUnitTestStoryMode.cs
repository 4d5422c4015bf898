/// <summary>
/// Runs automated story-mode testing: the story UI logic updates every tick, and the gameplay logic
/// updates while an ActorNormalLevelLogic is present. When autoDisconnectRandom is set, a timer
/// sends UI_PAUSE to every player once its wait runs out. The timer advances only during gameplay
/// and resets whenever no scene is loaded, so only unbroken time in a scene reaches the wait.
/// Children are created in the constructor, attached in start and destroyed in destroy.
/// </summary>
class LogicUnitTestStoryMode : ActorComponent
{
    public LogicUnitTestStoryMode()
    {
        logicUI = new LogicUnitTest_UI_StoryMode();
        logicGameplay4PlayersSomehowInteligent = new LogicUnitTest_SomehowIntelligent();

        simpleTimer = new SimpleTimer();
        // With a random value of 0.5 the first wait is 60 + 3600 * 0.5 * 3 + 3600 = 9060.
        simpleTimer.waitMax = 60 + MINUTE * MathFlash.random() * 3 + MINUTE;
        simpleTimer.reset();

        logicUI.enabled = false;
        logicGameplay4PlayersSomehowInteligent.enabled = false;
        logicGameplay4PlayersSomehowInteligent.cannotBeNone = false;
    }

    public bool autoDisconnectRandom = true;

    public LogicUnitTest_UI_StoryMode logicUI;
    public LogicUnitTest_SomehowIntelligent logicGameplay4PlayersSomehowInteligent;

    SimpleTimer simpleTimer;

    /// <summary>
    /// 60 * 60 = 3600, the amount both timer waits are scaled by.
    /// </summary>
    const int MINUTE = 60 * 60;

    public override void destroy()
    {
        base.destroy();
        if (logicUI != null)
        {
            logicUI.destroyAndRemoveFromActor();
        }
        if (logicGameplay4PlayersSomehowInteligent != null)
        {
            logicGameplay4PlayersSomehowInteligent.destroyAndRemoveFromActor();
        }

        logicGameplay4PlayersSomehowInteligent = null;
        logicUI = null;
    }
    public override void start()
    {
        base.start();

        actor.addComponent(logicUI);
        actor.addComponent(logicGameplay4PlayersSomehowInteligent);
    }

    public override void update()
    {
        base.update();

        logicUI.update();

        if (!MainGame.instance.gameSceneManager.hasAScene)
        {
            simpleTimer.reset();
            return;
        }

        // maybe gameplay

        ActorNormalLevelLogic actorLogic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (actorLogic != null)
        {
            logicGameplay4PlayersSomehowInteligent.update();
            checkToTryToQuit();
            return;
        }
    }

    void checkToTryToQuit()
    {
        if (!autoDisconnectRandom) return;

        simpleTimer.update();

        if (!simpleTimer.isCompleted()) return;
        
        // quit
        passInput(ModelControlActionEnum.UI_PAUSE);
        // Later waits scale the random factor by 60 instead of 3 and drop the extra MINUTE, so a
        // value of 0.5 gives 60 + 3600 * 0.5 * 60 = 108060.
        simpleTimer.waitMax = 60 + MINUTE * MathFlash.random() * 60;
        simpleTimer.reset();
    }

    void handleGamePlay(ActorNormalLevelLogic actorLogic)
    {
    }

    public void passInput(ModelControlAction modelControl)
    {
        // The same action goes to every meta player, so one call acts for all of them at once.
        for (var i = 0; i < PlayerManager.instance.metaPlayers.length; i++)
        {
            var metaPlayer = PlayerManager.instance.metaPlayers[i];
            metaPlayer.DEBUG_ByPassAction(modelControl);
        }
    }
}
