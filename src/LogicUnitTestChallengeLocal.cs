/// <summary>
/// Runs an automated local-challenge test. It attaches two helper components to its own actor and
/// ticks them itself. The UI helper advances on every update. The gameplay helper advances only
/// when a scene is loaded and that scene's logic manager holds an ActorNormalLevelLogic. destroy
/// removes both helpers from the actor and drops the references.
/// </summary>
class LogicUnitTestChallengeLocal : ActorComponent
{
    public LogicUnitTest_UI_GoingToChallengeLocal logicUI;
    public LogicUnitTest_SomehowIntelligent logicGameplay4PlayersSomehowInteligent;
    public LogicUnitTestChallengeLocal() : base()
    {
        // Both helpers are created disabled and are only added to the actor in start. They advance
        // solely through the explicit update calls below.
        this.logicUI = new LogicUnitTest_UI_GoingToChallengeLocal();
        this.logicGameplay4PlayersSomehowInteligent = new LogicUnitTest_SomehowIntelligent();

        this.logicUI.enabled = false;
        this.logicGameplay4PlayersSomehowInteligent.enabled = false;
        this.logicGameplay4PlayersSomehowInteligent.cannotBeNone = false;
        this.logicGameplay4PlayersSomehowInteligent.growingUpInHP = true;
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
    }
    public override void update()
    {
        base.update();
        this.logicUI.update();
        // Without a scene there is no logic manager to query, so only the UI helper runs on this
        // tick.
        if (!MainGame.instance.gameSceneManager.hasAScene)return;

        ActorNormalLevelLogic actorLogic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (actorLogic != null)
        {
            this.logicGameplay4PlayersSomehowInteligent.update();
            return;
        }
    }
    public void passInput(ModelControlAction modelControl)
    {
        // Sends the same action through the debug bypass to every meta player, not to one picked
        // at random.
        for (int i = 0; i < PlayerManager.instance.metaPlayers.length; i++)
        {
            MetaPlayer randomPlayer = PlayerManager.instance.metaPlayers[i];
            randomPlayer.DEBUG_ByPassAction(modelControl);
        }
    }
}
