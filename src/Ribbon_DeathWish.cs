/*
 * Grants the ribbon after the tracked player takes three hits that each land within a short window
 * after one of their dashes. DashCallback stamps the dash time, and HitCallback compares against
 * it and then resets it to -1. Each dash can therefore count toward at most one hit.
 */
using UnityEngine;

public class Ribbon_DeathWish : RibbonBase
{
    private float timeOfLastDash;
    private int numDangerZoneDashedIn;

    public Ribbon_DeathWish(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        timeOfLastDash = -1f;
        numDangerZoneDashedIn = 0;
        isCompleted = false;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.DashCallback += DashCallback;
        RegisterManager.instance.HitCallback += HitCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.DashCallback -= DashCallback;
        RegisterManager.instance.HitCallback -= HitCallback;
    }

    private void DashCallback(ModelPlayer pModelPlayer)
    {
        if(modelPlayerToCheck.isEquals(pModelPlayer))
        {
            timeOfLastDash = Time.time;
        }
    }

    private void HitCallback(ModelPlayer pModelPlayer, float currentHeroHealth)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer) && timeOfLastDash > 0)
        {
            float timeSinceLastDash = Time.time - timeOfLastDash;
            // This is 25/60 of a second, about 0.417 s. A hit 0.3 s after the dash counts; a hit
            // at 0.5 s does not, but it still uses up the dash.
            float dashDuration = 25f / 60f;

            if (timeSinceLastDash <= dashDuration)
            {
                numDangerZoneDashedIn++;

                if (numDangerZoneDashedIn >= 3)
                {
                    isCompleted = true;
                }
            }

            timeOfLastDash = -1f;
        }
    }
}
