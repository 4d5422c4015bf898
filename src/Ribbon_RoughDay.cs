/*
 * Awards the ribbon to a watched player who spent more than half of a multiplayer run dead. A
 * death starts a timer, and a resurrection of that player or any checkpoint stops it and adds the
 * span to a running total. The last-checkpoint event compares that total with the time alive since
 * Clear.
 */
using UnityEngine;

public class Ribbon_RoughDay : RibbonBase{

    private bool isDead;
    private float initialRibbonInitTime;
    /// <summary>
    /// Holds -1 until the first death, and BackToLife only reads it while isDead is true.
    /// </summary>
    private float timeOfDeath;
    private float totalTimeSpentDead;

    public Ribbon_RoughDay(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon) {

    }

    public override void Clear()
    {
        isDead = false;
        initialRibbonInitTime = Time.time;
        timeOfDeath = -1;
        totalTimeSpentDead = 0;
        isCompleted = false;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.DeathCallback += DeathCallback;
        RegisterManager.instance.ResurectPlayerCallback += ResurectPlayerCallback;
        RegisterManager.instance.CheckPointReachedCallback += CheckPointReachedCallback;
        RegisterManager.instance.LastCheckPointReachedCallback += LastCheckPoint;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.DeathCallback -= DeathCallback;
        RegisterManager.instance.ResurectPlayerCallback -= ResurectPlayerCallback;
        RegisterManager.instance.CheckPointReachedCallback -= CheckPointReachedCallback;
        RegisterManager.instance.LastCheckPointReachedCallback -= LastCheckPoint;
    }

    private void DeathCallback(ModelPlayer pModelPlayer)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            isDead = true;
            timeOfDeath = Time.time;
        }
    }

    private void ResurectPlayerCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendRescued, float friendX, float friendY)
    {
        if (modelPlayerToCheck.isEquals(pFriendRescued))
        {
            BackToLife();
        }
    }

    private void CheckPointReachedCallback(ModelPlayer pModelPlayer)
    {
        // Reacts to a checkpoint reached by any player, not only the watched one, so a checkpoint
        // also ends a death span.
        BackToLife();
    }

    private void LastCheckPoint(ModelPlayer pModelPlayer) {
        if (PlayerManager.instance.getNumActivePlayers() >= 2){
            float totalGameTimesec = Time.time - initialRibbonInitTime;
            // Alive time is elapsed minus dead time, so this holds when dead time exceeds half the
            // total: 100 s elapsed with 60 s dead gives 40 < 60 and completes.
            if (totalGameTimesec - totalTimeSpentDead < totalTimeSpentDead)
            {
                isCompleted = true;
            }
        }
    }


    private void BackToLife() {
        // The isDead guard stops a repeated resurrect or checkpoint event from adding the same
        // death twice.
        if (isDead)
        {
            isDead = false;
            totalTimeSpentDead = totalTimeSpentDead + (Time.time - timeOfDeath);
        }
    }
}
