/*
 * Uses the NULL visual, opens the main menu intro in its constructor and destroys itself on start,
 * so creating it leads straight to the intro screen.
 */
using Rewired;
using UnityEngine;
using UnityEngine.Networking;

public class DEPRECATED_UI_MainMenu_LocalWireless : UI_MainMenuBase
{
    ViewRoomScrollList roomListView;
    LogicLocalWireless logicLocalWireless;

    LogicCheckConnectivity logicCheckConnectivity;

    bool m_focusedOnList;

    public DEPRECATED_UI_MainMenu_LocalWireless()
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
