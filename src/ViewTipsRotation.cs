/*
 * Rotates loading tips. A timer effect calls nextTip after 1000, and each tip's wait calls nextTip
 * again near the end of its animation. nextTip closes the current tip and shows a random one from
 * a static pool. The chosen tip is removed, so no tip repeats until the pool empties and is
 * refilled from ModelTipEnum.ALL.
 */
using Assets.src.com.jsb.effect;
using UnityEngine;

public class ViewTipsRotation : ViewBase
{
    public Assets.src.com.jsb.effect.CallbackTimerEffect timer;
    static VectorFlash<ModelTip> allTips = new VectorFlash<ModelTip>();
    ViewTip viewTip;


    public ViewTipsRotation(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
    {
        timer = Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallFctToActor(actor, nextTip, 1000, true);
    }

    public override void destroy()
    {
        base.destroy();
        closeCurrentTip();
        timer.destroyAndRemoveFromActor();
    }

    private void nextTip()
    {
        // This ends the chain once destroyed, because the current tip's frame callback can still
        // call in.
        if (destroyed)
            return;
        if (allTips.length <= 0)
            allTips = ModelTipEnum.ALL.slice();
        closeCurrentTip();

        viewTip = new ViewTip(actor, visualMc);
        viewTip.modelTip = allTips.pickRandom();
        allTips.remove(viewTip.modelTip);
        viewTip.wait(new Callback(nextTip));
        viewTip.refresh();
    }

    private void closeCurrentTip()
    {
        if (viewTip == null)
            return;
        viewTip.close();
        viewTip = null;

    }
}
