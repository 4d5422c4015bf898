/// <summary>
/// Builds one LogicSpectraRoom for every multi-frame MovieClip child of the given visual and keeps
/// them in list. The list is sorted top to bottom, then left to right, so an index means a grid
/// position. That order drives the rotate helpers and the hit pattern that strikes every fourth
/// room. Random choices come from the spawn's seeded random, keyed by a counter that keeps
/// increasing.
/// </summary>
public class LogicSpectraAllRoom : ActorComponent
{
    public VectorFlash<LogicSpectraRoom> list = new VectorFlash<LogicSpectraRoom>();

    private MovieClip visual;

    private float offset;

    private Spawn fxSpectra;

    public LogicSpectraAllRoom(Spawn pFxSpectra, MovieClip pVisual)
    {
        visual = pVisual;
        fxSpectra = pFxSpectra;
    }

    public override void start()
    {
        base.start();
        initAllRooms();
    }

    public void initAllRooms()
    {
        // Children that are not MovieClips, and clips with one frame or fewer, are skipped because
        // they are not rooms.
        for (int i = 0; i < visual.numChildren; i++)
        {
            MovieClip mc = visual.getChildAt(i) as MovieClip;
            if (null == mc)
            {
                continue;
            }
            if (mc.totalFrames <= 1)
            {
                continue;
            }
            // The index passed here is the order of discovery before sorting, and the room uses it
            // as its random seed.
            LogicSpectraRoom room = new LogicSpectraRoom(fxSpectra, mc, list.Length);
            actor.addComponent(room);
            list.push(room);
        }
        // Sorting happens after every room is pushed, so list positions differ from the seeds the
        // rooms were given.
        list.sort(sortOnX);
    }

    /// <summary>
    /// Compares y first and uses x only to break ties, so rows come before columns despite the
    /// name.
    /// </summary>
    private int sortOnX(LogicSpectraRoom a, LogicSpectraRoom b)
    {
        if (a.visual.y < b.visual.y)
        {
            return -1;
        }
        if (a.visual.y > b.visual.y)
        {
            return 1;
        }
        if (a.visual.x < b.visual.x)
        {
            return -1;
        }
        if (a.visual.x > b.visual.x)
        {
            return 1;
        }
        return 0;
    }

    public void rotate()
    {
        for (int i = 0; i < list.length; i++)
        {
            list[i].rotate();
        }
    }

    public void rotateOne(int i)
    {
        LogicSpectraRoom room = getRoom(i);
        if (null == room)
        {
            return;
        }
        room.rotate();
    }

    private LogicSpectraRoom getRoom(int i)
    {
        if (i < 0)
        {
            return null;
        }
        if (i >= list.Length)
        {
            return null;
        }
        return list[i];
    }

    public void rotateRoom2()
    {
        // Rotates positions 2 to 23 inclusive; getRoom turns any position past the end of the list
        // into a skip.
        for (int i = 2; i <= 23; i++)
        {
            rotateOne(i);
        }
    }

    public void hitRandomRoom2(SpectraRoomMsg spectraRoomMsg)
    {
        // pickIdNotHitting gives -1 when no idle start position was found, and then nothing is
        // struck.
        int i = pickIdNotHitting(spectraRoomMsg);
        if (-1 == i)
        {
            return;
        }
        // The start is one of 0 to 3 and the step is 4, so a start of 1 hits rooms 1, 5, 9 and so
        // on.
        for (int j = i; j < list.length; j += 4)
        {
            list[j].hexagonHit(spectraRoomMsg);
        }
    }

    private int pickIdNotHitting(SpectraRoomMsg spectraRoomMsg)
    {
        // The seeded value is scaled by 4 and truncated to give a start position of 0 to 3. The
        // offset rises on every draw, so each retry uses a new seed.
        int i = (int)(MyMath.randomFromMetaSpawn(spectraRoomMsg.metaSpawn, (int)offset++) * 4f);
        int limitLoop = 0;
        while (list[i].isHitting())
        {
            i = (int)(MyMath.randomFromMetaSpawn(spectraRoomMsg.metaSpawn, (int)offset++) * 4f);
            limitLoop++;
            // After ten redraws that still land on a busy room, the search gives up and returns
            // -1.
            if (limitLoop >= 10)
            {
                return -1;
            }
        }
        return i;
    }
}
