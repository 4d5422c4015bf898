/*
 * Starts multiplayer challenge levels and rebuilds run progress from shared room data, so local
 * progress matches the room's. start() opens the lobby, and the lobby's ExitLobby calls
 * InitializeRun. InitializeRun copies the room's played-level count and played-song list into the
 * local challenge, then either starts a given song or goes through DelayedStart. DelayedStart
 * resumes the room's current song, opens a vote, or starts the boss level, depending on
 * progression. When starting the boss, the host also publishes the boss song to the room and
 * peers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.src.com.jsb.effect;

public class LogicMultiplayerChallengeStartLevel : LogicChallengeStartLevel
{
    ActorMultiplayerLevelLogic multiplayerLevelLogic;

    public LogicMultiplayerChallengeStartLevel(ActorMultiplayerLevelLogic pActorChallenge) : base(pActorChallenge)
    {
        multiplayerLevelLogic = pActorChallenge;
    }

    public override void start()
    {
        base.start();
        multiplayerLevelLogic.logicMultiplayerLobby.InitLobby();
    }

    public override void initLevel(ModelStoryCheckpoint modelSong)
    {
        base.initLevel(modelSong);
        multiplayerLevelLogic.multiplayerRoom.m_Matchmaker.SetPlayerBP(MetaGameProgress.instance.metaPlayerProfile.bp);
        // Takes the pending level result each level, so SendRibbonPackets later reports on this
        // level.
        multiplayerLevelLogic.metaChallengeLevelResult = multiplayerLevelLogic.metaBeatChallengeResult.getPendingLvl();
        // Resets idle time as well as enabling the check, so time spent in the lobby or between
        // levels does not count.
        multiplayerLevelLogic.StartAndResetInactivityCheck();
    }

    public override void InitializeRun(ModelStoryCheckpoint songToPlay = null)
    {
        actorChallengeLogic.InitializeChallenge();
        multiplayerLevelLogic.numSongsPlayed = multiplayerLevelLogic.multiplayerRoom.roomData.numLevelPlayed;

        List<ushort> songsPlayedInRun = multiplayerLevelLogic.multiplayerRoom.roomData.songsPlayedInRun;
        actorChallengeLogic.metaBeatChallengeResult.updateSongPlayed(actorChallengeLogic, songsPlayedInRun.Count);
        // Each song id in the room list is marked completed and removed from the playable pool;
        // with ids for two songs, both are added to ChallengeSongCompleted and neither can be
        // picked again.
        for (int i=0; i<songsPlayedInRun.Count; i++)
        {
            ModelStoryCheckpoint songIdPlayed = ModelStoryCheckpointEnum.getFromNId(songsPlayedInRun[i]);
            multiplayerLevelLogic.ChallengeSongCompleted.Add(songIdPlayed);
            multiplayerLevelLogic.RemovePlayedSong(songIdPlayed);
        }

        // The debug flag shows the boss warning first and only then runs DelayedStart.
        if(VersionInfo.DEBUG_ChallengeFastComplete)
        {
            new UI_ChallengeBossWarning(actorChallengeLogic, new Callback(DelayedStart));
        }
        else if(multiplayerLevelLogic.numSongsPlayed == 0 && songToPlay == null)
        {
            DelayedStart();
        }
        else if (songToPlay != null)
        {
            startSong(songToPlay);
        }
        else
        {
            DelayedStart();
        }
    }

    public override void DelayedStart()
    {
        m_ChallengeStartUI = null;
        // Below progression 2, normal levels run: the room's current song resumes if one is set,
        // otherwise a vote opens after 500. At 2 or more, the boss level starts after 500.
        if(actorChallengeLogic.GetChallengeProgression() < 2)
        {
            if(multiplayerLevelLogic.multiplayerRoom.roomData.modelSongPlaying != ModelStoryCheckpointEnum.NULL.nId)
            {
                startSong(ModelStoryCheckpointEnum.getFromNId(multiplayerLevelLogic.multiplayerRoom.roomData.modelSongPlaying));
            }
            else
            {
                CallbackTimerEffect.addWaitCallFctToActor(actor, startVote, 500, true);
            }
        }
        else
        {
            CallbackTimerEffect.addWaitCallFctToActor(actor, StartBossLevel, 500, true);
        }
    }

    protected override void StartBossLevel()
    {
        base.StartBossLevel();
        // Only the host records the boss song in the room data and announces the level start to
        // peers.
        if (multiplayerLevelLogic.IsHost())
        {
            multiplayerLevelLogic.multiplayerRoom.m_Matchmaker.SetCurrentSongRoomData(actorChallengeLogic.challengeBossSong);
            multiplayerLevelLogic.logicMultiplayerSendEventPackets.sendLevelStart(actorChallengeLogic.challengeBossSong);
        }
    }
}
