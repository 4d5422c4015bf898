/*
 * Each update, shows the system cursor when the last input came from the mouse and hides it
 * otherwise. On start it gets the Rewired system player.
 */
using Assets.src.com.galdetra.effect;
using Rewired;
using UnityEngine;

public class LogicAutoHideCursor : ActorComponent
{

    private CallbackTimerEffect m_hideCursorTimer = null;

    private const string ACTION_NAME = "MouseMove";

    private Player m_systemPlayer;

    public LogicAutoHideCursor()
    {
    }

    public override void start()
    {
        base.start();
        m_systemPlayer = ReInput.players.GetSystemPlayer();
    }

    public override void destroy()
    {
        // Removes any pending hide timer and leaves the cursor hidden after this component is
        // gone.
        base.destroy();

        if (m_hideCursorTimer != null)
        {
            m_hideCursorTimer.destroyAndRemoveFromActor();
            m_hideCursorTimer = null;
        }

        Cursor.visible = false;
    }

    public override void update()
    {
        base.update();

        if (KeyManager.lastInputWasMouse)
        {
            Cursor.visible = true;
        }
        else
        {
            Cursor.visible = false;
        }
    }

    private void HideCursor()
    {
        Cursor.visible = false;
        m_hideCursorTimer = null;
    }
}
