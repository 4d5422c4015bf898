/*
 * Each update moves its actor to the global position of the visual's origin. It gets this by
 * summing x and y up the parent chain, ignoring rotation and scale.
 */
using UnityEngine;

internal class LogicFollowMovieClip : ActorComponent
{
    MovieClip visual;
    Point p = new Point();

    public LogicFollowMovieClip(MovieClip pVisual)
    {
        visual = pVisual;
    }

    public override void update()
    {
        base.update();
        // p is reset before each conversion because localToGlobal adds onto it.
        p.x = 0;
        p.y = 0;
        p = localToGlobal(p);
        this.actor.px = p.x;
        this.actor.py = p.y;
    }

    Point localToGlobal(Point p)
    {
        // With no visual, the point stays (0, 0).
        if (visual == null)
            return p;
        DisplayObject mc = visual;
        int maxc = 0;
        while (mc != null)
        {
            p.x += mc.x;
            p.y += mc.y;
            mc = mc.parent;
            // The walk stops at the first parent without a metaDisplayObject. Example: visual at
            // (5, 3) inside a parent at (100, 200) gives (105, 203).
            if (mc != null && mc.metaDisplayObject == null)
            {
                mc = null;
            }
            maxc++;
        }
        return p;
    }
}
