// The game's fighter fireball: a fireball that is charged on one edge through the warning, then flies across the view.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LuiKangFireball : LuiKangKick
{
    public LuiKangFireball() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_LUIKANG_FIREBALL_ANIM);
        speed = 10f;
        radius = 40f;
    }

    public static new LuiKangFireball create()
    {
        return new LuiKangFireball();
    }
}
