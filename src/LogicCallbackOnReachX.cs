/// <summary>
/// One-shot component. On each update it checks whether its actor's px is strictly within 10 of x;
/// if so, it calls the callback when there is one and removes itself.
/// </summary>
internal class LogicCallbackOnReachX : ActorComponent
{
    Callback callback;
    float x;
    float dx;
    float threshold = 10f;
    public LogicCallbackOnReachX(float pX, Callback pCallback)
    {
        x = pX;
        callback = pCallback;
    }
    public override void update()
    {
        base.update();
        dx = actor.px - x;
        if (dx < threshold && dx > -threshold)
        {
            if (callback != null)
            {
                callback.call();
            }
            destroyAndRemoveFromActor();
        }
    }
}
