/*
 * Tracks one asynchronous request that ends at most once, by success, error or timeout. A timer
 * effect attached to a dummy actor calls triggerLoadTimeout when timeoutDelay runs out. The
 * trigger methods cancel that timer, set isCompleted and then call the matching callback, and
 * later triggers are ignored until clear makes the request reusable. numErrors keeps counting
 * across clear calls, and hasFailedTooMuch reads it.
 */
using System;
using Assets.src.com.galdetra.effect;

public class MetaExternalRequest
{
    public Callback successCallback;
    public Callback errorCallback;
    public Callback timeoutCallback;
    public string errorMsg = String.Empty;
    public bool isCompleted = false;
    protected Actor m_targetActor;
    public float timeoutDelay = 10000;
    protected CallbackTimerEffect timer;
    public int numErrors;

    public MetaExternalRequest()
    {
        this.m_targetActor = MainGame.dummyActor;
    }

    /// <summary>
    /// Restarts the countdown from the beginning; the old effect must be destroyed first because
    /// startTimer does nothing while a timer exists.
    /// </summary>
    public void resetTimer()
    {
        if(timer != null)
        {
            timer.destroyAndRemoveFromActor();
            timer = null;
        }
        this.startTimer();
    }

    public void startTimer()
    {
        // A second call while the timer is running is a no-op, so the countdown is not restarted;
        // resetTimer is the way to restart it.
        if (timer != null)
            return;
        this.timer = CallbackTimerEffect.addWaitCallbackToActor(this.m_targetActor, new Callback(this.onTimerComplete), this.timeoutDelay, false);
    }

    /// <summary>
    /// Returns the request to an unfinished state with no timer and no callbacks so it can be
    /// reused; numErrors is kept, so failures add up across reuses.
    /// </summary>
    public virtual void clear()
    {
        errorMsg = String.Empty;
        isCompleted = false;
        if (this.timer != null)
        {
            timer.destroyAndRemoveFromActor();
            timer = null;
        }
        this.successCallback = null;
        this.errorCallback = null;
        this.timeoutCallback = null;
    }
    public void triggerError(string msg)
    {
        // The isCompleted latch lets the first of success, error or timeout win; e.g. an error
        // arriving after a timeout changes neither errorMsg nor numErrors.
        if (this.isCompleted == true)
            return;
        if (this.timer != null)
        {
            timer.destroyAndRemoveFromActor();
            timer = null;
        }
        this.isCompleted = true;
        this.errorMsg = msg;
        this.numErrors++;
        if (this.errorCallback != null)
            this.errorCallback.call();
    }
    public void triggerSuccess()
    {
        if (this.isCompleted == true)
            return;
        if (this.timer != null)
        {
            timer.destroyAndRemoveFromActor();
            timer = null;
        }
        this.isCompleted = true;
        this.errorMsg = String.Empty;
        if (this.successCallback != null)
            this.successCallback.call();
    }
    /// <summary>
    /// Reached only through the timer. When no timeoutCallback is set, a timeout is reported
    /// through errorCallback, with errorMsg set first so that callback can read it.
    /// </summary>
    public void triggerLoadTimeout()
    {
        this.timer = null; //procs remove is already done by timer
        if (this.isCompleted == true)
            return;
        this.isCompleted = true;
        this.numErrors++;
        this.errorMsg = "Request Timeout";
        if (this.timeoutCallback != null)
            this.timeoutCallback.call();
        else if (this.errorCallback != null)
            this.errorCallback.call();
    }

    /// <summary>
    /// Marks the request finished without calling any callback; a running timer is left in place,
    /// and when it fires triggerLoadTimeout only drops its reference.
    /// </summary>
    public void stop()
    {
        this.isCompleted = true;
    }

    public Callback createTriggerSuccessCallback()
    {
        return new Callback(this.triggerSuccess);
    }

    public Callback createTriggerErrorCallback()
    {
        return new Callback<string>(this.triggerError);
    }

    void onTimerComplete()
    {
        this.triggerLoadTimeout();
    }

    /// <summary>
    /// Errors and timeouts are counted together: two errors followed by one timeout give 3, which
    /// returns true.
    /// </summary>
    public bool hasFailedTooMuch()
    {
        if (this.numErrors >= 3)
            return true;
        return false;
    }

}
