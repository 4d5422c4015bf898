/*
 * Turns a normal level into a self-running demo. The start-level, end-level and checkpoint hooks
 * install demo-specific components, and start adds a demo mode component, destroys the hero
 * manager and stops detecting new players. Each hook stores its component twice: once in the
 * demo-typed field and once in the base field that the shared level code reads.
 */
using Assets.src.com.galdetra.effect;

public class ActorDemoLevelLogic : ActorNormalLevelLogic
{
	public LogicDemoStartLevel logicDemoStart;
	public LogicDemoEndLevel logicDemoEnd;
	public LogicDemoCheckPoint logicDemoCheckPoint;
	public LogicDemoMode logicDemoMode;

	public ActorDemoLevelLogic (ModelStoryCheckpoint modelSong) : base (modelSong) {}

	public override void start () {
		base.start ();
		logicDemoMode = (LogicDemoMode)(addComponent (new LogicDemoMode (this)));
		MainGame.instance.gameSceneManager.gameScene.heroManager.destroy ();
		logicCheckForNewPlayers.enabled = false;
	}

	override protected void addLogicStartLevel() {
		logicDemoStart = (LogicDemoStartLevel)(addComponent (new LogicDemoStartLevel (this)));
		logicStartLevel = logicDemoStart;
	}

	override protected void addLogicEndLevel() {
		logicDemoEnd = (LogicDemoEndLevel)(addComponent (new LogicDemoEndLevel (this)));
		logicEndLevel = logicDemoEnd;
	}

	override protected void addLogicCheckpoint() {
		logicDemoCheckPoint = (LogicDemoCheckPoint)addComponent (new LogicDemoCheckPoint (this));
		logicCheckPoint = logicDemoCheckPoint;
	}
}
