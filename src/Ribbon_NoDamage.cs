/*
 * Starts granted and revokes the ribbon the first time the tracked player is hit; only Clear sets
 * it back.
 */
using UnityEngine;

public class Ribbon_NoDamage : RibbonBase
{
    public Ribbon_NoDamage(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = true;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.HitCallback += NoDamageCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.HitCallback -= NoDamageCallback;
    }

    private void NoDamageCallback(ModelPlayer pModelPlayer, float currentHealth)
    {
        // Any hit revokes the ribbon; the health value passed with the event is ignored.
        if(modelPlayerToCheck.isEquals(pModelPlayer))
        {
            isCompleted = false;
        }
    }
}
