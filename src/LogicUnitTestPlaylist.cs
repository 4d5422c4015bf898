/// <summary>
/// Drives two automated test logics for the practice playlist: the practice UI logic runs on every
/// update, and the gameplay logic runs only while the current scene holds an ActorNormalLevelLogic.
/// Both are built in the constructor, attached to the owning actor in start, and torn down in
/// destroy.
/// </summary>
class LogicUnitTestPlaylist : ActorComponent
{
    public LogicUnitTestPlaylist()
	{
		logicPractice = new LogicUnitTest_UI_Practice();
		logicGameplay4PlayersSomehowInteligent = new LogicUnitTest_SomehowIntelligent();

        logicPractice.enabled = false;
        logicGameplay4PlayersSomehowInteligent.enabled = false;
        logicGameplay4PlayersSomehowInteligent.cannotBeNone = false;
    }

    public LogicUnitTest_UI_Practice logicPractice;
    public LogicUnitTest_SomehowIntelligent logicGameplay4PlayersSomehowInteligent;

    public override void start()
    {
        base.start();

        actor.addComponent(logicPractice);
        actor.addComponent(logicGameplay4PlayersSomehowInteligent);
    }
    public override void destroy()
    {
        base.destroy();
        if (logicPractice != null)
        {
			logicPractice.destroyAndRemoveFromActor();
        }
        if (logicGameplay4PlayersSomehowInteligent != null)
        {
            logicGameplay4PlayersSomehowInteligent.destroyAndRemoveFromActor();
        }

		// Clearing the fields after destroying them means a repeated destroy call skips both
		// null-checked destroy calls.
		logicGameplay4PlayersSomehowInteligent = null;
		logicPractice = null;
    }

    public override void update()
    {
        base.update();

        logicPractice.update();

        // Without a scene there is no gameplay to drive, so only the practice logic has run this
        // tick.
        if (!MainGame.instance.gameSceneManager.hasAScene) return;

        // maybe gameplay

        ActorNormalLevelLogic actorLogic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (actorLogic != null)
        {
            logicGameplay4PlayersSomehowInteligent.update();
            return;
        }
    }

    void handleGamePlay(ActorNormalLevelLogic actorLogic)
    {
    }

    void handlePlayList(UI_Practice uiPlaylist)
    {
		logicPractice.update();
    }
}
