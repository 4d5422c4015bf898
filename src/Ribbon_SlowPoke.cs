/*
 * Keeps the ribbon only while the watched player dashes ten times or fewer. It starts completed
 * and is revoked on the eleventh dash until Clear runs again.
 */
using UnityEngine;

public class Ribbon_SlowPoke : RibbonBase{

    private int numDash;

    public Ribbon_SlowPoke(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon) {

    }

    public override void Clear()
    {
        numDash = 0;
        // Starts true because dashing loses this ribbon rather than earning it.
        isCompleted = true;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.DashCallback += DashCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.DashCallback -= DashCallback;
    }

    private void DashCallback(ModelPlayer pModelPlayer) {

        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            numDash++;
            if (numDash > 10)
            {
                isCompleted = false;
            }
        }
    }
}
