/*
 * Grants the ribbon after three ghost-out-of-the-screen events for players other than the tracked
 * one.
 */
using UnityEngine;

public class Ribbon_NoRemorse : RibbonBase
{
    private int numFriendFloatOutOfScreen;

    public Ribbon_NoRemorse(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = false;
        numFriendFloatOutOfScreen = 0;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.GhostOutOfTheScreenCallback += GhostOutOfTheScreenCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.GhostOutOfTheScreenCallback -= GhostOutOfTheScreenCallback;
    }

    private void GhostOutOfTheScreenCallback(ModelPlayer pModelPlayer)
    {
        if(modelPlayerToCheck.isEquals(pModelPlayer) == false)
        {
            // Counts events, not distinct players. One other player's ghost leaving the screen
            // three times is enough, and the tracked player's own ghost never counts.
            numFriendFloatOutOfScreen++;
            if(numFriendFloatOutOfScreen >= 3)
            {
                isCompleted = true;
            }
        }
    }
}
