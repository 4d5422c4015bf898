/*
 * Grants the ribbon at Clear in a multiplayer game and takes it away as soon as the watched player
 * resurrects someone or reaches a checkpoint.
 */
using UnityEngine;

public class Ribbon_Supervisor : RibbonBase{

    public Ribbon_Supervisor(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon) {

    }


    public override void Clear()
    {
        isCompleted = false;

        // The active player count is read when Clear runs, so with fewer than two players the
        // ribbon starts and stays false.
        if (PlayerManager.instance.getNumActivePlayers() >= 2)
        {
            isCompleted = true;
        }
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback += ResurectFriendCallback;
        RegisterManager.instance.CheckPointReachedCallback += CheckPointReached;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback -= ResurectFriendCallback;
        RegisterManager.instance.CheckPointReachedCallback -= CheckPointReached;
    }

    private void ResurectFriendCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendResurected, float resurectedPlayer_X, float resurectedPlayer_Y)
    {
        // Tests the rescuer, not the rescued player, so being revived by a teammate does not cost
        // the ribbon.
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            isCompleted = false;
        }
    }

    private void CheckPointReached(ModelPlayer pModelPlayer)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            isCompleted = false;
        }
    }
}
