/*
 * Completes when the checked player revives a friend within two seconds of that friend's death.
 * DeathCallback stamps Time.time into the dead slot's record. ResurectPlayerCallback, when the
 * reviver is the checked player, measures the time from that stamp to the revive. Records start at
 * -1, meaning no death is recorded yet. Clear rebuilds all four records to drop old stamps, and
 * handlers attached in ActivateCallbacks are removed in DisableCallbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ribbon_IGotYourBack : RibbonBase
{
    private List<FriendDeathTime> allFriendDeathTime;

    public Ribbon_IGotYourBack(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
        List<FriendDeathTime> list1;
        list1 = new List<FriendDeathTime>();
        allFriendDeathTime = list1;
        list1.Add(new FriendDeathTime(ModelPlayerEnum.PLAYER_1));
        allFriendDeathTime.Add(new FriendDeathTime(ModelPlayerEnum.PLAYER_2));
        allFriendDeathTime.Add(new FriendDeathTime(ModelPlayerEnum.PLAYER_3));
        allFriendDeathTime.Add(new FriendDeathTime(ModelPlayerEnum.PLAYER_4));
    }

    public override void Clear()
    {
        isCompleted = false;
        // Clear builds new records rather than resetting fields, so each timeOfDeath returns to
        // -1.
        allFriendDeathTime = new List<FriendDeathTime>();

        allFriendDeathTime.Add(new FriendDeathTime(ModelPlayerEnum.PLAYER_1));
        allFriendDeathTime.Add(new FriendDeathTime(ModelPlayerEnum.PLAYER_2));
        allFriendDeathTime.Add(new FriendDeathTime(ModelPlayerEnum.PLAYER_3));
        allFriendDeathTime.Add(new FriendDeathTime(ModelPlayerEnum.PLAYER_4));
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.DeathCallback += this.DeathCallback;
        RegisterManager.instance.ResurectPlayerCallback += this.ResurectPlayerCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.DeathCallback -= this.DeathCallback;
        RegisterManager.instance.ResurectPlayerCallback -= this.ResurectPlayerCallback;
    }

    void DeathCallback(ModelPlayer pModelPlayer)
    {
        // A later death overwrites the stamp; the stamp is not cleared on revive, so it always
        // holds the most recent death.
        for(int c = 0; c < allFriendDeathTime.Count; c++)
            if (allFriendDeathTime[c].modelPlayer.isEquals(pModelPlayer))
                allFriendDeathTime[c].timeOfDeath = Time.time;
    }

    void ResurectPlayerCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendRescued, float rescuedX, float rescuedY)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            for (int c = 0; c < allFriendDeathTime.Count; c++)
            {
                FriendDeathTime friendInfo1 = allFriendDeathTime[c];

                if (friendInfo1.modelPlayer.isEquals(pFriendRescued))
                {
                    // Skips friends whose record still holds the initial -1.
                    if (friendInfo1.timeOfDeath > 0)
                    {
                        // Example: death stamped at 10.0 and revived at 11.5 gives 1.5, which
                        // completes; a revive at 12.1 gives 2.1, which does not.
                        float rescueTime = Time.time - friendInfo1.timeOfDeath;

                        if (rescueTime <= 2)
                        {
                            // Nothing here sets isCompleted back to false, so once earned it holds
                            // until Clear.
                            isCompleted = true;
                        }
                    }
                }
            }              
        }
    }

    private class FriendDeathTime
    {
        public ModelPlayer modelPlayer;
        public float timeOfDeath;

        public FriendDeathTime(ModelPlayer pModelPlayer) 
        { 
            modelPlayer = pModelPlayer;
            timeOfDeath = -1;
        }
    }
}
