/*
 * Spawns a caterpillar each time its own timer completes, about every 50 timer steps. Each one
 * appears 100 units past the top of the camera view with a base rotation between 80 and 100
 * degrees. createFromCenter builds a variant parented to the crown's caterpillar clip that is
 * destroyed after 600 ticks.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapIndustry_Part5_ThrowCaterpillar : ActorComponent
{
    #region VARIABLE
    public float x;
    public float y;
    public SimpleTimer timer = new SimpleTimer();
    public float spd = 1;
    LogicMapIndustry_Part5 logicMap;
    #endregion
    #region INIT
    public LogicMapIndustry_Part5_ThrowCaterpillar(LogicMapIndustry_Part5 pLogicMap)
    {
        logicMap = pLogicMap;
        // This timer is not added to the actor, so update has to advance it by hand each update.
        timer = new SimpleTimer();
        timer.waitMax = 50;
        timer.reset();
    }
    #endregion
    #region OVERRIDE
    override public void update()
    {
        base.update();
        timer.update();
        checkToCreateNew();
    }
    #endregion
    #region METHOD
    void checkToCreateNew()
    {
        if (!timer.isCompleted()) return;
        // Resetting before creating starts the next 50-step wait right away.
        timer.reset();
        createOne();
    }
    #endregion

    void createFromCenter()
    {
        BossFinal2Caterpillar caterpillar = new BossFinal2Caterpillar();
        caterpillar.px = 0;
        caterpillar.py = 0;
        caterpillar.setNewParent(logicMap.logicCrown.caterpillarMc);
        caterpillar.rotationBase = MathFlash.random() * 360;
        caterpillar.rotSpeed = 4;
        caterpillar.numParts = 6;
        caterpillar.wiggleAngle = 50;
        // With out-of-bounds auto destroy off, the timed destroy below is what removes this
        // variant.
        caterpillar.autoDestroyOOB = false;
        caterpillar.speed = 4;
        CallbackWaitEffect.addWaitCallFctToActor(caterpillar, caterpillar.destroy, 600);
    }
    void createOne()
    {
        BossFinal2Caterpillar caterpillar = new BossFinal2Caterpillar();
        // x falls 150 to 450 past the left edge, and half the time it shifts a further 640, to 790
        // to 1090.
        caterpillar.px = CameraFlash.mainCamera.boundsFOV.left + MathFlash.random() * 300 + 150;
        if (MathFlash.random() < 0.5f)
            caterpillar.px += 640;
        caterpillar.py = CameraFlash.mainCamera.boundsFOV.top - 100;
        caterpillar.rotationBase = 90 + MathFlash.random() * 20 - 10;
        caterpillar.rotSpeed = 3;
        caterpillar.numParts = 6;
        caterpillar.wiggleAngle = 60;
        caterpillar.speed = 6;
    }
}
