/*
 * Rains FxBoss2TriangleBlue pieces from just above the camera view for the boss outro, one each
 * time a 5-step SimpleTimer completes while the component is enabled. The pieces are kept in
 * triangleList. turnBlue stops the rain and turns every piece still alive blue after a random
 * delay. mergeCenter and form3Triangles start the pull to center and the spread on a staggered
 * schedule, and beat jolts every piece. startRain, trianglesToBig and destroy empty the list. The
 * timer is made in start, which destroy and update depend on.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

public class LogicBoss2OutroRain : ActorComponent
{
    private SimpleTimer simpleTimer;
    private VectorFlash<FxBoss2TriangleBlue> triangleList = new VectorFlash<FxBoss2TriangleBlue>();
    
    public LogicBoss2OutroRain()
    {
        
    }

    public void startRaining()
    {
        enabled = true;
    }

    public override void destroy()
    {
        base.destroy();
        simpleTimer.destroyAndRemoveFromActor();
        destroyAllTriangles();
    }

    private void destroyAllTriangles()
    {
        while (triangleList.Length>0)
        {
            FxBoss2TriangleBlue l = triangleList.pop();
            // Popping as it goes leaves the list empty, so later calls find nothing to clear.
            l.destroy();
        }
    }

    public void startRain()
    {

        enabled = true;
        EffectFlashColor.create(0xffffff, 300);
        destroyAllTriangles();
    }

    public override void start()
    {
        base.start();
        simpleTimer = new SimpleTimer();
        simpleTimer.waitMax = 5;    
        actor.addComponent(simpleTimer);
    }

    public override void update()
    {
        base.update();        
        checkToCreateTriangleRain();
    }

    public void checkToCreateTriangleRain()
    {
        if (!hasToCreate()) { return; }
        // Resetting before spawning starts the count again, so pieces keep coming every 5 steps
        // until the component is disabled.
        simpleTimer.reset();
        createTriangle();        
    }

    private FxBoss2TriangleBlue createTriangle()
    {
        // The current count becomes the slot index, so pieces take the three orbit angles in turn.
        FxBoss2TriangleBlue t = new FxBoss2TriangleBlue(triangleList.Length);
        // x is random within the view width, keeping 50 units clear of each edge. y is 50 units
        // above the top, so pieces fall in from outside the view.
        t.px = MathFlash.random() * (ResolutionManager.getGameWidth() - 100) + 50 + CameraFlash.mainCamera.boundsFOV.left;
        t.py = CameraFlash.mainCamera.boundsFOV.top - 50;
        t.refresh();
        triangleList.push(t);
        return t;
    }

    public void turnBlue()
    {
       enabled = false;
       for (int i = 0; i < triangleList.length; i++)
       {
            FxBoss2TriangleBlue t = triangleList[i];
            // Pieces that fell off screen destroy themselves but stay in the list, so they are
            // skipped here.
            if (t.destroyed) { continue; }
            t.turnBlueWithRandomDelay();
       }
    }    

    public void mergeCenter()
    {
        MyMath.shuffle(triangleList, s => Utils.pickIntBetween(MathFlash.random(), 0, s));
        for (int i = 0; i < triangleList.length; i++)
        {
            var t = triangleList[i];
            // After the shuffle, the i-th piece starts moving to the center 25*i later, so they
            // arrive in random order.
            CallbackTimerEffect.addWaitCallFctToActor(actor, t.mergeCenter, 25 * i, true);
        }
    }

    private bool hasToCreate()
    {
        return simpleTimer.isCompleted();
    }

    public void form3Triangles()
    {
        for (int i = 0; i < triangleList.length; i++)
        {
            var t = triangleList[i];            
            t.getOutWithDelay();
        }
    }

    public void trianglesToBig()
    {        
        destroyAllTriangles();
    }

    public void beat()
    {
        for (int i = 0; i < triangleList.length; i++)
        {
            var t = triangleList[i];
            t.beat();            
        }
    }

}
