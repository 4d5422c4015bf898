// The game's fighter bicycle kick: the fighter spins across the view from one edge at once, slower and wider than a kick.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LuiKangBicycleKick : LuiKangKick
{
    public LuiKangBicycleKick() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_LUIKANG_BICYCLE_KICK_ANIM);
        speed = 12f;
        radius = 80f;
    }

    public static new LuiKangBicycleKick create()
    {
        return new LuiKangBicycleKick();
    }
}
