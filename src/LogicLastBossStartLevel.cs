
/// <summary>
/// Last boss intro: sets the initial rewinds, runs any level-specific intro, shows the checkpoint
/// tutorial only on empty game progress and increments the play and try counters. It shows no
/// credits.
/// </summary>
public class LogicLastBossStartLevel : LogicStartLevel {

    public LastBossLevelLogic actorLastBossLogic;

    public LogicLastBossStartLevel(LastBossLevelLogic pLastBossLeveLogic) :
		base(pLastBossLeveLogic) {
        actorLastBossLogic = pLastBossLeveLogic;
    }

    public override void playLevelIntro() {
        SetInitialRewinds();
        checkForSpecificLevelIntro();
        CheckPoint.showCheckpointTuto = MetaGameProgress.instance.IsEmpty();
        MetaGameProgress.instance.numPlay++;
        actorNormalLogic.metaLevelProgress.numTries++;
    }

    public override void showCredits() {
        //No credits for last boss level
    }
}
