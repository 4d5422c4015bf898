/*
 * Grants the ribbon when the tracked player dies three times in a multiplayer game with no
 * resurrection of that player in between. DeathCallback counts deaths only while at least two
 * players are active. ResurectFriendCallback zeroes the count whenever the tracked player is the
 * one brought back.
 */
using UnityEngine;

public class Ribbon_HuhGuys : RibbonBase
{
    private int numDeath;

    public Ribbon_HuhGuys(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = false;
        numDeath = 0;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.DeathCallback += DeathCallback;
        RegisterManager.instance.ResurectPlayerCallback += ResurectFriendCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.DeathCallback -= DeathCallback;
        RegisterManager.instance.ResurectPlayerCallback -= ResurectFriendCallback;
    }

    private void DeathCallback(ModelPlayer pModelPlayer)
    {
        if(PlayerManager.instance.getNumActivePlayers() >= 2)
        {
            if (modelPlayerToCheck.isEquals(pModelPlayer))
            {
                numDeath++;
                if (numDeath >= 3)
                {
                    isCompleted = true;
                }
            }
        }
    }

    private void ResurectFriendCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendResurected, float resurectedPlayer_X, float resurectedPlayer_Y)
    {
        if(modelPlayerToCheck.isEquals(pFriendResurected))
        {
            // Example: die, die, get resurected, die leaves numDeath at 1. Once the ribbon is
            // granted, later resets do not clear isCompleted.
            numDeath = 0;
        }
    }
}
