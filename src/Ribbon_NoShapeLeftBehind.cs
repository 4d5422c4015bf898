/*
 * Grants the ribbon once the tracked player has resurected every other active player at least
 * once. Rescued players are tracked by id, so repeat rescues of the same player add nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ribbon_NoShapeLeftBehind : RibbonBase
{
    private List<string> resurectedFriends;

    public Ribbon_NoShapeLeftBehind(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = false;
        // The list exists only after Clear, so Clear must run before any resurrection event
        // reaches the handler.
        resurectedFriends = new List<string>();
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback += ResurectFriendCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback -= ResurectFriendCallback;
    }

    private void ResurectFriendCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendResurected, float resurectedPlayer_X, float resurectedPlayer_Y)
    {
        if(modelPlayerToCheck.isEquals(pModelPlayer))
        {
            if (resurectedFriends.Contains(pFriendResurected.id) == false)
            {
                resurectedFriends.Add(pFriendResurected.id);
            }
           
            // Example: with 4 active players, three distinct ids are needed. The player count is
            // read again on each rescue.
            if(resurectedFriends.Count > 0 && resurectedFriends.Count >= (PlayerManager.instance.getNumActivePlayers() - 1))
            {
                isCompleted = true;
            }
        }
    }
}
