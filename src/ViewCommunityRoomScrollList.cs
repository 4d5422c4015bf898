using System;
using System.Collections.Generic;

/// <summary>
/// A scrolling window of seven fixed room buttons over roomList, which is set from outside.
/// m_listOffset is the index of the room shown on the first button, so button k shows
/// roomList[m_listOffset + k]. LogicListScroll, registered on the actor, calls OnSelectUp and
/// OnSelectDown. These move the selection within the buttons and scroll the window only at the top
/// or bottom button, calling refresh to redraw. Leaving the top of the list passes focus to the
/// search box through viewCommunityRoom, and GetIndex maps the selected button back to a list
/// index.
/// </summary>
public class ViewCommunityRoomScrollList : ViewBase
{
    private const int NUM_ITEMS = 7;

    private bool m_InFocus;
    private LogicListScroll logicListScroll;
    private ViewCommunityRoom viewCommunityRoom;
    /// <summary>
    /// Index in roomList of the room drawn on room1Btn; it only decreases while above 0 and only
    /// increases while offset + 7 is below the room count.
    /// </summary>
    private int m_listOffset = 0;
    /// <summary>
    /// Set when focus arrives from the search box; the next Down then keeps the current selection
    /// instead of moving, and clears the flag.
    /// </summary>
    private bool m_FocusFromSearch = false;
    /// <summary>
    /// Button index restored when the list regains focus.
    /// </summary>
    private int lastSelectedIndex = 0;

    public System.Collections.Generic.List<MultiplayerRoomData> roomList;
    public ButtonSelectGroup buttonGroup = new ButtonSelectGroup();

    public ViewCommunityRoomScrollList(Actor pActor, DisplayObject pVisual, ViewCommunityRoom pViewCommunityRoom) : base(pActor, pVisual)
    {
        viewCommunityRoom = pViewCommunityRoom;

        // Add all room buttons to the ButtonGroup
        buttonGroup.addButton(room1Btn);
        buttonGroup.addButton(room2Btn);
        buttonGroup.addButton(room3Btn);
        buttonGroup.addButton(room4Btn);
        buttonGroup.addButton(room5Btn);
        buttonGroup.addButton(room6Btn);
        buttonGroup.addButton(room7Btn);

        logicListScroll = new LogicListScroll();
        logicListScroll.selectDownCallback = new Callback(OnSelectDown);
        logicListScroll.selectUpCallback = new Callback(OnSelectUp);
        actor.addComponent(logicListScroll);

        m_FocusFromSearch = false;
    }

    public void EnableNavigation(bool enabled)
    {
        logicListScroll.enabled = enabled;
    }

    public void Reset()
    {
        m_listOffset = 0;
        lastSelectedIndex = 0;
    }

    override public void refresh()
    {
        base.refresh();

        // Populate items.
        if (roomList != null
            && roomList.Count > 0)
        {
            int index = 0;

            // Draws roomList[m_listOffset] through roomList[m_listOffset + 6] onto the seven
            // buttons; positions past the end show ... with no counts or locks. With 9 rooms and
            // offset 2 the buttons show rooms 2 to 8; with 4 rooms and offset 0 the last three
            // show ....
            for (int i = m_listOffset; i < (m_listOffset + NUM_ITEMS); ++i)
            {
                ButtonSelect roomButton = GetRoomButtonByIndex(index);
                TextField roomNameTxt = GetButtonRoomNameTextfield(roomButton);
                TextField numPlayerTxt = GetButtonNumPlayerTextfield(roomButton);
                TextField numPlayerFullTxt = GetButtonNumPlayerFullTextfield(roomButton);
                DisplayObject topLock = GetButtonNumTopLock(roomButton);
                DisplayObject botLock = GetButtonNumBotLock(roomButton);

                
                if (i < roomList.Count)
                {
                    MultiplayerRoomData room = roomList[i];

                    // Names with foreign characters switch to the Flash font; others switch to the
                    // handmade font and call refreshFont.
                    if (FlashUtils.checkIfStringHasForeignCharacters(room.roomName))
                        roomNameTxt.setFontPicking(FontPick.USING_FLASH_FONT);
                    else
                    {
                        roomNameTxt.setFontPicking(FontPick.USING_HANDMADE_FONT);
                        roomNameTxt.refreshFont();
                    }
                    roomNameTxt.text = room.roomName;

                    // A full room shows MAX_NUM_PLAYERS over 4 in the full-count field and clears
                    // the normal one. Otherwise the count goes in the normal field and the full
                    // one is cleared, so only one of the two shows text.
                    if (room.numPlayers >= MultiplayerRoomData.MAX_NUM_PLAYERS)
                    {
                        numPlayerTxt.text = "";
                        numPlayerFullTxt.text = MultiplayerRoomData.MAX_NUM_PLAYERS + "/4";
                    }
                    else
                    {
                        numPlayerTxt.text = (room.numPlayers + "/4");
                        numPlayerFullTxt.text = "";
                    }
                    // Both lock clips show only when the room has a non-empty password.
                    topLock.visible = !string.IsNullOrEmpty(room.password);
                    botLock.visible = topLock.visible;
                }
                else
                {
                    roomNameTxt.refreshFont();
                    roomNameTxt.text = "...";
                    numPlayerTxt.text = "";
                    numPlayerFullTxt.text = "";
                    topLock.visible = false;
                    botLock.visible = false;
                }
                ++index;
            }
        }
        else
        {
            // A null or empty list blanks all seven buttons, without calling refreshFont.
            for (int i = 0; i < NUM_ITEMS; ++i)
            {
                ButtonSelect roomButton = GetRoomButtonByIndex(i);
                TextField roomNameTxt = GetButtonRoomNameTextfield(roomButton);
                TextField numPlayerTxt = GetButtonNumPlayerTextfield(roomButton);
                TextField numPlayerFullTxt = GetButtonNumPlayerFullTextfield(roomButton);
                DisplayObject topLock = GetButtonNumTopLock(roomButton);
                DisplayObject botLock = GetButtonNumBotLock(roomButton);

                roomNameTxt.text = "...";
                numPlayerTxt.text = "";
                numPlayerFullTxt.text = "";
                topLock.visible = false;
                botLock.visible = false;
            }
        }
    }

    public void SetFocus(bool inFocus, bool i_FromSearch=false)
    {
        m_InFocus = inFocus;
        // Gaining focus reselects lastSelectedIndex; losing it deselects the whole group but keeps
        // the index for next time.
        if (m_InFocus)
        {
            buttonGroup.selectButtonFromIndex(lastSelectedIndex);
            m_FocusFromSearch = i_FromSearch;
        }
        else
        {
            buttonGroup.deselect();
        }
    }

    public int GetIndex()
    {
        // With offset 3, the third button, index 2, gives room 5.
        return buttonGroup.getSelectedButtonIndex() + m_listOffset;
    }

    private void OnSelectUp()
    {
        if (m_InFocus)
        {
            // At the top button with offset 0, focus and scroll position are reset and focus
            // passes to the search box. At the top button with a higher offset, the window scrolls
            // up one room while the selection stays on room1Btn.
            if (buttonGroup.selectedButton == room1Btn)
            {
                if (m_listOffset <= 0)
                {
                    SetFocus(false);
                    Reset();
                    viewCommunityRoom.FocusOnCommunitySearch();
                }
                else
                {
                    m_listOffset--;
                    refresh();
                }
            }
            else
            {
                buttonGroup.selectPrev();
                lastSelectedIndex = buttonGroup.getSelectedButtonIndex();

            }
        }
    }

    private void OnSelectDown()
    {
        if (m_InFocus)
        {
            // At the bottom button the window scrolls down one only if a room lies past it: with 9
            // rooms, offset 2 is the limit, since 2 + 7 is not below 9.
            if (buttonGroup.selectedButton == room7Btn)
            {
                var listCount = roomList == null ? 0 : roomList.Count;
                if ((m_listOffset + NUM_ITEMS) < listCount)
                {
                    m_listOffset++;
                    refresh();
                }
            }
            else
            {
                // The first Down after arriving from the search box is used up here without moving
                // the selection.
                if (!m_FocusFromSearch)
                {
                    buttonGroup.selectNext();
                }
            }
            lastSelectedIndex = buttonGroup.getSelectedButtonIndex();
            if (m_FocusFromSearch)
            {
                m_FocusFromSearch = false;
            }
        }
    }

    private TextField GetButtonRoomNameTextfield(ButtonSelect button)
    {
        return button.getChildByName("roomNameTxt") as TextField;
    }
    private TextField GetButtonNumPlayerTextfield(ButtonSelect button)
    {
        return button.getChildByName("numPlayerTxt") as TextField;
    }
    private TextField GetButtonNumPlayerFullTextfield(ButtonSelect button)
    {
        return button.getChildByName("numPlayerFullTxt") as TextField;
    }
    private DisplayObject GetButtonNumTopLock(ButtonSelect button)
    {
        return button.getChildByName("TopLock");
    }
    private DisplayObject GetButtonNumBotLock(ButtonSelect button)
    {
        return button.getChildByName("BotLock");
    }
    /// <summary>
    /// Maps 0 to 6 onto the seven buttons; any other index gives null.
    /// </summary>
    private ButtonSelect GetRoomButtonByIndex(int index)
    {
        switch (index)
        {
            case 0:
                return room1Btn;
            case 1:
                return room2Btn;
            case 2:
                return room3Btn;
            case 3:
                return room4Btn;
            case 4:
                return room5Btn;
            case 5:
                return room6Btn;
            case 6:
                return room7Btn;
            default:
                return null;
        }
    }


    private ButtonSelect room1Btn
    {
        get { return visual.getChildByName("room1Btn") as ButtonSelect; }
    }
    private ButtonSelect room2Btn
    {
        get { return visual.getChildByName("room2Btn") as ButtonSelect; }
    }
    private ButtonSelect room3Btn
    {
        get { return visual.getChildByName("room3Btn") as ButtonSelect; }
    }
    private ButtonSelect room4Btn
    {
        get { return visual.getChildByName("room4Btn") as ButtonSelect; }
    }
    private ButtonSelect room5Btn
    {
        get { return visual.getChildByName("room5Btn") as ButtonSelect; }
    }
    private ButtonSelect room6Btn
    {
        get { return visual.getChildByName("room6Btn") as ButtonSelect; }
    }
    private ButtonSelect room7Btn
    {
        get { return visual.getChildByName("room7Btn") as ButtonSelect; }
    }
}
