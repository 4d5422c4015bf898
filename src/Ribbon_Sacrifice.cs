/*
 * Awards the ribbon when the watched player dies no more than two seconds after resurrecting
 * another player. The resurrect event stamps the time, and the death event measures from that
 * stamp.
 */
using UnityEngine;

public class Ribbon_Sacrifice : RibbonBase
{

    private float lastFriendResurectTime;

    public Ribbon_Sacrifice(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon) {

    }

    public override void Clear()
    {
        isCompleted = false;
        // -1 marks that no resurrection has happened yet, so DieCallback ignores a death before
        // any rescue.
        lastFriendResurectTime = -1;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback += ResurectFriendCallback;
        RegisterManager.instance.DeathCallback += DieCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback -= ResurectFriendCallback;
        RegisterManager.instance.DeathCallback -= DieCallback;
    }

    private void ResurectFriendCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendResurected, float resurectedPlayer_X, float resurectedPlayer_Y)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer) && !modelPlayerToCheck.isEquals(pFriendResurected))
        {
                lastFriendResurectTime = Time.time;
        }
    }

    private void DieCallback(ModelPlayer pModelPlayer)
    {
        if (modelPlayerToCheck.isEquals(pModelPlayer) && lastFriendResurectTime != -1)
        {
            float timeSinceDyingFromFriendResurect = Time.time - lastFriendResurectTime;
            // The bound is inclusive: a rescue at 30.0 s and a death at 31.5 s gives 1.5 and
            // completes, while a gap of 2.5 s would not.
            if (timeSinceDyingFromFriendResurect <= 2)
            {
                isCompleted = true;
            }
        }
    }
}
