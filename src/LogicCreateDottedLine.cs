// The game's dotted trail: lays a dot where its actor goes each time it has gone distBetweenDot from the last dot; each dot hurts on touch, and the trail can be taken back dot by dot.
/// <summary>
/// Dots are laid while enabled; they stay until removeLast takes them or the component goes.
/// </summary>
public class LogicCreateDottedLine : ActorComponent
{
    public const float DOT_RADIUS = 10f;

    public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.EMPTY;
    public float distBetweenDot = 30f;
    public VectorFlash<Actor> dots = new VectorFlash<Actor>();

    public LogicCreateDottedLine()
    {
    }

    public Actor lastDot
    {
        get { return dots[dots.length - 1]; }
    }

    public bool hasNoDots()
    {
        return dots.length == 0;
    }

    public override void start()
    {
        base.start();
        createDot();
    }

    public override void update()
    {
        base.update();
        if (hasNoDots())
        {
            createDot();
            return;
        }
        float dx = actor.px - lastDot.px;
        float dy = actor.py - lastDot.py;
        if (dx * dx + dy * dy >= distBetweenDot * distBetweenDot)
        {
            createDot();
        }
    }

    private void createDot()
    {
        GameEffect dot = GameEffect.createFx(CameraFlashContainers.instance.enemyVisual, modelAnim, actor.px, actor.py);
        CollisionCircleComponent col = CollisionCircleComponent.addToActor(dot);
        col.setTargets(Hero.allCollisionEnemy);
        col.circleCol.radius = DOT_RADIUS;
        dots.push(dot);
    }

    public void removeLast()
    {
        Actor dot = dots.pop();
        dot.destroy();
    }

    public override void destroy()
    {
        if (destroyed)
        {
            return;
        }
        base.destroy();
        while (dots.length > 0)
        {
            removeLast();
        }
    }
}
