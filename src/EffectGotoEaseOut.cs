/// <summary>
/// Eases the actor toward gotoPos by ease (0.03 by default) of the remaining gap each update, not
/// scaled by game speed. From 100 away it moves 3, then 2.91. A positive duration counts down by
/// game speed and then removes the component.
/// </summary>
public  class EffectGotoEaseOut : ActorComponent 
{
    public Point gotoPos = new Point();
    public Point ease = new Point();
    public float duration = -1;

    public EffectGotoEaseOut() : base() 
    {
        ease.x = 0.03f;
        ease.y = 0.03f;
    }

    public override void update()
    {
        base.update();
        actor.px += (gotoPos.x - actor.px) * ease.x;
        actor.py += (gotoPos.y - actor.py) * ease.y;

        if (duration > 0)
        {
            duration -= GameSpeed.getSpeed();
            if (duration <= 0)
                destroyAndRemoveFromActor();
        }
    }

    public static EffectGotoEaseOut addToActor(Actor actor, float x, float y)
    {
        var e = new EffectGotoEaseOut();
        e.gotoPos.x = x;
        e.gotoPos.y = y;
        actor.addComponent(e);
        return e;
    }
}
