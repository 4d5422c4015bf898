/*
 * Shows one "it's over" or "it's not over" text effect at (0, 100) in the back effects container,
 * and replaces any text already shown. Destroying the component also destroys the current text.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicFinalBoss2ItsOverTxt : ActorComponent
{
    private GameEffect fx;
    private BossFinal2 boss;
    private Point p = new Point(0, 100);

    public LogicFinalBoss2ItsOverTxt(BossFinal2 pBoss)
    {
        boss = pBoss;
    }

    public override void destroy()
    {
        base.destroy();
        destroyFx();
    }

    public void animItsOverTxt()
    {
        destroyFx();
        fx = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_ITS_OVER_TXT, p.x, p.y);
        // The over text plays through once instead of looping.
        fx.renderComponent.animView.isLooping = false;
    }

    public void animItsNotOverTxt()
    {
        destroyFx();
        fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_ITS_NOT_OVER_TXT, p.x, p.y);
    }

    private void destroyFx()
    {
        // Does nothing when no text is showing; clearing the reference afterwards makes a second
        // call do nothing too.
        if (fx == null)
        {
            return;
        }

        fx.destroy();
        fx = null;
    }


}
