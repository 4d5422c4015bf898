/*
 * Creates UI_MainMenu02 on construction and destroys itself on start, handing over to that menu.
 */
using UnityEngine;

public class DEPRECATED_UI_MainMenu_Online : UI_MainMenuBase
{
    public DEPRECATED_UI_MainMenu_Online()
        : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.NULL)
    {
        UI_MainMenu02.create();
    }

    public override void start()
    {
        base.start();
        destroy();
    }
}
