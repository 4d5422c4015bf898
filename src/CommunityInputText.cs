/*
 * A text entry field built from a movie clip that has normal and highlighted text children. The
 * clip frame shows the state: frame 1 unfocused, frame 2 focused, frame 3 listening. While
 * listening, each update takes the characters typed that frame and appends one, uppercased, up to
 * ten characters, or handles backspace. Leaving listening mode commits the text as the value that
 * CancelChanges restores. An optional placeholder is cleared when editing starts and put back when
 * the field is left empty. Password fields show one asterisk per character.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommunityInputText : ViewBase
{
    /// <summary>
    /// Appending stops once currentText reaches this length, while backspace still works.
    /// </summary>
    const int MAX_CHARACTER = 10;

    MovieClip mcInputText;
    public string currentText;
    bool m_Focus = false;
    bool m_ListenToInput = false;
    bool isPassword;
    /// <summary>
    /// Placeholder text for an empty field. An empty or null value turns off restoring it on exit.
    /// </summary>
    public string emptyStringReset;
    /// <summary>
    /// Text as of the last exit from listening mode, which CancelChanges restores.
    /// </summary>
    string previousEnteredText;

    TextField normalTxt
    {
        get
        {
            return (TextField)(mcInputText.getChildByName("normalTxt"));
        }
    }
    TextField highlightTxt
    {
        get
        {
            return (TextField)(mcInputText.getChildByName("highlightTxt"));
        }
    }

    public CommunityInputText(Actor pActor, MovieClip pInputText, bool pIsPassword, string i_EmptyStringReset = "")
        : base(pActor, pInputText)
    {
        mcInputText = pInputText;
        isPassword = pIsPassword;
        emptyStringReset = i_EmptyStringReset;
        // Reset needs mcInputText and emptyStringReset assigned first.
        Reset();
    }

    public bool isFocus()
    {
        return m_Focus;
    }

    public void Focus(bool i_Focus)
    {
        // Both branches show normalTxt and hide highlightTxt; only the clip frame differs, 2 when
        // focused and 1 when not.
        m_Focus = i_Focus;
        if (i_Focus)
        {
            mcInputText.gotoAndStop(2);
            normalTxt.visible = true;
            highlightTxt.visible = false;
        }
        else
        {
            mcInputText.gotoAndStop(1);
            normalTxt.visible = true;
            highlightTxt.visible = false;
        }
    }

    public bool isListeningToInput()
    {
        return m_ListenToInput;
    }

    public void ToggleListenToInput()
    {
        m_ListenToInput = !m_ListenToInput;
        ListenToInput(m_ListenToInput);
    }

    public void CancelChanges()
    {
        // Reverts to the last committed text without leaving listening mode.
        currentText = previousEnteredText;
        RefreshText();
    }

    public void ListenToInput(bool i_ListenToInput)
    {
        m_ListenToInput = i_ListenToInput;
        if (i_ListenToInput)
        {
            mcInputText.gotoAndStop(3);
            normalTxt.visible = false;
            highlightTxt.visible = true;

            // Starting an edit over the placeholder clears it, so typed characters don't join the
            // placeholder.
            if (currentText == emptyStringReset)
            {
                currentText = string.Empty;
                RefreshText();
            }
        }
        else
        {
            mcInputText.gotoAndStop(2);
            normalTxt.visible = true;
            highlightTxt.visible = false;

            if (!string.IsNullOrEmpty(emptyStringReset) && string.IsNullOrEmpty(currentText))
            {
                currentText = emptyStringReset;
                RefreshText();
            }

            // Committed even when nothing changed, so a later CancelChanges returns to this value.
            previousEnteredText = currentText;
        }
    }

    public void AddText(string i_TextToAdd)
    {
        if (string.IsNullOrEmpty(i_TextToAdd))
        {
            return;
        }

        // Only the first character of a frame's input is kept, e.g. "ab" typed in one frame adds
        // just "A".
        if (i_TextToAdd.Length > 1)
        {
            i_TextToAdd = i_TextToAdd.Substring(0, 1);
        }

        // Tabs and line breaks are stripped, so Enter leaves an empty string that appends nothing.
        i_TextToAdd = i_TextToAdd.Replace("\t", string.Empty);
        i_TextToAdd = i_TextToAdd.Replace("\n", string.Empty);
        i_TextToAdd = i_TextToAdd.Replace("\r", string.Empty);
        // Backspace removes the last character and does nothing when the text is empty.
        if (i_TextToAdd == "\b")
        {
            if (currentText.Length > 0)
            {
                currentText = currentText.Remove(currentText.Length - 1, 1);
            }
        }
        else if (currentText.Length < MAX_CHARACTER)
        {
            currentText += i_TextToAdd.ToUpper();
        }
        RefreshText();
    }

    public override void update()
    {
        base.update();
        if (m_ListenToInput)
        {
            // Input.inputString holds the characters typed during the current frame, so the field
            // is fed once per frame.
            AddText(Input.inputString);
        }
    }

    public void Reset()
    {
        mcInputText.gotoAndStop(1);
        currentText = emptyStringReset;
        previousEnteredText = currentText;
        // ListenToInput(false) moves the clip to frame 2 and Focus(false) then returns it to frame
        // 1, so this order leaves the field unfocused.
        ListenToInput(false);
        Focus(false);
        RefreshText();
    }

    void RefreshText()
    {
        if (isPassword)
        {
            string returnValue = string.Empty;
            // The mask matches the text length, e.g. "ABC" is shown as "***" in both text fields.
            for (int i = 0; i < currentText.Length; i++)
            {
                returnValue += "*";
            }
            normalTxt.text = returnValue;
            highlightTxt.text = returnValue;
        }
        else
        {
            normalTxt.text = currentText;
            highlightTxt.text = currentText;
        }
    }

    public void Error()
    {
        // Shakes the field's visual and runs a colored fade-out effect on it.
        EffectShakeUI.addToActor(actor, visual, 10, 0);
        EffectFadeOut.addToActorWithSpecificMc(actor, visual, 15, 0xFF0000);
    }
}
