/*
 * Counts dash hits made by the tracked player, at most one per dash, and grants the ribbon once 20
 * are counted. DashCallback arms a flag and DashHitCallback consumes it, so several hits during
 * one dash add only 1. The threshold is read in CheckCompletion, not in the handlers.
 */
using UnityEngine;

public class Ribbon_DangerZone : RibbonBase
{
    private bool CheckZoneDuringDash;
    private int numDangerZoneDashedThrough;

    public Ribbon_DangerZone(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = false;

        CheckZoneDuringDash = false;
        numDangerZoneDashedThrough = 0;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.DashCallback += DashCallback;
        RegisterManager.instance.DashHitCallback += DashHitCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.DashCallback -= DashCallback;
        RegisterManager.instance.DashHitCallback -= DashHitCallback;
    }

    public override void CheckCompletion()
    {
        base.CheckCompletion();
        // The count is compared only here, so it can pass 20 between calls before the flag is set.
        if(numDangerZoneDashedThrough >= 20)
        {
            isCompleted = true;
        }
    }

    private void DashCallback(ModelPlayer pModelPlayer)
    {
        if(modelPlayerToCheck.isEquals(pModelPlayer))
        {
            CheckZoneDuringDash = true;
        }
    }

    private void DashHitCallback(ModelPlayer pModelPlayer)
    {
        if(modelPlayerToCheck.isEquals(pModelPlayer) && CheckZoneDuringDash)
        {
            numDangerZoneDashedThrough++;
            CheckZoneDuringDash = false;
        }
    }
}
