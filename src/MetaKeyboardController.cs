/*
 * Holds a default layout: arrow keys for the four directions, and A plus Space as the action keys.
 */
using UnityEngine;

public class MetaKeyboardController
{
    public int upKey = Keyboard.UP;

    public int downKey = Keyboard.DOWN;

    public int leftKey = Keyboard.LEFT;

    public int rightKey = Keyboard.RIGHT;

    public VectorFlash<int> actionKey = new VectorFlash<int>(new int[]
    {
        Keyboard.A,
        Keyboard.SPACE
    });
}
