/*
 * Counts rescues of other players made by the tracked player while their own hero is on 1 hp, and
 * grants the ribbon at three in a row. A rescue made at any other hp resets the streak, as does
 * one made while the tracked player's hero is absent from GetAllHero. A death also resets it and
 * stops all further counting until Clear.
 */
using UnityEngine;

public class Ribbon_Fearless : RibbonBase
{
    private int numRescue;
    private bool alreadyDiedOnce;

    public Ribbon_Fearless(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        numRescue = 0;
        alreadyDiedOnce = false;
        isCompleted = false;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback += ResurectPlayerCallback;
        RegisterManager.instance.DeathCallback += DeathCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback -= ResurectPlayerCallback;
        RegisterManager.instance.DeathCallback -= DeathCallback;
    }

    private void ResurectPlayerCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendRescued, float px, float py)
    {
        // After the tracked player's first death, no rescue can count, even if the streak was at
        // 2.
        if (alreadyDiedOnce) return;


        // Resurecting themselves does not count; only the tracked player rescuing someone else
        // does.
        if (modelPlayerToCheck.isEquals(pModelPlayer) && (modelPlayerToCheck.isEquals(pFriendRescued) == false))
        {
            bool playerStayHighLifeCharacter = false;
            VectorFlash<Hero> listHero = GameScene.instance.GetAllHero();
            for(int i = 0; i < listHero.length; i++)
            {
                Hero iHero = listHero[i];
                if(iHero.modelPlayer.isEquals(modelPlayerToCheck))
                {
                    if(iHero.lifeComponent.hp == 1)
                    {
                        playerStayHighLifeCharacter = true;
                        numRescue++;
                        if(numRescue >= 3)
                        {
                            isCompleted = true;
                        }
                    }
                }       
            }

            // Example: rescues at hp 1, then 1, then 2 leave numRescue at 0, and the streak starts
            // over.
            if(playerStayHighLifeCharacter == false)
            {
                numRescue = 0;
            }
        }
    }

    private void DeathCallback(ModelPlayer pModelPlayer)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            numRescue = 0;
            alreadyDiedOnce = true;
        }
    }
}
