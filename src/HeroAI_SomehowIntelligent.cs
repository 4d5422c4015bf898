/// <summary>
/// Drives a HeroAI_GoStraight, which start adds to the same actor, by choosing its target on each
/// update. An undestroyed ghost to rescue comes first, then a triangle to collect, and otherwise a
/// wandering point. Ghost and triangle are looked up only in checkToMakeDecision, which runs only
/// while the hero stands at its last target, so new items are noticed only after a target is
/// reached. The wandering point is a private fakeActor carrying a rotate effect with randomized
/// settings.
/// </summary>
internal class HeroAI_SomehowIntelligent : ActorComponent
{
    public HeroAI_GoStraight logicGoStraight;

    private HeroGhost heroGhostToRescue;

    private SimpleTimer simpleTimer;

    private Actor fakeActor;

    private EffectRotate effectRotate;

    private Actor triangleToCollect;

    public HeroAI_SomehowIntelligent()
    {
        this.simpleTimer = new SimpleTimer();
        this.simpleTimer.waitMax = 120f;
        // The timer starts completed, so the first call to checkToMakeDecision picks a wander
        // point at once; the 120 set above is replaced by that first decision.
        this.simpleTimer.complete();
        this.logicGoStraight = new HeroAI_GoStraight();
        this.fakeActor = new Actor();
        // fakeActor is not placed in any scene; it is updated only by the explicit call in
        // gotoFakeActor.
        this.effectRotate = EffectRotate.addToActorAdvanced(this.fakeActor, 300f, 100f, 1f, 2f);
        this.randomizeEffectRotate();
    }

    public override void start()
    {
        base.start();
        this.actor.addComponent(this.logicGoStraight);
    }

    public override void update()
    {
        base.update();
        if (this.hasToRescueGhost())
        {
            this.rescueGhost();
            return;
        }
        if (this.hasToGetTriangle())
        {
            this.collectTriangle();
            return;
        }
        // Standing at the wander point is the only time the AI rescans for items and advances its
        // timer.
        if (this.logicGoStraight.hasReachedDestination)
        {
            this.checkToMakeDecision();
            return;
        }
        this.gotoFakeActor();
    }

    private void collectTriangle()
    {
        this.logicGoStraight.gotoPos.x = this.triangleToCollect.px;
        this.logicGoStraight.gotoPos.y = this.triangleToCollect.py;
        this.logicGoStraight.isDashing = this.panicDash();
    }

    private void gotoFakeActor()
    {
        // A wander point that has left the screen is placed again at random inside the camera
        // bounds, with 100 passed as the border margin, before it is used as a target.
        if (LogicDestroyOutsideOfCamBounds.isOutsideOfScreen(this.fakeActor, 0f, 0f))
        {
            this.fakeActor.px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MathFlash.random(), 100);
            this.fakeActor.py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MathFlash.random(), 100);
        }
        this.fakeActor.update();
        this.logicGoStraight.gotoPos.x = this.fakeActor.px;
        this.logicGoStraight.gotoPos.y = this.fakeActor.py;
        this.logicGoStraight.isDashing = this.randomDash();
    }

    private void rescueGhost()
    {
        this.logicGoStraight.gotoPos.x = this.heroGhostToRescue.px;
        this.logicGoStraight.gotoPos.y = this.heroGhostToRescue.py;
        this.logicGoStraight.isDashing = this.panicDash();
    }

    /// <summary>
    /// 0.06666667 is 1/15, so if random() is uniform on [0,1) a chasing hero dashes about once
    /// every 15 updates; randomDash's 0.025 gives about once in 40 while wandering.
    /// </summary>
    private bool panicDash()
    {
        return MathFlash.random() < 0.06666667f;
    }

    private bool randomDash()
    {
        return MathFlash.random() < 0.025f;
    }

    private bool hasToRescueGhost()
    {
        return !(this.heroGhostToRescue == null) && !this.heroGhostToRescue.destroyed;
    }

    private bool hasToGetTriangle()
    {
        return !(this.triangleToCollect == null) && !this.triangleToCollect.destroyed;
    }

    public void checkToMakeDecision()
    {
        // The timer advances only on calls made here, so time spent chasing items or walking is
        // not counted.
        this.simpleTimer.update();
        this.heroGhostToRescue = this.getHeroGhost();
        this.triangleToCollect = this.getTriangle();
        if (!this.simpleTimer.isCompleted())
        {
            return;
        }
        // The new wait falls between 10 and 40; a random value of 0.5 gives 0.5 * 30 + 10 = 25.
        this.simpleTimer.waitMax = MathFlash.random() * 30f + 10f;
        this.simpleTimer.reset();
        this.fakeActor.px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MathFlash.random(), 100);
        this.fakeActor.py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MathFlash.random(), 100);
        this.randomizeEffectRotate();
        this.gotoFakeActor();
    }

    private void randomizeEffectRotate()
    {
        this.effectRotate.xDistance = MathFlash.random() * 100f;
        this.effectRotate.yDistance = MathFlash.random() * 100f;
        this.effectRotate.speedRotX = MathFlash.random() * 10f;
        this.effectRotate.speedRotY = MathFlash.random() * 10f;
    }

    public HeroGhost getHeroGhost()
    {
        // Only the first HeroGhost that the scene's item manager returns is considered, and a
        // destroyed one counts as none.
        HeroGhost heroGhost = MainGame.instance.gameSceneManager.gameScene.itemManager.getFirst(typeof(HeroGhost)) as HeroGhost;
        if (heroGhost == null)
        {
            return null;
        }
        if (heroGhost.destroyed)
        {
            heroGhost = null;
        }
        return heroGhost;
    }

    private TriangleToCollect getTriangle()
    {
        TriangleToCollect triangleToCollect = MainGame.instance.gameSceneManager.gameScene.itemManager.getFirst(typeof(TriangleToCollect)) as TriangleToCollect;
        if (triangleToCollect == null)
        {
            return null;
        }
        if (triangleToCollect.destroyed)
        {
            triangleToCollect = null;
        }
        return triangleToCollect;
    }
}
