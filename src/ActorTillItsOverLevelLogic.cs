/// <summary>
/// Level logic fixed to the TOWER_BOSS_3 checkpoint that replaces only the end-of-level component,
/// storing it in its own field and in logicEndLevel.
/// </summary>
internal class ActorTillItsOverLevelLogic : ActorNormalLevelLogic {
    private LogicItllItsOverEndLevel logicTillsItsOverEndLevel;

    public ActorTillItsOverLevelLogic()
        : base(ModelStoryCheckpointEnum.TOWER_BOSS_3) {
    }

    protected override void addLogicEndLevel() {
        logicTillsItsOverEndLevel = addComponent(new LogicItllItsOverEndLevel(this)) as LogicItllItsOverEndLevel;
        logicEndLevel = logicTillsItsOverEndLevel;
    }
}
