/*
 * Uses the NULL visual, creates UI_MainMenu02 in its constructor and destroys itself on start, so
 * creating it leads straight to that menu.
 */
using Rewired;
using UnityEngine;
using UnityEngine.Networking;

public class DEPRECATED_UI_MainMenu_OnlineFriends : UI_MainMenuBase
{
    ViewRoomScrollList roomListView;
    LogicOnlineWithFriends logicOnlineWithFriends;

    LogicCheckConnectivity logicCheckConnectivity;

    bool m_focusedOnList;

    public DEPRECATED_UI_MainMenu_OnlineFriends()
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
