/*
 * Grants the ribbon once the tracked player has been resurrected three times, whoever did the
 * rescuing; Clear resets the count.
 */
using UnityEngine;

public class Ribbon_DeadWeight : RibbonBase
{
    private int numRescue;

    public Ribbon_DeadWeight(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        numRescue = 0;
        isCompleted = false;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback += ResurectFriendCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback -= ResurectFriendCallback;
    }

    private void ResurectFriendCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendResurected, float resurectedPlayer_X, float resurectedPlayer_Y)
    {
        // Matches on the resurected player, not the rescuer, so rescues the tracked player
        // performs do not count.
        if(modelPlayerToCheck.isEquals(pFriendResurected))
        {
            numRescue++;
            if(numRescue >= 3)
            {
                isCompleted = true;
            }
        }
    }
}
