/*
 * Counts revivals the checked player performs on other players and completes at a configured
 * number. canBreakRescueCap chooses whether reaching or passing the target completes, or only
 * hitting it exactly. Clear resets the count.
 */
using UnityEngine;

public class Ribbon_RescueFriend : RibbonBase
{
    private int rescueCount;
    private int numFriendToRescue;
    private bool canBreakRescueCap;

    public Ribbon_RescueFriend(Hero pHero, ModelRibbon pModelRibbon, int i_NumFriendToRescue, bool i_CanBreakRescueCap) : base(pHero, pModelRibbon)
    {
        numFriendToRescue = i_NumFriendToRescue;
        canBreakRescueCap = i_CanBreakRescueCap;
    }

    public override void Clear()
    {
        rescueCount = 0;
        isCompleted = false;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback += this.ResurectFriendCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback -= this.ResurectFriendCallback;
    }

    void ResurectFriendCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendResurected, float resurectedPlayer_X, float resurectedPlayer_Y)
    {
        // Self-revives and revivals by other players are ignored.
        if (modelPlayerToCheck.isEquals(pModelPlayer) && !modelPlayerToCheck.isEquals(pFriendResurected))
        {
            rescueCount++;

            if (canBreakRescueCap)
            {
                // Target 3: counts 3, 4 and 5 all stay complete.
                isCompleted = rescueCount >= numFriendToRescue;
            }
            else
            {
                // Target 3: a fourth rescue turns completion back to false.
                isCompleted = rescueCount == numFriendToRescue;
            }
        }
    }
}
