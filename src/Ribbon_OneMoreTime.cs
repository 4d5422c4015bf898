/*
 * Grants the ribbon when the tracked player dies within five seconds of their latest resurrection.
 * ResurectFriendCallback stamps the time whenever that player is brought back. DieCallback
 * measures each of their deaths against the latest stamp.
 */
using UnityEngine;

public class Ribbon_OneMoreTime : RibbonBase
{
    private float lastRescueTime;

    public Ribbon_OneMoreTime(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = false;
        lastRescueTime = -1f;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback += ResurectFriendCallback;
        RegisterManager.instance.DeathCallback += DieCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback -= ResurectFriendCallback;
        RegisterManager.instance.DeathCallback -= DieCallback;
    }

    private void ResurectFriendCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendResurected, float resurectedPlayer_X, float resurectedPlayer_Y)
    {
        if (modelPlayerToCheck.isEquals(pFriendResurected))
        {
            lastRescueTime = Time.time;
        }
    }

    private void DieCallback(ModelPlayer pModelPlayer)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            // -1 marks no resurrection yet this run. The stamp is kept after a death, so dying 3 s
            // after the rescue grants the ribbon, while dying again 8 s after it would not.
            if(lastRescueTime != -1)
            {
                float timeElapsedSinceLastRescue = Time.time - lastRescueTime;
                if (timeElapsedSinceLastRescue <= 5f)
                {
                    isCompleted = true;
                }
            }
        }
    }
}
