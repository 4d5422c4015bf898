/*
 * Runs a boss arm that is placed on one screen side, shows a warning cone, then, once the warning
 * time is over, travels at speed 60 against the side's angle until it reaches the screen bounds
 * captured at construction. On reaching them it shakes the camera, sprays Square debris and
 * launches three shockwaves. After the outro time it wiggles: its five parts trail along a
 * swinging angle, it drifts with growing speed, emits ground particles, and destroys itself once
 * far off screen. Every update syncs the warning cone's frame to the timeline.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;

public class Boss1Arm : Spawn
{

    /// <summary>
    /// These getters look up the same child names that getArmPart builds from an index.
    /// </summary>
    public DisplayObject armPart0
    {
        get
        {
            return (renderComponent.animView.anim as DisplayObjectContainer).getChildByName("armPart0");
        }
    }
    public DisplayObject armPart1
    {
        get
        {
            return (renderComponent.animView.anim as DisplayObjectContainer).getChildByName("armPart1");
        }
    }
    public DisplayObject armPart2
    {
        get
        {
            return (renderComponent.animView.anim as DisplayObjectContainer).getChildByName("armPart2");
        }
    }
    public DisplayObject armPart3
    {
        get
        {
            return (renderComponent.animView.anim as DisplayObjectContainer).getChildByName("armPart3");
        }
    }
    public DisplayObject armPart4
    {
        get
        {
            return (renderComponent.animView.anim as DisplayObjectContainer).getChildByName("armPart4");
        }
    }

    /// <summary>
    /// Phase fed to mySin in the wiggle, brought back under 360 by updateRotation.
    /// </summary>
    public float rotation;
    public float angleRot;
    public float speedRotation;
    public float speed = 60;
    public float wigglingSpeed = 0.25f;
    public bool isWiggling;
    public LogicSetOnSides logicSetOnSides;
    public LogicSyncRenderWithTimeline logicSyncRender;
    /// <summary>
    /// Copy of the camera view bounds at construction. Edge detection keeps using these even if the
    /// camera moves later.
    /// </summary>
    public Rectangle myBounds;
    /// <summary>
    /// Spacing between consecutive arm parts; it starts and targets 100.
    /// </summary>
    public TweenNumberComponent distanceBetweenFlame;

    /// <summary>
    /// Advances once per ground particle so each particle draws fresh random indices.
    /// </summary>
    private int numParticle = 0;
    /// <summary>
    /// Optional hook called first when the arm reaches the edge.
    /// </summary>
    public Callback callbackOnReach;

    public GameEffect warning;

    public Boss1Arm():base()
    {
        distanceBetweenFlame = TweenNumberComponent.addToActor(this);
        distanceBetweenFlame.value = 100;
        distanceBetweenFlame.gotoValue = 100;
        distanceBetweenFlame.ease = 0.5f;

        // Registers itself with the enemy manager directly in the constructor.
        GameScene.instance.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.BOSS_1_ARM_ANIM);
        renderComponent.animView.gotoAndStop(1);

        physicComponent = PhysicComponent.addToActor(this);
        physicComponent.vx = 0;
        physicComponent.vy = 0;

        EffectBlinking.addToActor(this, 30, 0xFFFFFF);
        logicSetOnSides = LogicSetOnSides.addToActor(this);
        myBounds = CameraFlash.mainCamera.boundsFOV.clone();
        // Created before setRandomPos, so applyParams moves it onto the arm's final position.
        warning = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_WARNING_CONE_ANIM, px, py);
        setRandomPos();
        isWiggling = false;
        speedRotation = 12;
        LogicDoCollisionWithRenderChild.addToActor(this);

        logicSyncRender = LogicSyncRenderWithTimeline.addToActor(this, 90, 100, 101);
        logicSyncRender.destroyActorOnEnd = false;
        // Lays out the parts once here. setSide lays them out again after the side and angle
        // change.
        initWiggling();
    }

    public override void setRandomPos()
    {
        // Uses separate indices 0 and 100 for x and y, with margins of 50 and 40 from the borders.
        px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 0), 50);
        py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 100), 40);
    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);
        ModelSide side = metaParams.getSide();
        // A side marked as random is replaced by one picked with roll index 0.
        if (side.hasToPickRandomSide)
        {
            side = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(metaSpawn, 0));
        }
        setSide(side);
        warning.px = px;
        warning.py = py;
    }

    /// <summary>
    /// LEFT puts the arm on the right edge, RIGHT on the left, UP on the bottom and DOWN on the
    /// top; only that one coordinate changes. When the roll is below 0.2 and a scene exists, the
    /// other coordinate copies a random hero's position: vertical sides copy x, horizontal sides
    /// copy y.
    /// </summary>
    public void setSide(ModelSide m)
    {
        logicSetOnSides.setFromModel(m);
        if (m.id == ModelSideEnum.LEFT.id)
        {
            px = CameraFlash.mainCamera.boundsFOV.right;
        }
        else if (m.id == ModelSideEnum.RIGHT.id)
        {
            px = CameraFlash.mainCamera.boundsFOV.left;
        }
        else if (m.id == ModelSideEnum.UP.id)
        {
            py = CameraFlash.mainCamera.boundsFOV.bottom;
        }
        else if (m.id == ModelSideEnum.DOWN.id)
        {
            py = CameraFlash.mainCamera.boundsFOV.top;
        }
        if (MyMath.randomFromMetaSpawn(metaSpawn, 0) < 0.2 && MainGame.instance.gameSceneManager.hasAScene)
        {
            Actor a = MainGame.instance.gameSceneManager.gameScene.getRandomHero();
            if (a != null)
            {
                if (m.isVertical)
                {
                    px = a.px;
                }
                if (!m.isVertical)
                {
                    py = a.py;
                }
            }
        }


        initWiggling();
        refresh();
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        startMoving();
    }

    public override void update()
    {
        base.update();
        // Movement takes precedence, so wiggling starts only once the velocity is zero.
        if (physicComponent.isMoving())
        {
            updateMove();
        }
        else if (isWiggling)
        {
            updateWiggling();
        }
        warning.renderComponent.animView.gotoAndStop(logicSyncRender.getFrameOfAnim(timeline.getTimeMs()));
    }

    private void updateMove()
    {
        // The default is a check against the live camera's left edge minus 10. Each nonzero
        // velocity component then overwrites it with a check against myBounds, and vertical checks
        // win when both components are set. With vx = -60 and vy = 0, the result is px <=
        // myBounds.left.
        bool hasHitEdge = px <= CameraFlash.mainCamera.boundsFOV.left - 10;
        if (physicComponent.vx > 0)
        {
            hasHitEdge = px >= myBounds.right;
        }
        if (physicComponent.vx < 0)
        {
            hasHitEdge = px <= myBounds.left;
        }
        if (physicComponent.vy > 0)
        {
            hasHitEdge = py >= myBounds.bottom;
        }
        if (physicComponent.vy < 0)
        {
            hasHitEdge = py <= myBounds.top;
        }

        if (hasHitEdge)
        {
            // Pulls the arm back inside myBounds, allowing up to 10 past the right edge.
            px = Utils.minMax(px, myBounds.left, myBounds.right + 10);
            py = Utils.minMax(py, myBounds.top, myBounds.bottom);
            onReachEdgeOfScreen();

        }

    }

    private void startMoving()
    {
        // Negating the speed sends the arm against the side's angle. When the cosine of that angle
        // is 1, vx = -60.
        physicComponent.vx = MyMath.myCos(logicSetOnSides.angle) * -speed;
        physicComponent.vy = MyMath.mySin(logicSetOnSides.angle) * -speed;
    }

    /// <summary>
    /// Runs the hook, stops, shakes the camera, splatters debris, and fires shockwaves at waits 0,
    /// 100 and 200, then removes the warning if it still exists.
    /// </summary>
    private void onReachEdgeOfScreen()
    {
        if (callbackOnReach != null)
        {
            callbackOnReach.call();
        }
        physicComponent.vx = 0;
        physicComponent.vy = 0;
        EffectShake.addToActor(CameraFlash.mainCamera, 15, 15);
        createBloodSplat(logicSetOnSides.angle);
        createShockwave();
        TimerBasedOnMusic.addWaitCallFctToActor(this, createShockwave, 100);
        TimerBasedOnMusic.addWaitCallFctToActor(this, createShockwave, 200);
        if (warning.destroyed == false)
        {
            warning.destroy();
        }
    }

    private void createShockwave()
    {
        Shockwave s = new Shockwave();
        // Shockwaves travel toward the opposite side of the one the arm came from.
        s.setVelocityBasedOnSide(logicSetOnSides.modelSide.getOpposite());
        s.px = px;
        s.py = py;
        EffectBlinking.addToActor(s, 60, 0xFFFFFF);
    }

    public override void onOutroTimeComplete()
    {
        base.onOutroTimeComplete();
        startWiggling();
    }

    private void startWiggling()
    {
        isWiggling = true;
    }

    private void initWiggling()
    {
        // Part index 4 - i puts armPart4 nearest. With spacing 100, parts 4 to 0 sit at distances
        // 60, 160, 260, 360 and 460 along angleRot, each turned 180 degrees from it.
        angleRot = (logicSetOnSides.angle) + 30 * MyMath.mySin(rotation);
        float x = 0;
        float y = 0;
        DisplayObject currentPart;
        float currDist = 100;
        for (int i = 0; i < 5; i++)
        {
            currentPart = getArmPart(4 - i);
            currDist = 60 + i * distanceBetweenFlame.value;
            x = MyMath.myCos(angleRot) * currDist;
            y = MyMath.mySin(angleRot) * currDist;
            currentPart.x = x;
            currentPart.y = y;
            currentPart.rotation = angleRot + 180;
        }
        warning.renderComponent.animView.rotation = angleRot + 180;
    }

    private void updateWiggling()
    {
        float x = 0;
        float y = 0;
        DisplayObject currentPart;
        float currDist = 100;
        float prct = 0;
        for (int i = 0; i < 5; i++)
        {
            // Each part closes 0.6^i of its gap per update: armPart4 (i = 0) snaps into place,
            // while armPart0 (i = 4) closes only 0.1296, so the outer parts trail behind.
            prct = MathFlash.pow(0.6f, i);
            currentPart = getArmPart(4 - i);
            currDist = 60 + i * distanceBetweenFlame.value;
            x = MyMath.myCos(angleRot) * currDist;
            y = MyMath.mySin(angleRot) * currDist;
            currentPart.x += (x - currentPart.x) * prct;
            currentPart.y += (y - currentPart.y) * prct;
            currentPart.rotation = angleRot + 180;
        }
        updateRotation();
        // speedRotation has already been raised by updateRotation, so from 12 the first drift step
        // is 13 * 0.25 = 3.25 and each later step is 0.25 larger.
        px += speedRotation * wigglingSpeed * -MyMath.myCos(logicSetOnSides.angle);
        py += speedRotation * wigglingSpeed * -MyMath.mySin(logicSetOnSides.angle);
        for (int i = 0; i < 1; i++)
        {
            createGroundParticle(logicSetOnSides.angle);
        }
        // Destroyed once more than the 400 margin outside the screen.
        if (LogicDestroyOutsideOfCamBounds.isOutsideOfScreen(this, 400, 400))
        {
            destroy();
        }
    }

	public override void destroy () {
		base.destroy();
	// Also removes the warning cone if it still exists.
	if(warning!=null && warning.destroyed==false){warning.destroy();}
	}

    private void updateRotation()
    {
        speedRotation += 1;
        rotation += speedRotation;
        // A single subtraction keeps the phase under 360 only while each step is at most 360.
        if (rotation > 360) rotation -= 360;
        // Swings angleRot up to 30 either side of the side's angle.
        angleRot = (logicSetOnSides.angle) + 30 * MyMath.mySin(rotation);
        if (angleRot > 360) angleRot -= 360;
    }

    private void createBloodSplat(int angle)
    {
        // 30 squares jittered up to ±15 around the arm and spread ±30 around the given angle.
        for (int i = 0; i < 30; i++)
        {
            createSquare(px + MyMath.randomFromMetaSpawn(metaSpawn, 0) * 30 - 15, py + MyMath.randomFromMetaSpawn(metaSpawn, 0) * 30 - 15, angle + MyMath.randomFromMetaSpawn(metaSpawn, 1) * 60 - 30);
        }
        EffectShake.addToActor(CameraFlash.mainCamera, 15, 15);
        EffectFlashColor eFlash = EffectFlashColor.create(0xFFFFFF, 3);
        eFlash.prct = 0.5f;
    }

    private void createGroundParticle(float angle)
    {
        numParticle++;
        float x = px + MyMath.randomFromMetaSpawn(metaSpawn, numParticle) * 10 - 5;
        float y = py + MyMath.randomFromMetaSpawn(metaSpawn, numParticle + 1) * 10 - 5;
        // Clamped to at most 50 outside the camera view.
        x = Utils.minMax(x, CameraFlash.mainCamera.boundsFOV.left - 50, CameraFlash.mainCamera.boundsFOV.right + 50);
        y = Utils.minMax(y, CameraFlash.mainCamera.boundsFOV.top - 50, CameraFlash.mainCamera.boundsFOV.bottom + 50);
        Square s = createSquare(x, y, angle + MyMath.randomFromMetaSpawn(metaSpawn, numParticle + 2) * 60 - 30);
        // Gravity of 0.5 along the side angle, with the velocity halved, keeps ground particles
        // slower than splat debris.
        s.physicComponent.gravX = 0.5f * MyMath.myCos(angle);
        s.physicComponent.gravY = 0.5f * MyMath.mySin(angle);
        s.physicComponent.vx *= 0.5f;
        s.physicComponent.vy *= 0.5f;
    }

    private Square createSquare(float x, float y, float angle)
    {
        Square s = Square.create();
        s.px = x;
        s.py = y;
        float speed = MyMath.randomFromMetaSpawn(metaSpawn, 0) * 30 + 15;
        // Faster squares are drawn smaller: speed 15 gives (4 - 1) * 0.75 = 2.25, and speed 45
        // gives 0.75.
        float scale = ((4 - speed / 15) * 0.75f);
        s.physicComponent.vx = MyMath.myCos(angle) * speed;
        s.physicComponent.vy = MyMath.mySin(angle) * speed;
        s.prctChanceToAim = 0;
        s.renderComponent.animView.setScale(scale);
        return s;
    }

    public DisplayObject getArmPart(int id)
    {
        // Index 0 to 4 maps to "armPart0" to "armPart4".
        return (renderComponent.animView.anim as DisplayObjectContainer).getChildByName("armPart" + id);
    }

    public static Boss1Arm create()
    {
        Boss1Arm arm = new Boss1Arm();
        return arm;
    }
}
