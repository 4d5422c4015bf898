/*
 * Level logic for promo event play. The start, end and rewind hooks install promo-specific
 * components. start adds a component that goes to the demo when inactive and turns off the pause
 * UI. A static lookup lets other code find the running instance.
 */
using Assets.src.com.galdetra.effect;

public class ActorPromoEventLevelLogic : ActorNormalLevelLogic{

    public LogicPromoEventStartLevel logicPromoEventStart;
    public LogicPromoEventEndLevel logicPromoEventEnd;
	public LogicPromoEventRewind logicPromoRewind;

    public ActorPromoEventLevelLogic(ModelStoryCheckpoint modelSong) : base(modelSong)
    {
    }

    public override void start()
    {
        base.start();
        LogicGoToDemoWhenInactive.addToActor(this);
        logicUIPause.enabled = false;
    }

	/// <summary>
	/// Stops new players from joining, then disconnects every hero and makes it die. Walking from
	/// the last index down keeps the unvisited indices valid if a disconnect removes its hero from
	/// the list.
	/// </summary>
	public void DisconnectAllPlayers(){

		logicCheckForNewPlayers.enabled = false;


		VectorFlash<Hero> myHeros = MainGame.instance.gameSceneManager.gameScene.GetAllHero ();

		for (int i=myHeros.length-1; i >= 0; i--)
			myHeros [i].heroDisconnect.deconnnectAndDie (true);

	}

    override protected void addLogicStartLevel()
    {
        logicPromoEventStart = (LogicPromoEventStartLevel)(addComponent(new LogicPromoEventStartLevel(this)));
        logicStartLevel = logicPromoEventStart;
    }

    override protected void addLogicEndLevel()
    {
        logicPromoEventEnd = (LogicPromoEventEndLevel)(addComponent(new LogicPromoEventEndLevel(this)));
        logicEndLevel = logicPromoEventEnd;
    }

	override protected void addLogicRewind() {
		logicPromoRewind = (LogicPromoEventRewind)(addComponent (new LogicPromoEventRewind (this)));
		logicRewindMusic = logicPromoRewind;
	}

    public static ActorPromoEventLevelLogic getPromoEventLevelLogic()
    {
        // The as-cast yields null when no logic of this type is registered.
        ActorPromoEventLevelLogic logic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorPromoEventLevelLogic)) as ActorPromoEventLevelLogic;
        return logic;
    }
}
