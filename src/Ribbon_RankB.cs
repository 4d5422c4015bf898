/*
 * Starts granted and revokes the ribbon on the tracked player's second death, so one death per run
 * is allowed.
 */
using UnityEngine;

class Ribbon_RankB : RibbonBase
{
    private int numDeath;

    public Ribbon_RankB(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        // numDeath is reset here, so each run starts with no deaths counted.
        numDeath = 0;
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
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            numDeath++;
            // The >= keeps the ribbon revoked on the third and later deaths; only Clear restores
            // both the count and the flag.
            if (numDeath >= 2)
            {
                isCompleted = false;
            }
        }
    }
}
