/*
 * Starts a demo level: after base setup it destroys all players and hides the level UI, and the
 * intro shows credits after 2000 and starts the level after 3000 timer units.
 */
using System;

public class LogicDemoStartLevel : LogicStartLevel
{
    public ActorDemoLevelLogic actorDemoLevelLogic;

    public LogicDemoStartLevel(ActorDemoLevelLogic pActorDemoLevelLogic) : base(pActorDemoLevelLogic)
    {
        actorDemoLevelLogic = pActorDemoLevelLogic;
    }

    public override void initLevel(ModelStoryCheckpoint modelSong)
    {
        base.initLevel(modelSong);
        actorNormalLogic.logicPlayers.destroyAllPlayers();

        actorNormalLogic.ui.visual.visible = false;
    }

    public override void playLevelIntro()
    {
        Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallFctToActor(actor, showCredits, 2000f, true);
        Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallFctToActor(actor, startLevel, 3000f, true);
    }
}
