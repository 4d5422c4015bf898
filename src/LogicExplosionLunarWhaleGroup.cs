// The game's whale explosion: pushes every piece of a clip out from the clip's centre as prct goes from 0 to 1, each piece ending size times further out than it started.
/// <summary>
/// prct is set from outside, or, with autoTween, grows by itself to 1 over the time given to
/// setEaseByTime.
/// </summary>
public class LogicExplosionLunarWhaleGroup : ActorComponent
{
    public bool autoTween = false;
    public float prct = 0f;
    public float size = 5f;
    public float ease = 0.01f;

    private DisplayObjectContainer visual;
    private VectorFlash<Point> startPos = new VectorFlash<Point>();

    public LogicExplosionLunarWhaleGroup(DisplayObjectContainer pVisual)
    {
        visual = pVisual;
    }

    /// <summary>
    /// The step that takes prct from 0 to 1 in time ms at 60 frames a second.
    /// </summary>
    public void setEaseByTime(float time)
    {
        ease = time <= 0 ? 1f : 1000f / (time * 60f);
    }

    public override void start()
    {
        base.start();
        for (int i = 0; i < visual.numChildren; i++)
        {
            DisplayObject piece = visual.getChildAt(i);
            startPos.push(new Point(piece.x, piece.y));
        }
    }

    public override void update()
    {
        base.update();
        if (autoTween)
        {
            prct = MathFlash.min(1f, prct + ease * GameSpeed.getSpeed());
        }
        for (int i = 0; i < startPos.length && i < visual.numChildren; i++)
        {
            DisplayObject piece = visual.getChildAt(i);
            piece.x = startPos[i].x * (1f + prct * size);
            piece.y = startPos[i].y * (1f + prct * size);
        }
    }
}
