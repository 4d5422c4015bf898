/*
 * Awards the ribbon when the watched player reaches a checkpoint in a game with at least two
 * active players while GetAllHero holds at most one hero.
 */
using UnityEngine;

public class Ribbon_TeamCarrier : RibbonBase{

    public Ribbon_TeamCarrier(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon) {

    }

    public override void Clear()
    {
        isCompleted = false;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.CheckPointReachedCallback += CheckPointReachedCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.CheckPointReachedCallback -= CheckPointReachedCallback;
    }

    private void CheckPointReachedCallback(ModelPlayer pModelPlayer)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            // Only Clear resets the flag, so one qualifying checkpoint keeps the ribbon until the
            // next Clear.
            if (PlayerManager.instance.getNumActivePlayers() >= 2 && GameScene.instance.GetAllHero().Length <= 1)
            {
                isCompleted = true;
            }
        }
    }
}
