/*
 * Grants the ribbon when the first-death event names the tracked player in a game with at least
 * two active players; it stays set until Clear.
 */
using UnityEngine;

public class Ribbon_FirstDeath : RibbonBase
{
    public Ribbon_FirstDeath(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = false;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.FirstDeathCallback += FirstDeathCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.FirstDeathCallback -= FirstDeathCallback;
    }

    private void FirstDeathCallback(ModelPlayer pModelPlayer)
    {
        // The player count is read when the event fires, so a solo game never grants this ribbon.
        if(PlayerManager.instance.getNumActivePlayers() >= 2)
        {
            if (modelPlayerToCheck.isEquals(pModelPlayer))
            {
                isCompleted = true;
            }
        }
    }
}
