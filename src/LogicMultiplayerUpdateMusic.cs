/// <summary>
/// Keeps this client's music near the position other clients report. Each update it takes the
/// newest UpdateGroup from LogicMultiplayerReceiveUpdatePlayers and counts how many updates that
/// group has stayed the same. Playback is adjusted only when a fresh packet arrives. After 10
/// updates without a new packet, speed is reset to 1, and nothing is adjusted while rewinding or
/// without music.
/// </summary>
public class LogicMultiplayerUpdateMusic : ActorComponent
{
    public ActorMultiplayerLevelLogic actorMultiplayerLogic;
    MetaMultiplayerPacketUpdateGroup lastPacket;
    int samePacketCount;

    public LogicMultiplayerUpdateMusic(ActorMultiplayerLevelLogic pActorMultiplayerLogic)
    {
        actorMultiplayerLogic = pActorMultiplayerLogic;
    }

    public override void update()
    {
        base.update();
        setNewPacket();
        updateMusic();
    }

    void updateMusic()
    {
        if (lastPacket == null)
            return;
        if (actorMultiplayerLogic.logicRewindMusic.isRewinding())
            return;
        if (actorMultiplayerLogic.music == null)
            return;
        if (hasNotReceiveNewPacketInAWhile())
        {
            actorMultiplayerLogic.music.sfxViewDynamic.playbackSpeed = 1f;
            return;
        }
        if (!isNewPacket())
            return;

        // With a local position of 5000: a reported 4800 counts as close (4900 is not below it)
        // and speed is set to 1. A reported 5600 is more than 500 ahead, so music jumps to 5700. A
        // reported 5200 changes nothing.
        if (isMusicCloseEnough(lastPacket.musicPos))
        {
            actorMultiplayerLogic.music.sfxViewDynamic.playbackSpeed = 1f;
        }
        else if (isMusicWayTooLate(lastPacket.musicPos))
        {
            actorMultiplayerLogic.music.sfxViewDynamic.playbackSpeed = 1f;
            actorMultiplayerLogic.logicEnemyCreator.putMusicToWithoutSkipping(lastPacket.musicPos + 100);
        }
    }

    bool isNewPacket()
    {
        return (samePacketCount <= 0);
    }

    bool isMusicCloseEnough(int otherGuyPosition)
    {
        if (actorMultiplayerLogic.music.sfxViewDynamic.position - 100 < otherGuyPosition)
            return false;
        return true;
    }

    bool isMusicWayTooLate(int otherGuyPosition)
    {
        if (actorMultiplayerLogic.music.sfxViewDynamic.position + 500 < otherGuyPosition)
            return true;
        return false;
    }

    bool hasNotReceiveNewPacketInAWhile()
    {
        if (samePacketCount >= 10)
            return true;
        return false;
    }

    void setNewPacket()
    {
        MetaMultiplayerPacketUpdateGroup lastP = (actorMultiplayerLogic.logicMultiplayerUpdatePlayers.packetsReceived.getLastPacket() as MetaMultiplayerPacketUpdateGroup);
        // Compared by reference, so the same packet object seen again counts as no new data and
        // raises samePacketCount.
        if (lastP == lastPacket)
        {
            samePacketCount++;
        }
        else
        {
            lastPacket = lastP;
            samePacketCount = 0;
        }
    }
}
