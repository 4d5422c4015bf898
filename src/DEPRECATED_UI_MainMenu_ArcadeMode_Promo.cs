/*
 * Passes the NULL visual to its base, which creates the challenge menu and destroys itself on
 * start.
 */
using UnityEngine;

public class DEPRECATED_UI_MainMenu_ArcadeMode_Promo : DEPRECATED_UI_MainMenu_ArcadeMode
{
    public DEPRECATED_UI_MainMenu_ArcadeMode_Promo()
        : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.NULL)
    {
    }

}
