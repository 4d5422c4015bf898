/*
 * Grants the ribbon at a completion check when the tracked player has spent more than half the
 * time since Clear on 1 health and has never died. HitCallback opens a 1-health span, and
 * CheckTimeSpentAt1Health closes it into the running total. CheckCompletion then compares that
 * total against the rest of the elapsed time.
 */
using UnityEngine;

public class Ribbon_OnTheEdge : RibbonBase
{
    private bool alreadyDiedOnce;

    private bool at1Health;

    private float initialRibbonInitTime;

    private float timeStartAt1Health;
    private float totalTimeSpentAt1Health;

    public Ribbon_OnTheEdge(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
    }

    public override void Clear()
    {
        isCompleted = false;
        alreadyDiedOnce = false;
        at1Health = false;

        initialRibbonInitTime = Time.time;
        timeStartAt1Health = -1f;
        totalTimeSpentAt1Health = 0f;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.HitCallback += HitCallback;
        RegisterManager.instance.DeathCallback += DeathCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.HitCallback -= HitCallback;
        RegisterManager.instance.DeathCallback -= DeathCallback;
    }

    /// <summary>
    /// Adds the open span to the total and closes it, so the same interval is never added twice.
    /// </summary>
    private void CheckTimeSpentAt1Health()
    {
        if (at1Health)
        {
            at1Health = false;
            totalTimeSpentAt1Health += (Time.time - timeStartAt1Health);
        }
    }

    public override void CheckCompletion()
    {
        base.CheckCompletion();
        CheckTimeSpentAt1Health();

        float timeSinceRepInsertion = Time.time - initialRibbonInitTime;

        // Example: 60 s since Clear with 35 s at 1 health gives 25 < 35, so the ribbon is granted.
        // With 30 s at 1 health it gives 30 < 30, so it is not.
        if (alreadyDiedOnce == false && (timeSinceRepInsertion - totalTimeSpentAt1Health) < totalTimeSpentAt1Health)
        {
            isCompleted = true;
        }
    }

    private void HitCallback(ModelPlayer pModelPlayer, float currentHealth)
    {
        if (alreadyDiedOnce)
        {
            return;
        }

        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            if (currentHealth == 1)
            {
                timeStartAt1Health = Time.time;
                at1Health = true;
            }
        }
    }

    private void DeathCallback(ModelPlayer pModelPlayer)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            alreadyDiedOnce = true;
        }
    }
}
