/// <summary>
/// Manages a bunch of falling triangles found as children named triangle0, triangle1 and so on
/// inside the actor's animation. start subscribes to the actor's LogicListenToSpawnMsg and builds
/// one LogicTriangleSingle for each triangle. Messages "triangle_N" shoot triangle N.
/// "triangleRandom" shoots a triangle picked by the seeded random and shakes all of them. numFall
/// goes up on every shot attempt and is the seed for the next random pick.
/// </summary>
public class LogicTriangleBunch : ActorComponent
{
    private Callback callback;

    private LogicListenToSpawnMsg listenMsg;

    private int numFall;

    public VectorFlash<LogicTriangleSingle> triangleList = new VectorFlash<LogicTriangleSingle>();

    public LogicTriangleBunch()
    {
    }

    public override void start()
    {
        base.start();
        callback = new Callback(onReceiveMsg);
        // The actor must already hold a LogicListenToSpawnMsg component, since its event is
        // subscribed to at once.
        listenMsg = actor.getComponent(typeof(LogicListenToSpawnMsg)) as LogicListenToSpawnMsg;
        listenMsg.onReceiveMsg.addCallback(callback);
        initTriangleBunch();
    }

    public override void destroy()
    {
        // The destroyed guard stops the triangle components from being torn down twice.
        if (destroyed)
        {
            return;
        }
        base.destroy();
        destroyAllLogicSingle();
    }

    public void initTriangleBunch()
    {
        // Earlier triangle components are removed first, so calling this again rebuilds the set.
        destroyAllLogicSingle();
        MovieClip triangleMc = getTriangle(0);
        int i = 0;
        // Scanning stops at the first missing name, so with triangle0, triangle1 and triangle3
        // only the first two are used.
        while (null != triangleMc)
        {
            initSingleTriangle(triangleMc);
            i++;
            triangleMc = getTriangle(i);
        }
    }

    private void onReceiveMsg()
    {
        receiveMessage(listenMsg.lastMsg);
    }

    public void receiveMessage(string str)
    {
        // Splits on underscores: "triangle_3" gives "triangle" and "3". A message with no
        // underscore gets an empty parameter, and unknown names are ignored.
        VectorFlash<string> splitArr = FlashUtils.mySplit(str, "_");
        string param1 = splitArr[0];
        string param2 = (splitArr.Length >= 2) ? splitArr[1] : string.Empty;
        switch (param1)
        {
            case "triangle":
                int idx = FlashUtils.myParseInt(param2);
                shootAt(idx);
                break;
            case "triangleRandom":
                shootRandom();
                shakeAllY();
                break;
        }
    }

    private void shootRandom()
    {
        int i = -1;
        bool gotShooting = false;
        while (!gotShooting && triangleList.Length > 0)
        {
            // Loops until shootAt succeeds; with no triangles it does not loop. numFall rises
            // on each try, so the seed changes.
            i = Utils.pickIntBetween(MyMath.randomFromMetaSpawn((actor as Spawn).metaSpawn, numFall), 0f, triangleList.length - 1);
            gotShooting = shootAt(i);
        }
    }

    private void shakeAllY()
    {
        for (int i = 0; i < triangleList.length; i++)
        {
            LogicTriangleSingle logic = triangleList[i];
            logic.animShakeY();
        }
    }

    public void initSingleTriangle(MovieClip m)
    {
        if (null == m)
        {
            return;
        }
        LogicTriangleSingle logic = new LogicTriangleSingle(m);
        actor.addComponent(logic);
        triangleList.push(logic);
    }

    private void destroyAllLogicSingle()
    {
        while (triangleList.Length > 0)
        {
            // Popping from the end empties the list while each component is taken off the actor.
            LogicTriangleSingle logic = triangleList.pop();
            logic.destroyAndRemoveFromActor();
        }
    }

    public bool shootAt(int i)
    {
        // The counter goes up before the range checks, so failed attempts also change the next
        // random seed.
        numFall++;
        if (i < 0)
        {
            return false;
        }
        if (i > triangleList.Length - 1)
        {
            return false;
        }
        LogicTriangleSingle logic = triangleList[i];
        logic.shoot();
        return true;
    }

    public MovieClip getTriangle(int i)
    {
        // With no render component or animation, no triangle is found, and initTriangleBunch makes
        // none.
        if (null == actor.renderComponent)
        {
            return null;
        }
        if (null == actor.renderComponent.animView.anim)
        {
            return null;
        }
        // The triangles are looked for inside the first child of the animation, not in the
        // animation itself.
        MovieClip myChild = actor.renderComponent.animView.anim.getChildAt(0) as MovieClip;
        MovieClip childAnim = myChild.getChildByName("triangle" + i) as MovieClip;
        return childAnim;
    }
}
