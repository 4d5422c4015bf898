/// <summary>
/// Handles one falling triangle clip. shoot plays the fall, and a wait callback then calls onCrash.
/// onCrash places a splash effect at the bottom of the camera view under the triangle, kicks the
/// camera and queues a chain of explosions. It also sends two fans of particles, one each way, and
/// makes a wave on the water if there is any. While the splash plays, update tests five named
/// collision children of the splash against the hero each frame. The splash's end callback switches
/// that off.
/// </summary>
public class LogicTriangleSingle : ActorComponent
{
    private MovieClip visual;

    private Point gotoPos = new Point();

    /// <summary>
    /// All particle angles are measured from this fixed down side.
    /// </summary>
    private ModelSide modelSide = ModelSideEnum.DOWN;

    private MetaSpawn metaSpawn;

    /// <summary>
    /// The seed index for each particle's distance; it goes up once per particle.
    /// </summary>
    private int numParticle;

    private GameEffect splash;

    /// <summary>
    /// Turns the per-frame splash collision on; onCrash sets it and EndSplash clears it.
    /// </summary>
    private bool isSplashCol;

    /// <summary>
    /// The five col fields are read from the splash at crash time, and update uses them for the
    /// collision circles.
    /// </summary>
    private MovieClip mcColLeft;

    private MovieClip mcColMidLeft;

    private MovieClip mcColMid;

    private MovieClip mcColMidRight;

    private MovieClip mcColRight;

    public LogicTriangleSingle(MovieClip pVisual)
    {
        visual = pVisual;
        visual.stop();
    }

    public override void start()
    {
        base.start();
        metaSpawn = (actor as Spawn).metaSpawn;
        isSplashCol = false;
        // The impact point: the triangle's x in the clip plus the camera's starting x, at the
        // bottom of the camera's view.
        gotoPos.x = CameraFlash.mainCamera.startingPos.x + visual.x;
        gotoPos.y = CameraFlash.mainCamera.boundsFOV.bottom;
    }

    public override void destroy()
    {
        base.destroy();
        splash = null;
    }

    private void onCrash()
    {
        splash = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SUBSTEP_SPLASH_ANIM, gotoPos.x, gotoPos.y + 50f);
        splash.renderComponent.animView.setScale(1.5f);
        splash.renderComponent.animView.rotation = ModelSideEnum.DOWN.getAngle() - 90f;
        splash.renderComponent.animView.addEndCallback(new Callback(EndSplash));
        isSplashCol = true;
        // The collision children are read once here, right after the splash is made, because the
        // getters need a live splash.
        mcColLeft = colLeft;
        mcColMidLeft = colMidLeft;
        mcColMid = colMid;
        mcColMidRight = colMidRight;
        mcColRight = colRight;
        CameraFlash.mainCamera.kickbackIfNoOtherKickback((float)ModelSideEnum.DOWN.getAngle());
        createExplosionBunch();
        createParticleGroup1();
        checkToCreateWaveOnWater();
    }

    private void EndSplash()
    {
        isSplashCol = false;
        splash = null;
    }

    private void checkToCreateWaveOnWater()
    {
        // The water is looked up at every crash, so the wave is skipped if no FxSubstepWater
        // exists then.
        FxSubstepWater fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxSubstepWater)) as FxSubstepWater;
        if (null == fxWater)
        {
            return;
        }
        fxWater.fakeWaveMedium(gotoPos.x);
    }

    private void createParticleGroup1()
    {
        for (int i = 0; i < 15; i++)
        {
            // Fifteen pairs, one going each way, make 30 particles, with delays of i × 5, from 0
            // to 70.
            TimerBasedOnMusic.addWaitCallbackToNewActor(actor, new Callback<int>(shootParticle1, 1), i * 5f);
            TimerBasedOnMusic.addWaitCallbackToNewActor(actor, new Callback<int>(shootParticle1, -1), i * 5f);
        }
    }

    private void shootParticle1(int direction)
    {
        float angle = modelSide.getAngle() - 90f;
        float cosAngle = MyMath.myCos(angle);
        // Sine is negated so that a positive angle points up on a screen where y grows downward.
        float sinAngle = MyMath.mySin(angle) * -1f;
        // 80 times the seeded value plus 20, so a value of 0.5 puts the particle 60 from the
        // impact point.
        float distance = 80f * MyMath.randomFromMetaSpawn(metaSpawn, numParticle) + 20f;
        float gotoXParticle = gotoPos.x + direction * distance * MyMath.myCos(angle);
        float gotoYParticle = gotoPos.y + direction * distance * sinAngle;
        GameEffect particle = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_ANIM, gotoXParticle, gotoYParticle);
        // Sideways speed is 2 to 5 toward the given direction; the other component is -16 to -32.
        float randomVx = direction * (2f + MathFlash.random() * 3f);
        float randomVRot = MathFlash.random() * -16f - 16f;
        MetaOptions metaOption = MetaGameProgress.instance.metaOptions;
        // On hard and expert the particles hurt the hero with a radius-20 circle; on other
        // difficulties they are half transparent and have no collision.
        if (metaOption.isDifficultyExpert() || metaOption.isDifficultyHard())
        {
            CollisionCircleComponent circleCol = CollisionCircleComponent.addToActor(particle);
            circleCol.setTargets(Hero.allCollisionEnemy);
            circleCol.circleCol.radius = 20f;
        }
        else
        {
            particle.renderComponent.animView.anim.alpha = 0.5f;
        }
        particle.physicComponent = PhysicComponent.addToActor(particle);
        // Turns the (randomVx, randomVRot) pair into the side's frame, using the same cosine and
        // negated sine as the spawn offset.
        particle.physicComponent.vx = randomVx * cosAngle + randomVRot * sinAngle;
        particle.physicComponent.vy = randomVRot * cosAngle + randomVx * sinAngle;
        // Gravity of 0.75 points along the side's axis in the same frame.
        particle.physicComponent.gravX = 0.75f * sinAngle;
        particle.physicComponent.gravY = 0.75f * cosAngle;
        // Particles are removed once they leave the camera bounds.
        LogicDestroyOutsideOfCamBounds.addToActor(particle);
        numParticle++;
    }

    private void createExplosionBunch()
    {
        for (int i = 0; i < 15; i++)
        {
            // The x offset is i × (50r − 25), so the spread grows with i; at i = 4 a value of 1
            // gives +100 and 0 gives −100. The y offset is ±50. Seeds 2i and 2i+1 keep the two
            // draws apart.
            float xExplode = gotoPos.x + MyMath.randomFromMetaSpawn(metaSpawn, i * 2) * 50f * i - 25f * i;
            float yExplode = gotoPos.y + MyMath.randomFromMetaSpawn(metaSpawn, i * 2 + 1) * 100f - 50f;
            Callback<Point> callback = new Callback<Point>(createExplosion, new Point(xExplode, yExplode));
            // Explosions are spaced 50 apart, i × 50, and the timers are hung on
            // MainGame.dummyActor rather than this actor.
            Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(MainGame.dummyActor, callback, i * 50);
        }
    }

    private void createExplosion(Point p)
    {
        GameEffect effExplode = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_DASH_ANIM, p.x, p.y);
        effExplode.renderComponent.animView.fps = 30f;
        effExplode.renderComponent.animView.setScale(1f);
    }

    public void shoot()
    {
        visual.gotoAndPlay(1);
        // The crash comes 56 after the fall starts, in CallbackWaitEffect's units.
        CallbackWaitEffect.addWaitCallFctToActor(actor, onCrash, 56f);
    }

    public override void update()
    {
        base.update();
        // The clip is held two frames before its end, so the fall does not loop back.
        if (visual.currentFrame >= visual.totalFrames - 2)
        {
            visual.stop();
        }
        if (isSplashCol)
        {
            // Each circle is centered on the splash position plus the child's offset times the
            // splash scale. Its radius is half the child's width times the child's scaleX and the
            // splash's scaleX; a width of 80 with scales 1 and 1.5 gives 60.
            CollisionCircleComponent.attackTargets(actor, Hero.allCollisionEnemy, splash.px + mcColLeft.x * splash.renderComponent.animView.scaleX, splash.py + mcColLeft.y * splash.renderComponent.animView.scaleY, splash.renderComponent.animView.scaleX * mcColLeft.width * 0.5f * mcColLeft.scaleX, 0, 500);
            CollisionCircleComponent.attackTargets(actor, Hero.allCollisionEnemy, splash.px + mcColMidLeft.x * splash.renderComponent.animView.scaleX, splash.py + mcColMidLeft.y * splash.renderComponent.animView.scaleY, splash.renderComponent.animView.scaleX * mcColMidLeft.width * 0.5f * mcColMidLeft.scaleX, 0, 500);
            CollisionCircleComponent.attackTargets(actor, Hero.allCollisionEnemy, splash.px + mcColMid.x * splash.renderComponent.animView.scaleX, splash.py + mcColMid.y * splash.renderComponent.animView.scaleY, splash.renderComponent.animView.scaleX * mcColMid.width * 0.5f * mcColMid.scaleX, 0, 500);
            CollisionCircleComponent.attackTargets(actor, Hero.allCollisionEnemy, splash.px + mcColMidRight.x * splash.renderComponent.animView.scaleX, splash.py + mcColMidRight.y * splash.renderComponent.animView.scaleY, splash.renderComponent.animView.scaleX * mcColMidRight.width * 0.5f * mcColMidRight.scaleX, 0, 500);
            CollisionCircleComponent.attackTargets(actor, Hero.allCollisionEnemy, splash.px + mcColRight.x * splash.renderComponent.animView.scaleX, splash.py + mcColRight.y * splash.renderComponent.animView.scaleY, splash.renderComponent.animView.scaleX * mcColRight.width * 0.5f * mcColRight.scaleX, 0, 500);
        }
    }

    public void animShakeY()
    {
        EffectShakeUI.addToActor(actor, visual, 15, 0);
    }

    public bool isShooting()
    {
        // Counts as shooting only on frames 3 to 59 of the fall clip.
        if (visual.currentFrame <= 2)
        {
            return false;
        }
        return visual.currentFrame < 60;
    }

    public MovieClip colLeft
    {
        get
        {
            // These getters read from the current splash, so they only work between onCrash and
            // EndSplash.
            return (MovieClip)splash.renderComponent.animView.anim.getChildByName("colLeft");
        }
    }

    public MovieClip colMidLeft
    {
        get
        {
            return (MovieClip)splash.renderComponent.animView.anim.getChildByName("colMidLeft");
        }
    }

    public MovieClip colMid
    {
        get
        {
            return (MovieClip)splash.renderComponent.animView.anim.getChildByName("colMid");
        }
    }

    public MovieClip colMidRight
    {
        get
        {
            return (MovieClip)splash.renderComponent.animView.anim.getChildByName("colMidRight");
        }
    }

    public MovieClip colRight
    {
        get
        {
            return (MovieClip)splash.renderComponent.animView.anim.getChildByName("colRight");
        }
    }
}
