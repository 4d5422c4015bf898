/*
 * Grants the ribbon in multiplayer runs, and keeps it only while every checkpoint is reached with
 * exactly one hero in the scene.
 */
using UnityEngine;

public class Ribbon_NeverSayDie : RibbonBase
{
    public Ribbon_NeverSayDie(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = false;
        // The player count is sampled when Clear runs, so a solo run never starts granted and
        // cannot become granted later.
        if(PlayerManager.instance.getNumActivePlayers() >= 2)
        {
            isCompleted = true;
        }
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.CheckPointReachedCallback += CheckPointReached;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.CheckPointReachedCallback -= CheckPointReached;
    }

    private void CheckPointReached(ModelPlayer pModelPlayer)
    {
        if(GameScene.instance.GetAllHero().length != 1)
        {
            isCompleted = false;
        }
    }
}
