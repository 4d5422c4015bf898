/*
 * Creates the challenge main menu when constructed and destroys itself as soon as it starts,
 * leaving that menu in its place.
 */
using UnityEngine;

public class DEPRECATED_UI_MainMenu_ArcadeMode : UI_MainMenuBase
{
    Callback transitionCallback;


    public DEPRECATED_UI_MainMenu_ArcadeMode(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation visualId)
        : base(visualId)
    {
        UI_MainMenu02_Challenge.create();
    }

    public override void start()
    {
        base.start();
        destroy();
    }
}
