/*
 * Draws the boat's idle animation and flips its sail by setting horizontal scale. When the scale
 * changes, it plays a squash effect. It also gives access to the two named sail children of the
 * animation.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class BoatRenderer : RenderComponent
{
    private float lastscale;

    public BoatRenderer(DisplayObjectContainer parentVisual) : base(parentVisual)
    {
        idle();
    }

    private void idle() {
        setAnim(ModelFlashAnimationEnum.FX_BOAT_IDLE_ANIM);
    }

    public void setScaleVoile(float scale)
    {
        // Scale -1 or 1 mirrors the whole animation view, not just one sail.
        animView.scaleX = scale;
        checkForSquash(scale);
    }

    private void checkForSquash(float scale)
    {
        // lastscale starts at 0, so the first call also squashes. After that, only a change of
        // direction does.
        if (lastscale != scale) {
            EffectSquash effect = EffectSquash.addToActor(actor);
            effect.xScaleMax = 0.2f;
            effect.yScaleMax = -0.2f;
            effect.numRevolution = 2;
        }
        lastscale = scale;
    }

    public DisplayObject voile1
    {
        get { return (animView.anim as DisplayObjectContainer).getChildByName("voile1"); }
    }

    public DisplayObject voile2
    {
        get { return (animView.anim as DisplayObjectContainer).getChildByName("voile2"); }
    }
}
