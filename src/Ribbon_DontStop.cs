/*
 * Starts granted and revokes the ribbon if the tracked player dies, or if they report no movement
 * before a last checkpoint is reached. Once isCompleted turns false nothing here sets it back;
 * only Clear does.
 */
using UnityEngine;

public class Ribbon_DontStop : RibbonBase
{
    /// <summary>
    /// Set by any player's last checkpoint, since that handler ignores its argument. After that,
    /// no-movement reports are ignored for the rest of the run.
    /// </summary>
    private bool endLevel;

    public Ribbon_DontStop(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        endLevel = false;
        isCompleted = true;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.DeathCallback += DeathCallback;
        RegisterManager.instance.NoMovementCallback += NoMovementCallback;
        RegisterManager.instance.LastCheckPointReachedCallback += CheckPointReachedCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.DeathCallback -= DeathCallback;
        RegisterManager.instance.NoMovementCallback -= NoMovementCallback;
        RegisterManager.instance.LastCheckPointReachedCallback -= CheckPointReachedCallback;
    }

    private void DeathCallback(ModelPlayer pModelPlayer)
    {
        if(modelPlayerToCheck.isEquals(pModelPlayer))
        {
            // Deaths revoke the ribbon even after the last checkpoint, unlike no-movement reports.
            isCompleted = false;
        }
    }

    private void NoMovementCallback(ModelPlayer pModelPlayer)
    {
        if(endLevel == false)
        {
            if (modelPlayerToCheck.isEquals(pModelPlayer))
            {
                isCompleted = false;
            }
        }
    }

    private void CheckPointReachedCallback(ModelPlayer pModelPlayer)
    {
        endLevel = true;
    }
}
