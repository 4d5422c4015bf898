/*
 * Creates a spinning square enemy that comes from a pool and goes back to it. create takes a
 * pooled instance if there is one, and OnUnPool runs Init again to reset its fields and
 * components. Init puts a shadowed render in place of the default one, adds physics and aims the
 * square from the right edge toward the camera's starting point. applyParams may then give it a
 * side velocity, and start may turn it toward a random hero. destroy returns it to the pool.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class Square : Enemy
{
    private Point pTemp = new Point();
    public ShadowRenderComponent shadowRender;
    public float speed = 5f;
    public float rotSpeed = 15f;

    public float prctChanceToAim = 0.2f;
    public bool showAppearFx = true;

    public ModelSide modelSide;


    /// <summary>
    /// Private so that instances are made only through create.
    /// </summary>
    private Square() : base()
    {
    }

    public override void OnUnPool()
    {
        base.OnUnPool();
        Init();
    }

    public override void OnPool()
    {
        base.OnPool();
        MainGame.instance.gameSceneManager.gameScene.enemyManager.remove(this);
    }

    public override void Init()
    {
        base.Init();
        speed = 5f;
        rotSpeed = 15f;
        prctChanceToAim = 0.2f;
        showAppearFx = true;

        modelSide = null;

        // Removes the render and collision components set up by base Init, then adds a shadow
        // renderer that is placed in both the foreground effects and enemy containers.
        removeComponent(renderComponent);
        renderComponent.destroy();
        circleColComponent.destroyAndRemoveFromActor();

        shadowRender = ShadowRenderComponent.addToActorShadow(this, CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.NULL);
        // The shadow is drawn 2 units right and 2 units down.
        shadowRender.shadowOffset.x = 2;
        shadowRender.shadowOffset.y = 2;
        shadowRender.animShadowView.addChildOnNewParent(CameraFlashContainers.instance.foreFxVisual);
        shadowRender.animShadowView.addChildOnNewParent(CameraFlashContainers.instance.enemyVisual);
        renderComponent = shadowRender;
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_SQUARE_ANIM);
        physicComponent = PhysicComponent.addToActor(this);
        setRandomPos();

        refresh();
    }

    public override void destroy()
    {
        if (destroyed)
            return;

        base.destroy();

        shadowRender = null;

        SpawnPoolManager.PoolSpawn(typeof(Square), this);
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.boundsFOV.right;
        // The draw uses seeded index 0; index 1 is used for the velocity jitter and index 2 for
        // the aim roll, so these values are independent.
        py = CameraFlash.mainCamera.getRandomYInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));

        pTemp.x = (CameraFlash.mainCamera.startingPos.x) - px;
        pTemp.y = (CameraFlash.mainCamera.startingPos.y) - py;
        // Scales the vector to length speed, which keeps the flight speed the same wherever the
        // square starts.
        pTemp.normalize(speed);
        physicComponent.vx = pTemp.x;
        // Adds the seeded value times 10 minus 5 to the vertical speed.
        physicComponent.vy = pTemp.y + MyMath.randomFromMetaSpawn(metaSpawn, 1) * 10 - 5; ;
    }

    public override void start()
    {
        base.start();
        createShowAppearFx();
        checkToGotTowardsPlayer();
    }

    public void createShowAppearFx()
    {
        if (showAppearFx == false)
            return;

        // The appear effect copies the square's velocity and gravity, so it moves with the square
        // while it shakes.
        GameEffect fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_APPEAR_ANIM, px, py);
        EffectShakeConstant.addToActorConstant(fx, 2, 2);

        fx.physicComponent = PhysicComponent.addToActor(fx);
        fx.physicComponent.vx = this.physicComponent.vx;
        fx.physicComponent.vy = this.physicComponent.vy;
        fx.physicComponent.gravX = this.physicComponent.gravX;
        fx.physicComponent.gravY = this.physicComponent.gravY;

    }

    private void checkToGotTowardsPlayer()
    {
        if (modelSide == null)
            return;

        // Only a side set to any may aim at a hero, and then only when the seeded roll is at most
        // prctChanceToAim (0.2 by default).
        if (modelSide.isAny == false)
            return;

        if (MyMath.randomFromMetaSpawn(metaSpawn, 2) > prctChanceToAim)
            return;

        Actor hero = MainGame.instance.gameSceneManager.gameScene.getRandomHero();
        if (hero == null)
            return;

        pTemp.x = hero.px - px;
        pTemp.y = hero.py - py;
        // Overwrites the velocity with one toward the hero, of length speed.
        pTemp.normalize(speed);
        physicComponent.vx = pTemp.x;
        physicComponent.vy = pTemp.y;

    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        // base.applyParams runs setRandomPos while speed still has its Init value of 5. The speed
        // read here is applied only through modelSide.setVelocity.
        base.applyParams(metaParams);

        this.speed = metaParams.getMetaParam(ModelParamEnum.SPEED).getSimpleValueAsNumber();
        this.showAppearFx = metaParams.getMetaParamStr("showAppearFx").getSimpleValueAsBool();

        // A zero or negative speed falls back to 5.
        if (this.speed <= 0) speed = 5;

        this.modelSide = metaParams.getSide();
        // When the side must be picked at random, the velocity from setRandomPos is kept.
        if (this.modelSide.hasToPickRandomSide == false)
        {
            modelSide.setVelocity(this.physicComponent, this.speed);
        }

        this.refresh();
    }

    public override void update()
    {
        base.update();

        // The spin is scaled by game speed, so slow motion slows it too.
        renderComponent.animView.rotation += rotSpeed * GameSpeed.getSpeed();

        // The hit rectangle is a quarter of the unit size and turns with the sprite.
        CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, 0.25f, 0.25f, renderComponent.animView.rotation);
    }

    public static Square create()
    {
        Square square;
        Spawn fromPool = SpawnPoolManager.UnpoolSpawn(typeof(Square));
        if (fromPool == null)
        {
            square = new Square();
        }
        else
        {
            square = fromPool as Square;
        }

        return square;
    }
}
