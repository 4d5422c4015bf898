/*
 * Built with the NULL visual, it creates the main menu intro in its constructor and destroys
 * itself on start, so creating it hands control to the intro.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using UnityEngine;

public class DEPRECATED_UI_IntroToTitle : UIBase
{
    LogicGotoFrame logicGoto;
    LogicInactivity logicInactive;
    int timerSecretInputPromoEvent;

    public DEPRECATED_UI_IntroToTitle(bool i_ShowBlackFlash = true)
        : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.NULL)
    {
        UI_MainMenu_Intro.loadAndCreateIntro();
    }

    public override void start()
    {
        base.start();
        destroy();
    }
}
