/*
 * Grants the ribbon when the tracked player, after being resurected, resurects another player
 * within five seconds. The handler stores the time of the player's latest resurrection and
 * compares each later rescue they make against it.
 */
using UnityEngine;

public class Ribbon_MyTurn : RibbonBase
{
    private float myResurectTime;

    public Ribbon_MyTurn(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = false;
        myResurectTime = -1f;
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
        if (modelPlayerToCheck.isEquals(pFriendResurected))
        {
            myResurectTime = Time.time;
        }
        else if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            // -1 means the player has not been resurected this run. The stored time is never
            // cleared, so every later rescue is measured from the latest resurrection. For
            // example, resurected at 12 s and rescuing at 16 s grants the ribbon.
            if (myResurectTime > 0)
            {
                float timeElapsedSinceLastRescue = Time.time - myResurectTime;
                if (timeElapsedSinceLastRescue <= 5f)
                {
                    isCompleted = true;
                }
            }
        }
    }
}
