/*
 * Shows a window of eight room names from roomList on eight fixed buttons and scrolls it with up
 * and down input. m_listOffset is the roomList index shown on the first button, so GetIndex adds
 * it to the selected button's index: offset 3 with the third button selected gives room 5. Moving
 * past the top or bottom button shifts the offset by one and redraws instead of moving the
 * selection. Input acts only while the list has focus. The selected button index is remembered so
 * SetFocus can restore it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ViewRoomScrollList : ViewBase
{
    public ButtonSelectGroup buttonGroup = new ButtonSelectGroup();

    private LogicListScroll logicListScroll;

    /// <summary>
    /// Matches the eight room buttons; GetRoomButtonByIndex returns null for any index outside 0 to
    /// 7.
    /// </summary>
    private const int NUM_ITEMS = 8;
    private int m_listOffset = 0;
    private int lastSelectedIndex = 0;

    #region VisualGetters
    private ButtonSelect room1Btn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("room1Btn");
        }
    }

    private ButtonSelect room2Btn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("room2Btn");
        }
    }

    private ButtonSelect room3Btn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("room3Btn");
        }
    }

    private ButtonSelect room4Btn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("room4Btn");
        }
    }

    private ButtonSelect room5Btn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("room5Btn");
        }
    }

    private ButtonSelect room6Btn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("room6Btn");
        }
    }

    private ButtonSelect room7Btn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("room7Btn");
        }
    }

    private ButtonSelect room8Btn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("room8Btn");
        }
    }
    #endregion

    public List<string> roomList = null;

    public ViewRoomScrollList(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
    {
        buttonGroup.addButton(room1Btn);
        buttonGroup.addButton(room2Btn);
        buttonGroup.addButton(room3Btn);
        buttonGroup.addButton(room4Btn);
        buttonGroup.addButton(room5Btn);
        buttonGroup.addButton(room6Btn);
        buttonGroup.addButton(room7Btn);
        buttonGroup.addButton(room8Btn);

        logicListScroll = new LogicListScroll();
        logicListScroll.selectDownCallback = new Callback(OnSelectDown);
        logicListScroll.selectUpCallback = new Callback(OnSelectUp);
        // Up and down input arrives through this component on the actor; EnableNavigation switches
        // it on and off.
        actor.addComponent(logicListScroll);
    }

    public void EnableNavigation(bool enabled)
    {
        logicListScroll.enabled = enabled;
    }

    /// <summary>
    /// Only resets the counters and neither redraws nor reselects, so refresh and SetFocus are
    /// needed afterwards for the screen to match.
    /// </summary>
    public void Reset()
    {
        m_listOffset = 0;
        lastSelectedIndex = 0;
        
    }

    public override void refresh()
    {
        base.refresh();

        if (roomList != null)
        {
            int j = 0;
            // Row j shows roomList[m_listOffset + j], and rows past the end of the list show
            // "...".
            for (int i = m_listOffset; i < (m_listOffset + NUM_ITEMS); i++)
            {
                ButtonSelect button = GetRoomButtonByIndex(j);
                TextField roomName = GetButtonRoomNameTextfield(button);

                if (i < roomList.Count)
                {
                    string name = roomList[i];

                    // Names with foreign characters switch to the ASIA font; other names go back
                    // to the default font.
                    if (FlashUtils.checkIfStringHasForeignCharacters(name))
                    {
                        roomName.setFontPicking(FontPick.ASIA);
                    }else
                    {
                        roomName.setFontPicking(FontPick.DEFAULT);
                        roomName.refreshFont();
                    }

                    roomName.text = name;
                }
                else
                {
                    roomName.refreshFont();
                    roomName.text = "...";
                }

                j++;
            }
        }else
        {
            // With no list, every row is blanked.
            for (int i = 0; i < NUM_ITEMS; i++)
            {
                ButtonSelect button = GetRoomButtonByIndex(i);
                TextField roomName = GetButtonRoomNameTextfield(button);
                roomName.text = string.Empty;
            }
        }
    }

    bool m_InFocus = false;
    /// <summary>
    /// Gaining focus reselects the remembered button; losing it clears the selection.
    /// </summary>
    public void SetFocus(bool inFocus)
    {
        m_InFocus = inFocus;
        if (m_InFocus)
        {
            buttonGroup.selectButtonFromIndex(lastSelectedIndex);
        }
        else
        {
            buttonGroup.deselect();
        }
    }

    #region LogicListScroll
    public int GetIndex()
    {
        return buttonGroup.getSelectedButtonIndex() + m_listOffset;
    }

    /// <summary>
    /// On the first button this scrolls up one room instead, while the offset is above 0, and does
    /// nothing at offset 0.
    /// </summary>
    private void OnSelectUp()
    {
        if (m_InFocus)
        {
            if (buttonGroup.selectedButton == room1Btn)
            {
                if (m_listOffset > 0)
                {
                    --m_listOffset;
                    refresh();
                }
            }
            else 
                buttonGroup.selectPrev();

            // Stored even when nothing moved, so focus comes back to the same button.
            lastSelectedIndex = buttonGroup.getSelectedButtonIndex();
        }
    }

    private void OnSelectDown()
    {
        if (m_InFocus)
        {
            if (buttonGroup.selectedButton == room8Btn)
            {
                int listLength = (roomList == null) ? 0 : roomList.Count;

                // Scrolls only while rooms remain below the window. Example: with 10 rooms at
                // offset 2 the rows show rooms 2 to 9, and since 2 + 8 is not below 10, scrolling
                // stops.
                if ((m_listOffset + NUM_ITEMS) < listLength)
                {
                    ++m_listOffset;
                    refresh();
                }
            } else
                buttonGroup.selectNext();

            lastSelectedIndex = buttonGroup.getSelectedButtonIndex();
        }
    }

    private TextField GetButtonRoomNameTextfield(ButtonSelect button)
    {
        MovieClip contentMc = button.getChildByName("contentMc") as MovieClip;
        return contentMc.getChildByName("roomNameTxt") as TextField; 
    }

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
            case 7:
                return room8Btn;
            default:
                return null;
        }
    }

    #endregion
}
