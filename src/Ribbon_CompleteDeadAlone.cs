/*
 * Grants the ribbon when the tracked player is the only one missing from the scene at the last
 * checkpoint of a multiplayer game. Clear resets the flag. The flag is set only inside the
 * last-checkpoint handler, which ActivateCallbacks hooks and DisableCallbacks unhooks.
 */
using UnityEngine;

public class Ribbon_CompleteDeadAlone : RibbonBase
{
    public Ribbon_CompleteDeadAlone(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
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
        int maxPlayers = PlayerManager.instance.getNumActivePlayers();
        if (maxPlayers >= 2)
        {
            VectorFlash<Hero> listHero = GameScene.instance.GetAllHero();
            int activePlayer = listHero.length;

            // Exactly one hero must be missing. For example, with 3 active players GetAllHero must
            // return 2 heroes, and the loop below then checks that the tracked player is not among
            // them.
            if (maxPlayers == (activePlayer + 1))
            {
                bool playerAlive = false;
                for(int i = 0; i < listHero.length;i++)
                {
                    Hero iHero = listHero[i];
                    if (iHero.modelPlayer.isEquals(modelPlayerToCheck))
                    {
                        playerAlive = true;
                    }
                }

                if(playerAlive == false)
                {
                    isCompleted = true;
                }
            }
        }
    }
}
