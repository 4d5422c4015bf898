/*
 * Awards the ribbon when another player reaches a checkpoint in a multiplayer game while the
 * watched player is dead and still floating as a ghost. Death sets the floating flag. The ghost
 * leaving the screen, a resurrection of the watched player, or any checkpoint clears it.
 */
using UnityEngine;

public class Ribbon_SavedByTheBell : RibbonBase{

    private bool isFloating;

    public Ribbon_SavedByTheBell(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon) {

    }

    public override void Clear()
    {
        isFloating = false;
        isCompleted = false;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.DeathCallback += DeathCallback;
        RegisterManager.instance.GhostOutOfTheScreenCallback += GhostOutOfTheScreenCallback;
        RegisterManager.instance.ResurectPlayerCallback += ResurectPlayerCallback;
        RegisterManager.instance.CheckPointReachedCallback += CheckPointReached;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.DeathCallback -= DeathCallback;
        RegisterManager.instance.GhostOutOfTheScreenCallback -= GhostOutOfTheScreenCallback;
        RegisterManager.instance.ResurectPlayerCallback -= ResurectPlayerCallback;
        RegisterManager.instance.CheckPointReachedCallback -= CheckPointReached;
    }

    private void DeathCallback(ModelPlayer pModelPlayer)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            isFloating = true;
        }
    }

    private void GhostOutOfTheScreenCallback(ModelPlayer pModelPlayer)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            isFloating = false;
        }
    }

    private void ResurectPlayerCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendResurected, float posX, float posY)
    {
        // Checks the rescued player, not the rescuer, so only the watched player's own revival
        // ends floating.
        if (modelPlayerToCheck.isEquals(pFriendResurected)) {
            isFloating = false;
        }
    }

    private void CheckPointReached(ModelPlayer pModelPlayer) {
        
        // A checkpoint reached by the watched player itself never completes the ribbon, and one
        // reached by another player only counts with at least two active players.
        if (PlayerManager.instance.getNumActivePlayers() >= 2 && !modelPlayerToCheck.isEquals(pModelPlayer))
        {
            if (isFloating)
            {
                isCompleted = true;
            }
        }
        // Cleared after every checkpoint, whoever reached it, so the next checkpoint only counts
        // after a fresh death.
        isFloating = false;
    }

}
