// The game's fractal line: draws one line of a fractal figure on its actor's clip, growing from its first point to its second over FRAMES frames, then goes.
/// <summary>
/// Draws with the line style the actor's clip already has.
/// </summary>
public class LogicLineToFractal : ActorComponent
{
    public const int FRAMES = 10;

    private Point p1;
    private Point p2;
    private Point lastPoint;
    private int frame = 0;

    public LogicLineToFractal(Point pP1, Point pP2)
    {
        // Copied, since the figure's points may be reused for the next triangles.
        p1 = new Point(pP1.x, pP1.y);
        p2 = new Point(pP2.x, pP2.y);
        lastPoint = new Point(pP1.x, pP1.y);
    }

    public override void update()
    {
        base.update();
        frame++;
        float prct = MathFlash.min(1f, (float)frame / FRAMES);
        float x = p1.x + (p2.x - p1.x) * prct;
        float y = p1.y + (p2.y - p1.y) * prct;
        actor.renderComponent.animView.anim.graphics.moveTo(lastPoint.x, lastPoint.y);
        actor.renderComponent.animView.anim.graphics.lineTo(x, y);
        lastPoint.x = x;
        lastPoint.y = y;
        if (prct >= 1f)
        {
            destroyAndRemoveFromActor();
        }
    }
}
