/// <summary>
/// Collects the child clips of the given visual whose names contain "hole" and replaces each one
/// with a TryThisBlackHole at the same spot. Each hole orbits with seeded random starting angles.
/// strike either hits every hole that is still alive, or only half of them. In that case even and
/// odd positions take turns on each call. Destroying this component destroys every hole it made.
/// </summary>
public class LogicTryThisBlackHole : ActorComponent
{
    private const string HOLE = "hole";

    private Spawn spawn;

    private MovieClip visual;

    private VectorFlash<TryThisBlackHole> list = new VectorFlash<TryThisBlackHole>();

    private int offset;

    private bool half;

    public LogicTryThisBlackHole(Spawn pSpawn, MovieClip pVisual)
    {
        spawn = pSpawn;
        visual = pVisual;
    }

    public override void destroy()
    {
        base.destroy();
        // Holes are popped and destroyed one by one until the list is empty.
        while (list.Length > 0)
        {
            TryThisBlackHole item = list.pop();
            item.destroy();
        }
    }

    public override void start()
    {
        base.start();
        initAll();
    }

    private void initAll()
    {
        for (int i = 0; i < visual.numChildren; i++)
        {
            checkToCreate(visual.getChildAt(i));
        }
    }

    private void checkToCreate(DisplayObject child)
    {
        MovieClip mc = child as MovieClip;
        if (null == mc)
        {
            return;
        }
        // The name only has to contain "hole", so names like "hole3" or "bigHole" qualify only
        // when the lowercase text appears.
        if (mc.name.IndexOf(HOLE) == -1)
        {
            return;
        }
        TryThisBlackHole hole = new TryThisBlackHole();
        hole.px = child.x;
        hole.py = child.y;
        hole.effectRotate.xDistance = 200f;
        hole.effectRotate.yDistance = 100f;
        // Two seeded draws per hole, with the offset going up each time, give every hole its own
        // starting angles.
        hole.effectRotate.rotX = MyMath.randomFromMetaSpawn(spawn.metaSpawn, offset++) * 360f;
        hole.effectRotate.rotY = MyMath.randomFromMetaSpawn(spawn.metaSpawn, offset++) * 360f;
        hole.effectRotate.speedRotX = 0.5f;
        hole.effectRotate.speedRotY = 0.5f;
        // The placeholder clip is hidden; the new hole takes its place on screen.
        child.visible = false;
        list.push(hole);
    }

    public void strikeHalf(TryThisBlackHoleMsg msg)
    {
        int j = (half ? 1 : 0);
        // The flag flips on every half strike: the first call hits positions 0, 2, 4 and the next
        // hits 1, 3, 5.
        half = !half;
        for (int i = j; i < list.length; i += 2)
        {
            // Holes that are already destroyed stay in the list and are skipped, so the even and
            // odd split stays the same.
            if (list[i].destroyed)
            {
                continue;
            }
            list[i].strike(msg);
        }
    }

    public void strikeAll(TryThisBlackHoleMsg msg)
    {
        for (int i = 0; i < list.length; i++)
        {
            if (list[i].destroyed)
            {
                continue;
            }
            list[i].strike(msg);
        }
    }

    public void strike(TryThisBlackHoleMsg msg)
    {
        if (msg.isHalf)
        {
            strikeHalf(msg);
        }
        else
        {
            strikeAll(msg);
        }
    }
}
