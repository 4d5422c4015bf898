/*
 * Starts granted and revokes the ribbon as soon as the tracked player dashes. Only Clear restores
 * it, so a single dash anywhere in the run loses it.
 */
using UnityEngine;

public class Ribbon_NoDash : RibbonBase
{
    public Ribbon_NoDash(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = true;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.DashCallback += NoDashCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.DashCallback -= NoDashCallback;
    }

    private void NoDashCallback(ModelPlayer pModelPlayer)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            isCompleted = false;
        }
    }
}
