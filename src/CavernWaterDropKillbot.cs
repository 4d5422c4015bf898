/*
 * A spinning square enemy that slides from one camera edge toward a point on the opposite edge and
 * then bursts there. During the warning time, setX and setY ease it from startPos to gotoPos, and
 * it hurts heroes with a rotated rectangle. When the timeline's idle time completes,
 * createDropAndDestroy replaces it with a splash, explosions, particles, a camera kickback and a
 * BlackHole, and collision switches to five circles read from the splash's child clips. The
 * splash's end callback destroys the actor. start, the drop and destroy each refresh the danger
 * zone that drawDangerZone draws.
 */
using Assets.src.com.galdetra.effect;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class CavernWaterDropKillbot : Spawn
{
    #region Variable & Properties

    /// <summary>
    /// Edge the drop lands on. initWithMetaspawn may replace it with a random side, and it decides
    /// the splash rotation, the collision layout and the particle direction.
    /// </summary>
    public ModelSide modelSide;

    /// <summary>
    /// Seed index for the offset random in shootParticle1; it is raised after each particle so each
    /// particle gets its own offset.
    /// </summary>
    private int numParticle;

    private GameEffect splash;
    /// <summary>
    /// Set at the drop: it switches checkCol from the rectangle to the splash circles and stops
    /// checkToDrop from dropping again.
    /// </summary>
    private bool isSplashCol;
    private MovieClip mcSquareCol;
    /// <summary>
    /// Splash child clips, cached right after the splash is created, since their getters read
    /// splash.
    /// </summary>
    private MovieClip mcColLeft;
    private MovieClip mcColMidLeft;
    private MovieClip mcColMid;
    private MovieClip mcColMidRight;
    private MovieClip mcColRight;

    /// <summary>
    /// Ends of the eased slide: startPos is on the edge opposite modelSide, and gotoPos is on
    /// modelSide's edge and is also the drop point.
    /// </summary>
    public Point gotoPos = new Point();
    public Point startPos = new Point();

    public CavernWaterDropKillbot() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.ammoVisual, ModelFlashAnimationEnum.NULL);
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.ENEMY_SQUARE_ANIM);

        physicComponent = PhysicComponent.addToActor(this);
        // Scale 5 also enlarges the collision rectangle, which multiplies the colMc scales by this
        // view scale.
        renderComponent.animView.setScale(5);
        LogicRotate lr = LogicRotate.addToActor(this);
        lr.rotateSpeed = 6;

        // Cached while the square animation is present; the rectangle check reads it on every
        // update before the drop.
        mcSquareCol = squareColMc;

        isSplashCol = false;
    }

    #endregion

    #region Base Method

    public override void start()
    {
        base.start();
        // Redraws the danger zone so this spawn's band appears.
        DangerZone.refreshDangerZone();
    }

    public override void destroy()
    {
        base.destroy();
        splash = null;
        // Redraws the danger zone without this spawn.
        DangerZone.refreshDangerZone();
    }

    #endregion

    #region Custom Methods

    public override void setRandomPos()
    {
        // Both coordinates use seed 0. startPos and gotoPos get the same point, so there is no
        // slide until initWithMetaspawn sets new ends.
        px = CameraFlash.mainCamera.getRandomXInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
        py = CameraFlash.mainCamera.getRandomYInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
        gotoPos.x = px;
        gotoPos.y = py;
        startPos.x = px;
        startPos.y = py;
    }

    public override void initWithMetaspawn(MetaSpawn m)
    {
        base.initWithMetaspawn(m);

        modelSide = metaSpawn.metaParams.getSide();
        // The target comes from the position parameter and is later snapped onto modelSide's
        // camera edge.
        gotoPos = metaSpawn.metaParams.getPosition().setPosToPoint(gotoPos, MyMath.randomFromMetaSpawn(metaSpawn, 0));

        if (modelSide.hasToPickRandomSide)
        {
            modelSide = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(metaSpawn, 0));
        }

        modelSide.setToCamEdgePoint(gotoPos);

        // px and py start from the snapped target before the opposite-edge placement with a -50
        // offset moves the actor; startPos then records where the actor ends up.
        px = gotoPos.x;
        py = gotoPos.y;

        modelSide.getOpposite().setToCamEdgeWithOffset(this, -50);

        startPos.x = px;
        startPos.y = py;

        timeline.basedOnJukeboxAndTimer = true;
    }

    public override void update()
    {
        // Once destroyed, no movement or collision runs even if update is still called.
        if (destroyed) { return; }
        base.update();
        setX();
        setY();
        // Collision runs after the move, so it tests the new position. It runs before the drop
        // check, so the update that drops still uses the rectangle.
        checkCol();

        checkToDrop();
    }

    private void checkToDrop()
    {
        // Drops only once: after isSplashCol is set, this returns at once.
        if (!timeline.isIdleTimeComplete() || isSplashCol) { return; }
        createDropAndDestroy();
    }

    private void checkCol()
    {
        // For each side, the five splash clips' local positions are turned into the splash's
        // orientation and scaled by the splash view, and the radius is half the clip width times
        // both scales. With splash scale 2, a clip at (10, -30) with width 40 and scaleX 1 gives,
        // for LEFT, a circle at (splash.px + 60, splash.py + 20) with radius 40.
        if (isSplashCol)
        {
            float offsetX = 0;
            float offsetY = 0;

            if (modelSide.isEquals(ModelSideEnum.LEFT))
            {
                // The last two arguments carry a 500-unit offset along the side's axis: negative x
                // for LEFT, positive x for RIGHT, positive y for DOWN and negative y for UP.
                offsetX = -500;
                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px - mcColLeft.y * splash.renderComponent.animView.scaleY, splash.py + mcColLeft.x * splash.renderComponent.animView.scaleX,
                    splash.renderComponent.animView.scaleX * mcColLeft.width * 0.5f * mcColLeft.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px - mcColMidLeft.y * splash.renderComponent.animView.scaleY, splash.py + mcColMidLeft.x * splash.renderComponent.animView.scaleX,
                    splash.renderComponent.animView.scaleX * mcColMidLeft.width * 0.5f * mcColMidLeft.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px - mcColMid.y * splash.renderComponent.animView.scaleY, splash.py + mcColMid.x * splash.renderComponent.animView.scaleX,
                    splash.renderComponent.animView.scaleX * mcColMid.width * 0.5f * mcColMid.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px - mcColMidRight.y * splash.renderComponent.animView.scaleY, splash.py + mcColMidRight.x * splash.renderComponent.animView.scaleX,
                    splash.renderComponent.animView.scaleX * mcColMidRight.width * 0.5f * mcColMidRight.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px - mcColRight.y * splash.renderComponent.animView.scaleY, splash.py + mcColRight.x * splash.renderComponent.animView.scaleX,
                    splash.renderComponent.animView.scaleX * mcColRight.width * 0.5f * mcColRight.scaleX, offsetX, offsetY);
            }
            if (modelSide.isEquals(ModelSideEnum.RIGHT))
            {
                offsetX = 500;
                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColLeft.y * splash.renderComponent.animView.scaleY, splash.py + mcColLeft.x * splash.renderComponent.animView.scaleX,
                    splash.renderComponent.animView.scaleX * mcColLeft.width * 0.5f * mcColLeft.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColMidLeft.y * splash.renderComponent.animView.scaleY, splash.py + mcColMidLeft.x * splash.renderComponent.animView.scaleX,
                    splash.renderComponent.animView.scaleX * mcColMidLeft.width * 0.5f * mcColMidLeft.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColMid.y * splash.renderComponent.animView.scaleY, splash.py + mcColMid.x * splash.renderComponent.animView.scaleX,
                    splash.renderComponent.animView.scaleX * mcColMid.width * 0.5f * mcColMid.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColMidRight.y * splash.renderComponent.animView.scaleY, splash.py + mcColMidRight.x * splash.renderComponent.animView.scaleX,
                    splash.renderComponent.animView.scaleX * mcColMidRight.width * 0.5f * mcColMidRight.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColRight.y * splash.renderComponent.animView.scaleY, splash.py + mcColRight.x * splash.renderComponent.animView.scaleX,
                    splash.renderComponent.animView.scaleX * mcColRight.width * 0.5f * mcColRight.scaleX, offsetX, offsetY);
            }

            if (modelSide.isEquals(ModelSideEnum.DOWN))
            {
                offsetY = 500;
                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColLeft.x * splash.renderComponent.animView.scaleX, splash.py + mcColLeft.y * splash.renderComponent.animView.scaleY,
                    splash.renderComponent.animView.scaleX * mcColLeft.width * 0.5f * mcColLeft.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColMidLeft.x * splash.renderComponent.animView.scaleX, splash.py + mcColMidLeft.y * splash.renderComponent.animView.scaleY,
                    splash.renderComponent.animView.scaleX * mcColMidLeft.width * 0.5f * mcColMidLeft.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColMid.x * splash.renderComponent.animView.scaleX, splash.py + mcColMid.y * splash.renderComponent.animView.scaleY,
                    splash.renderComponent.animView.scaleX * mcColMid.width * 0.5f * mcColMid.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColMidRight.x * splash.renderComponent.animView.scaleX, splash.py + mcColMidRight.y * splash.renderComponent.animView.scaleY,
                    splash.renderComponent.animView.scaleX * mcColMidRight.width * 0.5f * mcColMidRight.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColRight.x * splash.renderComponent.animView.scaleX, splash.py + mcColRight.y * splash.renderComponent.animView.scaleY,
                    splash.renderComponent.animView.scaleX * mcColRight.width * 0.5f * mcColRight.scaleX, offsetX, offsetY);
            }

            if (modelSide.isEquals(ModelSideEnum.UP))
            {
                offsetY = -500;
                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColLeft.x * splash.renderComponent.animView.scaleX, splash.py - mcColLeft.y * splash.renderComponent.animView.scaleY,
                    splash.renderComponent.animView.scaleX * mcColLeft.width * 0.5f * mcColLeft.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColMidLeft.x * splash.renderComponent.animView.scaleX, splash.py - mcColMidLeft.y * splash.renderComponent.animView.scaleY,
                    splash.renderComponent.animView.scaleX * mcColMidLeft.width * 0.5f * mcColMidLeft.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColMid.x * splash.renderComponent.animView.scaleX, splash.py - mcColMid.y * splash.renderComponent.animView.scaleY,
                    splash.renderComponent.animView.scaleX * mcColMid.width * 0.5f * mcColMid.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColMidRight.x * splash.renderComponent.animView.scaleX, splash.py - mcColMidRight.y * splash.renderComponent.animView.scaleY,
                    splash.renderComponent.animView.scaleX * mcColMidRight.width * 0.5f * mcColMidRight.scaleX, offsetX, offsetY);

                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, splash.px + mcColRight.x * splash.renderComponent.animView.scaleX, splash.py - mcColRight.y * splash.renderComponent.animView.scaleY,
                    splash.renderComponent.animView.scaleX * mcColRight.width * 0.5f * mcColRight.scaleX, offsetX, offsetY);
            }

        }
        else
        {
            // Before the drop, the rectangle's size is colMc's scales times the view scale, and
            // its rotation follows the spinning animation.
            CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, mcSquareCol.scaleX * renderComponent.animView.scaleX,
                mcSquareCol.scaleY * renderComponent.animView.scaleY, renderComponent.animView.anim.rotation);
        }
        
    }

    private void setX()
    {
        // With half the warning time left, prctEase is 0.5, and easeInCubic gives start + amount ×
        // 0.125.
        float prctEase = 1 - timeline.getTimeLeftWarningPrct();
        float start = startPos.x;
        float amount = gotoPos.x - startPos.x;
        float pos = Easing.easeInCubic(prctEase, start, amount, 1);
        // vx is set to the step just taken, which keeps the velocity in line with the eased
        // movement.
        physicComponent.vx = pos - px;
        px = pos;
    }

    private void setY()
    {
        float prctEase = 1 - timeline.getTimeLeftWarningPrct();
        // Squaring the progress makes y lag x: at 0.5 progress, y covers 0.25³, about 1.6% of its
        // distance, while x covers 12.5%, so the path curves.
        prctEase *= prctEase;
        float start = startPos.y;
        float amount = gotoPos.y - startPos.y;
        float pos = Easing.easeInCubic(prctEase, start, amount, 1);
        physicComponent.vy = pos - py;
        py = pos;
    }

    public void createDropAndDestroy()
    {
        // The splash plays once at gotoPos, rotated by the side angle minus 90. Its end callback
        // destroys this actor, so the actor lives on through the splash.
        splash = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.FX_KILLBOT_SPLASH_ANIM, gotoPos.x, gotoPos.y);
        splash.renderComponent.animView.setScale(2);
        splash.renderComponent.animView.rotation = modelSide.getAngle() - 90;
        splash.renderComponent.animView.addEndCallback(new Callback(AfterSplash));

        // Only the square's render is removed here; the actor itself stays until AfterSplash.
        renderComponent.destroyAndRemoveFromActor();

        createExplosionBunch();

        // Kicks the camera with strength 30 at the angle opposite the drop side, through
        // kickbackIfNoOtherKickback.
        CameraFlash.mainCamera.kickbackIfNoOtherKickback(modelSide.getOpposite().getAngle(), 30);

        BlackHole bh = BlackHole.create();
        // The BlackHole takes its music sync from this spawn, skips its warning, and gets a 500
        // outro and speed 4. It is placed on the drop point before refresh.
        bh.syncWithMusic(ModelSpawnEnum.BLACK_HOLE, this);
        bh.skipWarningTime();
        bh.metaSpawn.getTimeline().setOutro(500);
        bh.px = gotoPos.x;
        bh.py = gotoPos.y;
        bh.speed = 4;
        bh.isFlashWhite = false;
        bh.refresh();

        createParticleGroup1();
        DangerZone.refreshDangerZone();
        // This must follow the splash creation, because the cached clips below and checkCol both
        // read splash.
        isSplashCol = true;

        mcColLeft = colLeft;
        mcColMidLeft = colMidLeft;
        mcColMid = colMid;
        mcColMidRight = colMidRight;
        mcColRight = colRight;
    }

    private void AfterSplash()
    {
        destroy();      
    }

    public MovieClip squareColMc
    {
        get { return (MovieClip)renderComponent.animView.anim.getChildByName("colMc"); }
    }
    public MovieClip colLeft
    {
        get { return (MovieClip)splash.renderComponent.animView.anim.getChildByName("colLeft"); }
    }
    public MovieClip colMidLeft
    {
        get { return (MovieClip)splash.renderComponent.animView.anim.getChildByName("colMidLeft"); }
    }
    public MovieClip colMid
    {
        get { return (MovieClip)splash.renderComponent.animView.anim.getChildByName("colMid"); }
    }
    public MovieClip colMidRight
    {
        get { return (MovieClip)splash.renderComponent.animView.anim.getChildByName("colMidRight"); }
    }
    public MovieClip colRight
    {
        get { return (MovieClip)splash.renderComponent.animView.anim.getChildByName("colRight"); }
    }

    #endregion

    #region Effect

    private void createParticleGroup1()
    {
        // Fifteen rounds of two particles, one for each direction, make 30 in all, staggered by 5
        // on a music-based timer from 0 to 70.
        for (int i = 0; i < 15; i++)
        {
            TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<int>(shootParticle1, 1), i * 5);
            TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<int>(shootParticle1, -1), i * 5);
        }
    }

    private void shootParticle1(int direction)
    {
        // The rotation is the side angle minus 90, matching the splash; sin is negated before it
        // feeds the y offset, the velocities and the gravity.
        float rot = modelSide.getAngle() - 90;
        float cos = MyMath.myCos(rot);
        float sin = MyMath.mySin(rot) * -1;

        // The offset along the splash line runs from 20 to 100, from the seeded random indexed by
        // numParticle; direction picks which side of gotoPos the particle starts on.
        float offset = MyMath.randomFromMetaSpawn(metaSpawn, numParticle) * 80 + 20;
        float px1 = gotoPos.x + (direction * offset) * MyMath.myCos(rot);
        float py1 = gotoPos.y + (direction * offset) * sin;

        GameEffect fx = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_ANIM, px1, py1);

        // These speeds use the unseeded MathFlash.random: horizontal 4 to 10 in the given
        // direction, vertical -8 to -16.
        float velX = direction * (4 + MathFlash.random() * 6);
        float velY = MathFlash.random() * -8 - 8;

        fx.physicComponent = PhysicComponent.addToActor(fx);
        // The two speeds and the 0.75 gravity are combined with cos and sin. When rot is 0, cos is
        // 1 and sin is 0, so vx = velX, vy = velY and gravity is (0, 0.75).
        fx.physicComponent.vx = velX * cos + velY * sin;
        fx.physicComponent.vy = velY * cos + velX * sin;
        fx.physicComponent.gravX = 0.75f * sin;
        fx.physicComponent.gravY = 0.75f * cos;

        LogicDestroyOutsideOfCamBounds.addToActor(fx);
        numParticle++;
    }

    private void createExplosionBunch()
    {
        for (int i = 0; i < 15; i++)
        {
            // These locals shadow the actor's px and py. X spreads up to 25·i on either side, so
            // explosion 0 sits on gotoPos.x and explosion 14 can be up to 350 away; y stays within
            // 50 of gotoPos.y. Seeds i*2 and i*2+1 give each explosion its own pair.
            float px = gotoPos.x + MyMath.randomFromMetaSpawn(metaSpawn, i * 2) * 50 * i - 25 * i;
            float py = gotoPos.y + MyMath.randomFromMetaSpawn(metaSpawn, i * 2 + 1) * 100 - 50;
            // Explosions fire 50 apart, from 0 to 700, on MainGame.dummyActor rather than on this
            // actor.
            CallbackTimerEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback<Point>(createExplosion, new Point(px, py)), i * 50, true);
        }
    }

    private void createExplosion(Point p)
    {
        GameEffect fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM, p.x, p.y);
        // The explosion plays the hero dash animation at 30 fps and scale 1.
        fx.renderComponent.animView.fps = 30;
        fx.renderComponent.animView.setScale(1f);
    }

    #endregion

    #region Static

    public static CavernWaterDropKillbot create()
    {
        CavernWaterDropKillbot n = new CavernWaterDropKillbot();
        return n;
    }
    #endregion

    #region DangerZone

    public override void drawDangerZone(DangerZone dangerZone)
    {
        base.drawDangerZone(dangerZone);
        // Once the timeline has no warning time, nothing is drawn beyond the base drawing.
        if (!metaSpawn.getTimeline().hasWarningTime()) { return; }

        float angle = modelSide.getAngle();
        float px1;
        float py1;
        float width;
        float height;

        // Angles 0 and 180 give a horizontal band 1500 wide and 200 tall from x = -750, centred on
        // py; other angles give a vertical band centred on px. With py = 300, the rectangle is
        // (-750, 200, 1500, 200).
        bool isXEdge = (angle == 0f || angle == 180f);
        
        if (isXEdge)
        {
            px1 = -750;
            py1 = py - 100;
            width = 1500;
            height = 200;
        }
        else
        {
            px1 = px - 100;
            py1 = -750;
            width = 200;
            height = 1500;
        }

        dangerZone.drawRectangle(px1, py1, width, height);
    }

    #endregion
}
