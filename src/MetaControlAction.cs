/*
 * Holds the keyboard keys and controller buttons bound to one ModelControlAction in numbered
 * slots, and turns them into display text, frame numbers and a save table. Getters treat any
 * out-of-range slot as unbound and return NULL_KEY or the NULL controller button, while setters
 * accept only slots 0 and 1. encode writes each binding under keys such as keyboardKey0 and
 * controllerKey0, and decode rebuilds both lists from the same keys, so the two must stay in step.
 */
using System;
using System.Collections;

public class MetaControlAction
{
    public ModelControlAction modelAction;

    public VectorFlash<int> keyboardKeys;

    public VectorFlash<ModelControllerButton> controllerKeys;

    private Hashtable saveData = new Hashtable();

    /// <summary>
    /// Marks an unbound keyboard slot; getKeyboardTextFromKey turns it into an empty string and
    /// getKeyboardKeyFrame into frame 1.
    /// </summary>
    private static int NULL_KEY = -1;

    private static ModelControllerButton NULL_CONTROLLER_BTN = ModelControllerMapEnum.NULL;

    public MetaControlAction(ModelControlAction pModelControlAction)
    {
        // Keyboard slots start from the action's player 1 defaults; within this class,
        // controllerKeys is assigned only in decode.
        this.modelAction = pModelControlAction;
        this.keyboardKeys = this.modelAction.getDefaultPlayer1Key();
    }

    public string getNameOfAction()
    {
        return this.modelAction.actionTxtId.getText();
    }

    public ModelControllerButton getControllerModel(int slot)
    {
        return this.getControllerBtn(slot);
    }

    public string getControllerText(int slot)
    {
        return this.getControllerBtn(slot).id;
    }

    public ModelControllerButton getControllerBtn(int slot)
    {
        if (slot < 0)
        {
            return MetaControlAction.NULL_CONTROLLER_BTN;
        }
        // Example: with two buttons bound, slot 2 or slot -1 yields the NULL button instead of
        // throwing.
        if (slot >= this.controllerKeys.Length)
        {
            return MetaControlAction.NULL_CONTROLLER_BTN;
        }
        return this.controllerKeys[slot];
    }

    public string getKeyboardText(int slot)
    {
        return MetaControlAction.getKeyboardTextFromKey(this.getKeyboardKey(slot));
    }

    public int getKeyboardKey(int slot)
    {
        if (slot < 0)
        {
            return MetaControlAction.NULL_KEY;
        }
        if (slot >= this.keyboardKeys.Length)
        {
            return MetaControlAction.NULL_KEY;
        }
        return this.keyboardKeys[slot];
    }

    /// <summary>
    /// Arrow keys, which getKeyboardTextFromKey shows as empty text, get frames 2 to 5 (left,
    /// right, down, up); every other key, including NULL_KEY, gets frame 1.
    /// </summary>
    public int getKeyboardKeyFrame(int slot)
    {
        int keyboardKey = this.getKeyboardKey(slot);
        if (this.isKeyLeft(keyboardKey))
        {
            return 2;
        }
        if (this.isKeyRight(keyboardKey))
        {
            return 3;
        }
        if (this.isKeyDown(keyboardKey))
        {
            return 4;
        }
        if (this.isKeyUp(keyboardKey))
        {
            return 5;
        }
        return 1;
    }

    /// <summary>
    /// Named keys resolve to localized text and arrow keys to empty text. Anything else is treated
    /// as a Unicode code point, so 65 becomes A. char.ConvertFromUtf32 throws
    /// ArgumentOutOfRangeException for negatives other than NULL_KEY, for surrogate values and for
    /// values above 0x10FFFF.
    /// </summary>
    public static string getKeyboardTextFromKey(int key)
    {
        if (key == MetaControlAction.NULL_KEY)
        {
            return string.Empty;
        }
        if (key == Keyboard.SHIFT)
        {
            return TextFactory.ID_KEYBOARD_SHIFT.getText();
        }
        if (key == Keyboard.ENTER)
        {
            return TextFactory.ID_KEYBOARD_ENTER.getText();
        }
        if (key == Keyboard.SPACE)
        {
            return TextFactory.ID_KEYBOARD_SPACE.getText();
        }
        if (key == Keyboard.UP)
        {
            return string.Empty;
        }
        if (key == Keyboard.DOWN)
        {
            return string.Empty;
        }
        if (key == Keyboard.LEFT)
        {
            return string.Empty;
        }
        if (key == Keyboard.RIGHT)
        {
            return string.Empty;
        }
        if (key == Keyboard.BACKSPACE)
        {
            return TextFactory.ID_KEYBOARD_BACKSPACE.getText();
        }
        if (key == Keyboard.CONTROL)
        {
            return TextFactory.ID_KEYBOARD_CTRL.getText();
        }
        if (key == Keyboard.TAB)
        {
            return TextFactory.ID_KEYBOARD_TAB.getText();
        }
        if (key == Keyboard.INSERT)
        {
            return TextFactory.ID_KEYBOARD_INSERT.getText();
        }
        if (key == Keyboard.HOME)
        {
            return TextFactory.ID_KEYBOARD_HOME.getText();
        }
        if (key == Keyboard.DELETE)
        {
            return TextFactory.ID_KEYBOARD_DELETE.getText();
        }
        if (key == Keyboard.END)
        {
            return TextFactory.ID_KEYBOARD_END.getText();
        }
        if (key == Keyboard.PAGE_UP)
        {
            return TextFactory.ID_KEYBOARD_PAGEUP.getText();
        }
        if (key == Keyboard.PAGE_DOWN)
        {
            return TextFactory.ID_KEYBOARD_PAGEDOWN.getText();
        }
        if (key == Keyboard.NUMPAD)
        {
            return TextFactory.ID_KEYBOARD_NUMLOCK.getText();
        }
        if (key == Keyboard.CAPS_LOCK)
        {
            return TextFactory.ID_KEYBOARD_CAPS.getText();
        }
        return char.ConvertFromUtf32(key);
    }

    /// <summary>
    /// Accepts 65-90 and 48-57 directly, and after that only keys whose display text is longer than
    /// one character; arrow keys (empty text) and other single-character keys are rejected.
    /// </summary>
    public static bool isValidKey(int key)
    {
        if (key >= 65 && key <= 90)
        {
            return true;
        }
        if (key >= 48 && key <= 57)
        {
            return true;
        }
        return MetaControlAction.getKeyboardTextFromKey(key).Length > 1;
    }

    public int getFirstKey()
    {
        return this.getKeyboardKey(0);
    }

    public bool isKeyRight(int key)
    {
        return key == Keyboard.RIGHT;
    }

    public bool isKeyDown(int key)
    {
        return key == Keyboard.DOWN;
    }

    public bool isKeyLeft(int key)
    {
        return key == Keyboard.LEFT;
    }

    public bool isKeyUp(int key)
    {
        return key == Keyboard.UP;
    }

    public bool isFirstKeyRight()
    {
        return this.getFirstKey() == Keyboard.RIGHT;
    }

    public bool isFirstKeyDown()
    {
        return this.getFirstKey() == Keyboard.DOWN;
    }

    public bool isFirstKeyLeft()
    {
        return this.getFirstKey() == Keyboard.LEFT;
    }

    public bool isFirstKeyUp()
    {
        return this.getFirstKey() == Keyboard.UP;
    }

    public Hashtable encode()
    {
        int i = 0;
        // A fresh table is made on each call, so slots removed since the last encode leave no
        // stale entries behind.
        this.saveData = new Hashtable();
        i = 0;
        while (i < this.keyboardKeys.length)
        {
            // Example: two keys and one button produce keyboardKey0, keyboardKey1 and
            // controllerKey0, and the button is stored by its id.
            this.saveData["keyboardKey" + i] = this.keyboardKeys[i];
            i++;
        }
        i = 0;
        while (i < this.controllerKeys.length)
        {
            ModelControllerButton modelControllerButton = this.controllerKeys[i];
            this.saveData["controllerKey" + i] = modelControllerButton.id;
            i++;
        }
        return this.saveData;
    }

    public void decode(Hashtable loadData)
    {
        // A null table leaves the current bindings untouched.
        if (loadData == null)
        {
            return;
        }
        // Both lists are replaced and then filled from index 0 until the first missing key, so a
        // gap ends reading: a table with only keyboardKey0 and keyboardKey2 loads one key.
        this.keyboardKeys = new VectorFlash<int>();
        this.controllerKeys = new VectorFlash<ModelControllerButton>();
        int i = 0;
        while (loadData.Contains("keyboardKey" + i))
        {
            string value = loadData["keyboardKey" + i].ToString();
            this.keyboardKeys.push(FlashUtils.myParseInt(value));
            i++;
        }
        i = 0;
        while (loadData.Contains("controllerKey" + i))
        {
            string buttonId = loadData["controllerKey" + i].ToString();
            this.controllerKeys.push(ModelControllerMapEnum.getFromId(buttonId));
            i++;
        }
    }

    public void setKeyBoard(int key, int slot)
    {
        if (slot < 0)
        {
            return;
        }
        // Only slots 0 and 1 can be set; any other slot is ignored without error.
        if (slot >= 2)
        {
            return;
        }
        this.keyboardKeys[slot] = key;
    }

    public void setControllerKey(ModelControllerButton modelButton, int slot)
    {
        if (slot < 0)
        {
            return;
        }
        if (slot >= 2)
        {
            return;
        }
        this.controllerKeys[slot] = modelButton;
    }
}
