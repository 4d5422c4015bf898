/*
 * Starts granted and revokes the ribbon on the tracked player's first death. Later deaths change
 * nothing, and only Clear restores it.
 */
using UnityEngine;

public class Ribbon_NoDeath : RibbonBase
{
    public Ribbon_NoDeath(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = true;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.DeathCallback += NoDeathCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.DeathCallback -= NoDeathCallback;
    }

    private void NoDeathCallback(ModelPlayer pModelPlayer)
    {
        // Deaths of other players are ignored.
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            isCompleted = false;
        }
    }
}
