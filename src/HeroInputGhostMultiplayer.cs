/*
 * Moves a ghost hero straight onto the position carried by the latest network packet. Each update
 * compares the packet object with the previous one by reference. The position is copied only on
 * the update where a different packet arrives, so the ghost stays put between packets.
 */
using UnityEngine;

public class HeroInputGhostMultiplayer : ActorComponent
{
    public HeroGhost hero;
    public MetaMultiplayerHero metaMultiplayer;
    private MetaMultiplayerPacketUpdate lastPacket;
    private int samePacketCount;

    public HeroInputGhostMultiplayer(MetaMultiplayerHero metaMulti)
    {
        metaMultiplayer = metaMulti;
    }

    override public void start()
    {
        base.start();
        hero = (HeroGhost)actor;
    }

    override public void update()
    {
        base.update();
        checkForNewPacket();
        listenToController();
    }

    private void checkForNewPacket()
    {
        MetaMultiplayerPacketUpdate newPacketReceived = metaMultiplayer.getLastPacket();
        if (lastPacket != newPacketReceived)
        {
            lastPacket = newPacketReceived;
            samePacketCount = 0;
        }
        else
        {
            samePacketCount++;
        }
    }

    private void listenToController()
    {
        if (lastPacket == null)
        {
            return;
        }

        if(isNewPacket() == false)
        {
            return;
        }

        hero.px = lastPacket.px;
        hero.py = lastPacket.py;
    }

    private bool isNewPacket()
    {
        // Zero only on the update a new packet was detected; repeats of the same packet count up
        // from 1.
        return samePacketCount <= 0;
    }
}
