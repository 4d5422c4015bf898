/*
 * With the NULL visual, it creates UI_MainMenu02 when constructed and destroys itself on start,
 * leaving that menu in its place.
 */
using Rewired;
using UnityEngine;
using UnityEngine.Networking;

public class DEPRECATED_UI_MainMenu_First_Console : UI_MainMenuBase
{


    public DEPRECATED_UI_MainMenu_First_Console()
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
