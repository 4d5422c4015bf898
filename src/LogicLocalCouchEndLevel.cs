/*
 * Keeps couch play running through the playlist. Finishing the last checkpoint fades the music,
 * restores and protects the players and stops enemy spawning. After a 3000 wait, the next playlist
 * song is loaded and introduced in the same scene.
 */
using UnityEngine;
using Assets.src.com.galdetra.effect;
using CallbackTimerEffect = Assets.src.com.galdetra.effect.CallbackTimerEffect;

public class LogicLocalCouchEndLevel : LogicEndLevel
{
    private ActorLocalCouchLevelLogic actorLocalCouch;

    public LogicLocalCouchEndLevel(ActorLocalCouchLevelLogic pActorNormalLevel) : base(pActorNormalLevel) {
        actorLocalCouch = pActorNormalLevel;
    }

	public override void onCompleteLastCheckpoint() {
        // This guard makes repeated calls schedule only one song change until reset clears
        // isGameOver.
        if (isGameOver)
            return;

        isGameOver = true;
        JukeBox.fadeAllMusicToDestroy(120);
        CallbackTimerEffect.addWaitCallFctToActor(actor, onSongEnded, 3000f,true);
        actorLocalCouch.logicPlayers.resurrectAllFromCheckPoint();
		actorLocalCouch.logicPlayers.stopInvincibleAll();
        actorLocalCouch.logicEnemyCreator.enabled = false;
        actorLocalCouch.logicPlayers.makeAllPlayersInvincible(true);
    }


    void onSongEnded() {
        // The assets are unloaded while modelSong is still set. The field is cleared afterwards,
        // then the playlist advances and initLevel receives the next song.
        LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(actorLocalCouch.metaSong.modelSong);
        actorLocalCouch.metaSong.modelSong = null;
        actorLocalCouch.logicEnemyCreator.sfxView = null;
        actorLocalCouch.logicEnemyCreator.destroyAllEnemies(false);
        actorLocalCouch.metaPlayList.setIndexToNext();
        actorLocalCouch.logicStartLevel.initLevel(actorLocalCouch.metaPlayList.getSongOfIndex());
        actorLocalCouch.logicStartLevel.playLevelIntro();
    }

    public void reset()
    {
        isGameOver = false;
    }

}
