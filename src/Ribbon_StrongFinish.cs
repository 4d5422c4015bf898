/*
 * When any player reaches the last checkpoint in a multiplayer game, sets the ribbon to whether
 * the active player count matches the number of heroes from GetAllHero.
 */
using UnityEngine;

public class Ribbon_StrongFinish : RibbonBase{
    
    public Ribbon_StrongFinish(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon) {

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

    private void LastCheckPointReachedCallback(ModelPlayer pModelPlayer)
    {
        if (PlayerManager.instance.getNumActivePlayers() >= 2) {
            // Assigned rather than only set, so a later event with mismatched counts turns
            // completion back off.
            isCompleted = PlayerManager.instance.getNumActivePlayers() == GameScene.instance.GetAllHero().Length;
        }
    }
}
