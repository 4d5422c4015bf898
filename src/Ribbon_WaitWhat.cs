/*
 * Awards the ribbon when the watched player is hit within five seconds of Clear, timed with
 * Unity's Time.time in seconds.
 */
using UnityEngine;

public class Ribbon_WaitWhat : RibbonBase{

    private float initialTime;
    public Ribbon_WaitWhat(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon) {
    }

    public override void Clear()
    {
        initialTime = Time.time;
        isCompleted = false;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.HitCallback += HitCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.HitCallback -= HitCallback;
    }

    private void HitCallback(ModelPlayer pModelPlayer, float currentHealth)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            // The bound is inclusive: Clear at 10.0 s and a hit at 14.8 s gives 4.8 and completes,
            // while a hit at 15.5 s does not.
            if ((Time.time - initialTime) <= 5)
            {
                isCompleted = true;
            }
        }
    }

}
