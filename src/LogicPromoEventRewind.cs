/*
 * On game over in a promo event, the music is slowed. 120 frames later, measured by a
 * game-speed-related wait, the end-level logic's fadeWhiteToEndDemo moves play to the end-demo
 * screen. This requires logicPromoEventEnd to have been installed by the level logic.
 */
using UnityEngine;
using Assets.src.com.galdetra.effect;

public class LogicPromoEventRewind : LogicRewindMusic {

    public ActorPromoEventLevelLogic actorPromoLogic;

    public LogicPromoEventRewind(ActorNormalLevelLogic pActorNormalGame) : base(pActorNormalGame)
    {
        actorPromoLogic = pActorNormalGame as ActorPromoEventLevelLogic;
    }

    public override void onGameOver()
    {
        SlowDownMusicToGameOver.addToActor(actorNormalGame, actorNormalGame.music);
        int framesAfter = 120;
        CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, actorPromoLogic.logicPromoEventEnd.fadeWhiteToEndDemo, framesAfter, false);
        actorNormalGame.ui.viewProgress.animOutro();
    }
}
