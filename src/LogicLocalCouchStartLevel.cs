/*
 * Starts levels in local couch play, where the rewind logic is set to infinite rewinds. initLevel
 * loads the song's dynamic music, attaches the enemy creator to it at position 0 and stopped, and
 * resets invincibility, the end logic and checkpoints. playLevelIntro revives player 1, builds
 * heroes for the current players and schedules the start.
 */
using System;
using UnityEngine;

public class LogicLocalCouchStartLevel : LogicStartLevel
{
    public ActorLocalCouchLevelLogic actorLocalCouchLogic;
    public bool isFirstLevel = true;

    public LogicLocalCouchStartLevel(ActorLocalCouchLevelLogic pActorMultiplayerLevelLogic) : base(pActorMultiplayerLevelLogic)
    {
        actorLocalCouchLogic = pActorMultiplayerLevelLogic;
    }

    public override void start()
    {
        base.start();
        actorLocalCouchLogic.logicRewindMusic.infiniteRewind = true;
    }

    public override void initLevel(ModelStoryCheckpoint modelSong)
    {
        // A null song returns at once, leaving music, enemies and checkpoints from the previous
        // level untouched.
        if (modelSong.isNull == true)
        {
            return;
        }
        actorLocalCouchLogic.metaSong = modelSong.metaSong;
        actorLocalCouchLogic.music = JukeBox.loadDynamicMusic(actorLocalCouchLogic.metaSong.modelSong.audioClip);
        actorLocalCouchLogic.logicEnemyCreator.sfxView = actorLocalCouchLogic.music.sfxViewDynamic;
        actorLocalCouchLogic.logicEnemyCreator.putMusicTo(0.0f);
        actorLocalCouchLogic.logicEnemyCreator.stop();
        actorLocalCouchLogic.logicPlayers.makeAllPlayersInvincible(false);
        actorLocalCouchLogic.logicLocalCouchEnd.reset();
        actorLocalCouchLogic.logicCheckPoint.reset();


    }

    public override void playLevelIntro()
    {


        // The first level waits 2000 for credits and 3000 to start; later levels show credits at
        // once and start after 1000. The flag is cleared at the end of this method.
        if (isFirstLevel == true)
        {
            Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallFctToActor(actor, showCredits, 2000f, true);
            Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallFctToActor(actor, startLevel, 3000f, true);
        }
        else
        {
            Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallFctToActor(actor, startLevel, 1000f, true);
            showCredits();
        }


        actorLocalCouchLogic.logicPlayers.resurrectPlayer(ModelPlayerEnum.PLAYER_1);
        actorLocalCouchLogic.logicPlayers.createHeroesAccordingToPlayers(false, false);

        isFirstLevel = false;
    }


    /// <summary>
    /// Builds the component, registers it on the actor and returns it.
    /// </summary>
    public static LogicLocalCouchStartLevel addToActor(ActorLocalCouchLevelLogic pActorMultiplayerLevelLogic)
    {
        LogicLocalCouchStartLevel l = new LogicLocalCouchStartLevel(pActorMultiplayerLevelLogic);
        pActorMultiplayerLevelLogic.addComponent(l);
        return l;
    }
}
