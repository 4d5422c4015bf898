/*
 * Awards the ribbon once the watched player has dashed 150 times. The count only grows, so
 * completion stays set until Clear resets both fields.
 */
using UnityEngine;

public class Ribbon_SpeedKing : RibbonBase{

    private int numDash = 0;

    public Ribbon_SpeedKing(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon){

    }

    public override void Clear()
    {
        isCompleted = false;
        numDash = 0;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.DashCallback += DashCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.DashCallback -= DashCallback;
    }

    private void DashCallback(ModelPlayer pModelPlayer)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            numDash++;
            // Uses >= so the 150th dash itself completes the ribbon, and later dashes keep it
            // true.
            if (numDash >= 150)
            {
                isCompleted = true;
            }
        }
    }
}
