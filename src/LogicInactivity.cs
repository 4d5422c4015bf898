/*
 * Counts updates while no controller is active and no key was pressed, and resets to 0 on any
 * input; at waitTotal (1800) it calls the callback.
 */
using UnityEngine;

public class LogicInactivity : ActorComponent
{
    public Callback callback;
    public int wait;
    public int waitTotal = 30*60;
    public bool destroyOnCall = false;
    public LogicInactivity(Callback pCallback)
    {
        callback = pCallback;

    }

    public void Reset()
    {
        wait = 0;
    }

    public override void update()
    {
        base.update();
        if (isNobodyPlaying())
        {
            wait++;
            if (wait >= waitTotal)
            {
                if (callback != null)callback.call();
                // Without destroyOnCall, wait stays at or past waitTotal, so the callback runs on
                // every later idle update until input resets it.
                if(destroyOnCall)destroyAndRemoveFromActor();
            }
        }
        else
        {
            wait = 0;
        }
    }


    bool isNobodyPlaying()
    {
        if (!InputManager.isAllControllerInactive()) return false;
        if (KeyManager.hasPressedAKeyThisFrame) return false;
        return true;
    }
}
