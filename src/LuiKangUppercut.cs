// The game's fighter uppercut: the fighter waits under the bottom edge through the warning, then shoots straight up.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LuiKangUppercut : LuiKangKick
{
    public LuiKangUppercut() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_LUIKANG_UPPERCUT_ANIM);
        speed = 30f;
        radius = 60f;
        fromBottom = true;
        setRandomPos();
        refresh();
    }

    public static new LuiKangUppercut create()
    {
        return new LuiKangUppercut();
    }
}
