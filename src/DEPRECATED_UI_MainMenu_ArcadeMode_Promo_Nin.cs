/*
 * Passes the NULL visual to its base class, which creates the challenge menu and destroys itself
 * on start.
 */
using UnityEngine;

public class DEPRECATED_UI_MainMenu_ArcadeMode_Promo_Nin : DEPRECATED_UI_MainMenu_ArcadeMode
{
    public DEPRECATED_UI_MainMenu_ArcadeMode_Promo_Nin()
        : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.NULL)
    {
    }

}
