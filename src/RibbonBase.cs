/*
 * A base ribbon that records the player it watches and the ribbon it unlocks. Subclasses override
 * the empty hooks, and Clear resets isCompleted so the ribbon can be reused.
 */
using UnityEngine;

public class RibbonBase
{
    public ModelPlayer modelPlayerToCheck;
    public ModelRibbon ribbonToUnlock;
    public bool isCompleted = false;

	public RibbonBase(Hero pHero, ModelRibbon pModelRibbon)
	{
        modelPlayerToCheck = pHero.modelPlayer;
        ribbonToUnlock = pModelRibbon;
	}

    public virtual void ActivateCallbacks()
    {
    }

    public virtual void DisableCallbacks()
    {
    }

    public virtual void Clear()
    {
        isCompleted = false;
    }

    public virtual void Destroy()
    {
    }

    public virtual void CheckCompletion()
    {
    }

}
