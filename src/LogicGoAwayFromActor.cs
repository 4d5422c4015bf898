/// <summary>
/// Moves its actor along x to stay ahead of another actor. Each update closes 10% of the gap to a
/// target 200 plus an offset to the right of that actor, and the actor never moves back left. The
/// offset grows with the distance covered since start: 10% of it under 500, 15% under 1000, 20%
/// beyond that. For example, 600 travelled gives an offset of 90, so the target is 290 ahead.
/// onStartMoving fires once, the first time the target is not behind the actor.
/// </summary>
public class LogicGoAwayFromActor : ActorComponent
{
    public LogicGoAwayFromActor(Actor pActorToAvoid)
    {
        this.actorToAvoid = pActorToAvoid;
    }

    public override void start()
    {
        base.start();
        this.xStart = (int)actor.px;
    }

    public override void update()
    {
        base.update();
        this.actor.px += (gotoX() - this.actor.px) * 0.1f;
    }

    private int gotoX()
    {
        int targetX = (int)(this.actorToAvoid.px + 200f + getDistanceOffset());
        if ((float)targetX < this.actor.px)
        {
            return (int)this.actor.px;
        }
        this.startMovingCallback();
        return targetX;
    }

    private void startMovingCallback()
    {
        if (onStartMoving != null)
        {
            onStartMoving.call();
            onStartMoving = null;
        }
    }

    private float getDistanceOffset()
    {
        int travelled = (int)(this.actor.px - (float)this.xStart);
        if (travelled < 500)
        {
            return (float)travelled * 0.1f;
        }
        if (travelled < 1000)
        {
            return (float)travelled * 0.15f;
        }
        return (float)travelled * 0.2f;
    }

    public Actor actorToAvoid;

    public int xStart;

    public Callback onStartMoving;
}
