// The game's danger zone: the marks of where live spawns are about to strike, redrawn from every spawn when the level starts, rewinds or a spawn asks.
/// <summary>
/// Each spawn draws itself through drawDangerZone; points are relative to the view's top-left
/// corner.
/// </summary>
public class DangerZone
{
    public static DangerZone instance = new DangerZone();

    public VectorFlash<Point> lines = new VectorFlash<Point>();
    public VectorFlash<float> lineThickness = new VectorFlash<float>();
    public VectorFlash<Point> rectangles = new VectorFlash<Point>();

    public void clear()
    {
        lines.clear();
        lineThickness.clear();
        rectangles.clear();
    }

    /// <summary>
    /// Keeps the two ends, so each line takes two entries of lines.
    /// </summary>
    public void drawLine(Point p1, Point p2, float thickness)
    {
        lines.push(new Point(p1.x, p1.y));
        lines.push(new Point(p2.x, p2.y));
        lineThickness.push(thickness);
    }

    /// <summary>
    /// Keeps the corner and the size, so each rectangle takes two entries of rectangles.
    /// </summary>
    public void drawRectangle(float x, float y, float width, float height)
    {
        rectangles.push(new Point(x, y));
        rectangles.push(new Point(width, height));
    }

    public static void refreshDangerZone()
    {
        instance.clear();
        if (GameScene.instance == null)
        {
            return;
        }
        VectorFlash<Actor> actorList = GameScene.instance.enemyManager.actorList;
        for (int i = 0; i < actorList.length; i++)
        {
            Spawn spawn = actorList[i] as Spawn;
            if (spawn == null || spawn.destroyed)
            {
                continue;
            }
            spawn.drawDangerZone(instance);
        }
    }
}
