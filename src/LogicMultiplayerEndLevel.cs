/*
 * Ends multiplayer challenge levels. Each new checkpoint is sent to peers. Completing the last
 * checkpoint stops the inactivity check, sends end-level and the final checkpoint, and runs the
 * base completion. On the host, it also updates room data for the next level.
 */
using System.Collections.Generic;

public class LogicMultiplayerEndLevel : LogicChallengeEndLevel
{
    public ActorMultiplayerLevelLogic actorMultiplayerLogic;

    public LogicMultiplayerEndLevel(ActorMultiplayerLevelLogic pActorMultiplayerLogic) : base(pActorMultiplayerLogic)
    {
        actorMultiplayerLogic = pActorMultiplayerLogic;
        // Subscribes in the constructor, so logicCheckPoint must already be set when this
        // component is created.
        actorMultiplayerLogic.logicCheckPoint.callbackOnNewCheckpoint.addCallback(new Callback(onNewCheckpoint));
    }

    void onNewCheckpoint()
    {
        actorMultiplayerLogic.logicMultiplayerSendEventPackets.sendCheckPoint(actorMultiplayerLogic.logicCheckPoint.lastCheckPoint);
    }

    public override void onCompleteLastCheckpoint()
    {
        // After a game over, nothing is sent and the room data stays unchanged.
        if (isGameOver == true)
        {
            return;
        }
        actorMultiplayerLogic.StopInactivityCheck();
        actorMultiplayerLogic.logicMultiplayerSendEventPackets.sendEndLevel();
        actorMultiplayerLogic.logicMultiplayerSendEventPackets.sendCheckPoint(actorMultiplayerLogic.logicCheckPoint.lastCheckPoint);
        base.onCompleteLastCheckpoint();

        if (actorMultiplayerLogic.IsHost())
        {
            // Read before the room's current song is cleared, so it can be appended to the played
            // list below.
            ushort currentSongPlaying = actorMultiplayerLogic.multiplayerRoom.roomData.modelSongPlaying;
            actorMultiplayerLogic.multiplayerRoom.m_Matchmaker.SetCurrentSongRoomData(ModelStoryCheckpointEnum.NULL);

            // Counts this level; for example, 3 levels played becomes 4.
            int numSanpPlayed = actorMultiplayerLogic.multiplayerRoom.roomData.numLevelPlayed + 1;
            actorMultiplayerLogic.multiplayerRoom.m_Matchmaker.SetNumSongPlayedRoomDate(numSanpPlayed);

            // A boss level ends the run, so the played list is emptied and a new seed is
            // published. Otherwise, a copy of the room list gets the current song appended and is
            // written back.
            if(actorMultiplayerLogic.metaSong.modelSong.isBossBattle())
            {
                actorMultiplayerLogic.multiplayerRoom.m_Matchmaker.SetSongsPlayedRoomData(new List<ushort>());
                MyMath.generateNewSeed();
                actorMultiplayerLogic.multiplayerRoom.m_Matchmaker.SetRoomSeed(MyMath.roomSeed);
            }
            else
            {
                List<ushort> songsPlayedInRun = new List<ushort>(actorMultiplayerLogic.multiplayerRoom.roomData.songsPlayedInRun);
                songsPlayedInRun.Add(currentSongPlaying);
                actorMultiplayerLogic.multiplayerRoom.m_Matchmaker.SetSongsPlayedRoomData(songsPlayedInRun);
            }
        }
    }

    protected override void StartEndLevelSequence()
    {
        createEndNoTriangle();
    }
}
