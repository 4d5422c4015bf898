/// <summary>
/// Eases a display object's x and y toward gotoPos by ease of the remaining gap each update, and
/// snaps onto the target when close. quickGoto snaps at once. Does nothing while display is null.
/// </summary>
public  class EffectGotoEaseOutUI : ActorComponent 
{
    public Point gotoPos = new Point();
    public Point ease = new Point();
    public DisplayObject display;

    public int threshold = 3;

    public EffectGotoEaseOutUI() : base()
    {
        ease.x = 0.03f;
        ease.y = 0.03f;
    }

    public override void update()
    {
        base.update();
        if (display == null)
            return;

        // Gaps are truncated to whole units, so under 1 the motion stops and the snap below
        // finishes it; gaps of 1 and 1 give 2, which is under the threshold of 3.
        int distX = (int)(gotoPos.x - display.x);
        int distY = (int)(gotoPos.y - display.y);
        display.x += distX * ease.x;
        display.y += distY * ease.y;

        if ((distX * distX) + (distY * distY) < threshold)
        {
            display.x = gotoPos.x;
            display.y = gotoPos.y;
        }
    }

    public void quickGoto()
    {
        display.x = gotoPos.x;
        display.y = gotoPos.y;
    }

    public static EffectGotoEaseOutUI addToActor(Actor actor, float x, float y, DisplayObject displayObject)
    {
        var e = new EffectGotoEaseOutUI();
        e.gotoPos.x = x;
        e.gotoPos.y = y;
        e.display = displayObject;
        actor.addComponent(e);
        return e;
    }
}
