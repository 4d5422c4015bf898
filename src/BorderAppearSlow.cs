// The game's border: a thin hurting strip that fades in slowly along one whole side of the view through its warning and stays until its outro.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class BorderAppearSlow : CavernSpikes
{
    public BorderAppearSlow() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_BORDER_ANIM);
        depth = 40f;
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        // Fades in over the warning.
        if (timeline.isInWarningTime())
        {
            renderComponent.animView.anim.alpha = 1f - timeline.getTimeLeftWarningPrct();
        }
    }

    public static new BorderAppearSlow create()
    {
        return new BorderAppearSlow();
    }
}
