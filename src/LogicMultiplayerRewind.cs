/*
 * Rewind and game-over handling for online levels. On a rewind, the host sends rewindLeft to the
 * other players, while non-hosts kill their online heroes. Game over marks the pending result,
 * slows the music, then fades out and hands off to GameOverCallback.
 */
using UnityEngine;
using Assets.src.com.galdetra.effect;

public class LogicMultiplayerRewind : LogicRewindMusic {

    private ActorMultiplayerLevelLogic multiplayerLevelLogic;

    public LogicMultiplayerRewind(ActorNormalLevelLogic levelLogic) : base(levelLogic)
    {
        // The as-cast gives null for any other logic type, and later calls use this field without
        // a check, so an ActorMultiplayerLevelLogic must be passed.
        multiplayerLevelLogic = levelLogic as ActorMultiplayerLevelLogic;
    }

    public override void rewindMusic()
    {
        base.rewindMusic();
        if (multiplayerLevelLogic.IsHost())
        {
            multiplayerLevelLogic.logicMultiplayerSendEventPackets.sendRewind(rewindLeft);
        }
        else
        {
            multiplayerLevelLogic.logicMultiplayerPlayers.KillAllOnlineHeroes();
        }
    }

    public override void onGameOver()
    {
        multiplayerLevelLogic.metaBeatChallengeResult.getPendingLvl().hasGameOvered = true;
        SlowDownMusicToGameOver.addToActor(actorNormalGame, actorNormalGame.music);
        Assets.src.com.galdetra.effect.CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(this.actor, FadeToLobby, 120f, false);
        actorNormalGame.ui.viewProgress.animOutro();
    }

    private void FadeToLobby()
    {
        EffectFlashColorFadeIn.create(0x0, 60, new Callback(OnFadeComplete));
    }

    private void OnFadeComplete()
    {
        EffectFlashColor.create(0x0, 30);
        // Game speed is put back to 1 before the optional GameOverCallback runs.
        GameSpeed.speed = 1f;

        if (GameOverCallback != null)
        {
            GameOverCallback.call();
        }
    }

}
