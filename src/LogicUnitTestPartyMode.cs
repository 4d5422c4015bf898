/// <summary>
/// Runs an automated party-mode test. It creates a UI helper and a gameplay helper, adds them to
/// its actor in start and advances them by hand from update. The UI helper runs on every tick. The
/// gameplay helper runs only once a scene exists and its logic manager returns an
/// ActorNormalLevelLogic. A SimpleTimer is armed with a random length and reset on every tick while
/// no scene is loaded.
/// </summary>
class LogicUnitTestPartyMode : ActorComponent
{
    public LogicUnitTest_UI_PartyMode logicUI;
    public LogicUnitTest_SomehowIntelligent logicGameplay4PlayersSomehowInteligent;
    SimpleTimer simpleTimer;
    const int MINUTE = 3600;
    public LogicUnitTestPartyMode() : base()
    {
        this.logicUI = new LogicUnitTest_UI_PartyMode();
        this.logicGameplay4PlayersSomehowInteligent = new LogicUnitTest_SomehowIntelligent();
        this.simpleTimer = new SimpleTimer();
        // For example, a random value of 0.2 gives 60 + 3600 × 0.2 × 3 = 2220.
        this.simpleTimer.waitMax = 60f + MINUTE*MathFlash.random()*3f;
        this.simpleTimer.reset();
        
        // Both helpers are disabled, so they advance only through the calls in update.
        this.logicUI.enabled = false;
        this.logicGameplay4PlayersSomehowInteligent.enabled = false;
        // growingUpInHP is left at the helper's own default, unlike the local challenge, which
        // sets it to true.
        this.logicGameplay4PlayersSomehowInteligent.cannotBeNone = false;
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
        // Base teardown runs first. Each helper is then removed from the actor and its reference
        // cleared.
        if (this.logicUI != null) this.logicUI.destroyAndRemoveFromActor();
        if (this.logicGameplay4PlayersSomehowInteligent != null) this.logicGameplay4PlayersSomehowInteligent.destroyAndRemoveFromActor();

        this.logicGameplay4PlayersSomehowInteligent = null;
        this.logicUI = null;
    }
    public override void update()
    {
        base.update();
        this.logicUI.update();
        if (!MainGame.instance.gameSceneManager.hasAScene)
        {
            // The timer is held at its start for as long as no scene is loaded.
            this.simpleTimer.reset(); 
            return;
        }

        ActorNormalLevelLogic actorLogic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (actorLogic != null)
        {
            this.logicGameplay4PlayersSomehowInteligent.update();
            return;
        }

    }
    private void handleGamePlay(ActorNormalLevelLogic actorLogic)
    {
    }
}
