/// <summary>
/// Runs an automated online-challenge test. Like the local variant, it owns a UI helper and a
/// gameplay helper, adds them to its actor in start and ticks them from update. It sets the global
/// VersionInfo.DEBUG_DisableInactivityCheckOnline flag when constructed and clears it in destroy.
/// While a level with an ActorNormalLevelLogic is running, a SimpleTimer counts down. When the
/// timer completes, every player receives UI_PAUSE and the timer is rearmed with a new random
/// length. Outside a scene the timer is held at its start.
/// </summary>
class LogicUnitTestChallengeOnline : ActorComponent
{
    public LogicUnitTest_UI_GoingToChallengeOnline logicUI;
    public LogicUnitTest_SomehowIntelligent logicGameplay4PlayersSomehowInteligent;
    public SimpleTimer simpleTimer;

    public bool autoDisconnectRandom = true;
    const int MINUTE = 3600;
    const int MINUTERANDOM = 3;

    public LogicUnitTestChallengeOnline() : base()
    {
        this.logicUI = new LogicUnitTest_UI_GoingToChallengeOnline();
        this.logicGameplay4PlayersSomehowInteligent = new LogicUnitTest_SomehowIntelligent();

        this.simpleTimer = new SimpleTimer();
        // The wait is 60 plus MINUTE × random × MINUTERANDOM. For example, a random value of 0.5
        // gives 60 + 3600 × 0.5 × 3 = 5460 SimpleTimer units.
        this.simpleTimer.waitMax = 60f + MINUTE *  MathFlash.random() * MINUTERANDOM;
        this.simpleTimer.reset();

        this.logicUI.enabled = false;
        this.logicGameplay4PlayersSomehowInteligent.enabled = false;
        this.logicGameplay4PlayersSomehowInteligent.hasToForce4Players = false;
        this.logicGameplay4PlayersSomehowInteligent.growingUpInHP = false;

        this.autoDisconnectRandom = true;
        // This is a global flag, so it stays set for every online check until destroy clears it.
        VersionInfo.DEBUG_DisableInactivityCheckOnline = true;
    }
    public override void start()
    {
        base.start();
        this.actor.addComponent(this.logicUI);
        this.actor.addComponent(this.logicGameplay4PlayersSomehowInteligent);
    }
    public override void destroy()
    {
        base.destroy();
        if (this.logicUI != null) this.logicUI.destroyAndRemoveFromActor();
        if (this.logicGameplay4PlayersSomehowInteligent != null) this.logicGameplay4PlayersSomehowInteligent.destroyAndRemoveFromActor();

        this.logicGameplay4PlayersSomehowInteligent = null;
        this.logicUI = null;
        VersionInfo.DEBUG_DisableInactivityCheckOnline = false;
    }
    public override void update()
    {
        base.update();
        this.logicUI.update();
        if (!MainGame.instance.gameSceneManager.hasAScene)
        {
            // Resetting on every tick without a scene means the countdown starts from zero once a
            // scene appears.
            this.simpleTimer.reset(); 
            return;
        }

        ActorNormalLevelLogic actorLogic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (actorLogic != null)
        {
            this.logicGameplay4PlayersSomehowInteligent.update();
            this.checkToTryToQuit();
            return;
        }
    }
    private void checkToTryToQuit()
    {
        // With autoDisconnectRandom off, the timer is neither advanced nor rearmed, so the pause
        // is never sent.
        if (!this.autoDisconnectRandom) return;
        this.simpleTimer.update();
        if (!this.simpleTimer.isCompleted())return;
        // UI_PAUSE reaches every player at once through passInput. The next wait is drawn with the
        // same formula the constructor uses.
        this.passInput(ModelControlActionEnum.UI_PAUSE);
        this.simpleTimer.waitMax = 60f + MINUTE * MathFlash.random() * MINUTERANDOM;
        this.simpleTimer.reset();

    }
    public void passInput(ModelControlAction modelControl)
    {
        for (int i = 0; i < PlayerManager.instance.metaPlayers.length; i++)
        {
            MetaPlayer randomPlayer = PlayerManager.instance.metaPlayers[i];
            randomPlayer.DEBUG_ByPassAction(modelControl);
        }
    }
}
