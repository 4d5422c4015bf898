/*
 * Creates the foreground animation on the container above the UI and turns off mouse input for it
 * and its children; the static show and hide do nothing.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class UI_Foreground : UIBase
{
    private static UI_Foreground instance;

    public UI_Foreground()
        : base(ModelFlashAnimationEnum.UI_FOREGROUND)
    {
        renderComponent.animView.addChildOnNewParent(DefaultMainGame.UI_CONTAINER_ABOVE_NO_CLICK);
        visual.mouseChildren = (visual.mouseEnabled = false);
        refresh();
    }

    public override void refresh()
    {
        base.refresh();
    }

    public static void show()
    {
    }

    public static void hide()
    {
    }
}
