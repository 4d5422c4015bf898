/// <summary>
/// Last boss level logic: after the normal start it hides the UI, removes all players, drops the
/// fake parallax and uses its own start-level component.
/// </summary>
public class LastBossLevelLogic : ActorNormalLevelLogic {
	public LastBossLevelLogic(ModelStoryCheckpoint pModelSong) : base(pModelSong) {
	}

    public override void start() {
        base.start();
        ui.Show(false);
        logicPlayers.destroyAllPlayers();
		fxBackground.destroyFakeParallax();
	}

    protected override void addLogicStartLevel() {
        logicStartLevel = addComponent(new LogicLastBossStartLevel(this)) as LogicLastBossStartLevel;
    }

    public override void destroy () {
		base.destroy ();		
	}
}
