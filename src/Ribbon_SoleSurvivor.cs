/*
 * Awards the ribbon when the watched player reaches the last checkpoint in a game with more than
 * one active player while GetAllHero returns a single hero.
 */
using UnityEngine;

public class Ribbon_SoleSurvivor : RibbonBase{

    public Ribbon_SoleSurvivor(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon) {

    }

    public override void Clear()
    {
        isCompleted = false;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.LastCheckPointReachedCallback += LastCheckPointReachedCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.LastCheckPointReachedCallback -= LastCheckPointReachedCallback;
    }

    private void LastCheckPointReachedCallback(ModelPlayer pModelPlayer) {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            // Both counts are read at the moment of the event, and with one active player the
            // ribbon is never earned.
            if (PlayerManager.instance.getNumActivePlayers()>1 && GameScene.instance.GetAllHero().Length == 1)
            {
                isCompleted = true;
            }
        }
    }
}
