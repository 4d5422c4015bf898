/*
 * With the NULL visual, it creates the challenge main menu on construction and destroys itself on
 * start, handing over to that menu.
 */
using UnityEngine;

public class DEPRECATED_UI_MainMenu_ArcadeMode_Console : UI_MainMenuBase
{

    public DEPRECATED_UI_MainMenu_ArcadeMode_Console()
        : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.NULL)
    {
        UI_MainMenu02_Challenge.create();
    }

    public override void start()
    {
        base.start();
        destroy();
    }
}
