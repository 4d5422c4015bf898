/*
 * Runs a water drop that eases from startPos to gotoPos over the timeline's warning time, then
 * leaves a ripple that keeps hitting heroes until its animation ends. setRandomPos or
 * initWithMetaspawn fix both points. Once the idle time is complete, update calls
 * createDropAndDestroy, which turns on rippleCol. From then on collision switches from the
 * spinning square to a circle around the ripple, and the drop cannot trigger again.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class CavernWaterDrop : Spawn
{
    public ModelSide modelSide;
    private GameEffect fxRipple;
    private bool rippleCol;

    public Point gotoPos = new Point();
    public Point startPos = new Point();

    public bool hasToCreateRipple = true;

    public CavernWaterDrop()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.ammoVisual, ModelFlashAnimationEnum.NULL);
        rippleCol = false;
        // The colMc child of this square clip defines the drop's hit box.
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.ENEMY_SQUARE_ANIM);

        physicComponent = PhysicComponent.addToActor(this);

        renderComponent.animView.setScale(2);
        LogicRotate.addToActor(this);
    }

    public override void destroy()
    {
        base.destroy();
        fxRipple = null;
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.getRandomXInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
        py = CameraFlash.mainCamera.boundsFOV.top - 50;

        gotoPos.x = px;
        gotoPos.y = CameraFlash.mainCamera.boundsFOV.bottom;

        startPos.x = px;
        startPos.y = py;
    }

    public override void initWithMetaspawn(MetaSpawn m) {
        base.initWithMetaspawn(m);
        modelSide = metaSpawn.metaParams.getSide();
        
        // The target comes from the parameter position. The start is set to the target and then
        // moved to the camera edge opposite the side, offset by 50, before it is copied into
        // startPos.
        gotoPos = metaSpawn.metaParams.getPosition().setPosToPoint(gotoPos, MyMath.randomFromMetaSpawn(metaSpawn, 0));


        if (modelSide.hasToPickRandomSide) {
            modelSide = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(metaSpawn, 0));
        }

        px = gotoPos.x;
        py = gotoPos.y;
        modelSide.getOpposite().setToCamEdgeWithOffset(this, -50);


        startPos.x = px;
        startPos.y = py;

        timeline.basedOnJukeboxAndTimer = true;
    }

    public override void update()
    {
        // This stops here after destroy, once fxRipple has been cleared and checkCol could no
        // longer read the ripple.
        if (destroyed) return;
        base.update();


        setX();
        setY();
        checkCol();
        checkToDrop();
    }

    private void checkToDrop() {
        if (!timeline.isIdleTimeComplete() || rippleCol) return;
        createDropAndDestroy();
    }

    private void setX()
    {
        // prct climbs from 0 to 1 as the warning time runs out, and easeInCubic gets the start and
        // the distance to cover. As a cubic ease-in, at prct 0.5 the drop has covered 1/8 of the
        // way. vx stores this frame's step before px is overwritten.
        float prct = 1 - timeline.getTimeLeftWarningPrct();
        float startValue = startPos.x;
        float finalValue = gotoPos.x - startPos.x;
        float valE = Easing.easeInCubic(prct, startValue, finalValue, 1);
        physicComponent.vx = valE - px;
        px = valE;
    }

    private void setY()
    {
        float prct = 1 - timeline.getTimeLeftWarningPrct();
        float startValue = startPos.y;
        float finalValue = gotoPos.y - startPos.y;
        float valE = Easing.easeInCubic(prct, startValue, finalValue, 1);
        physicComponent.vy = valE - py;
        py = valE;
    }

    private void checkCol()
    {
        if (rippleCol)
        {
            // Ripple hit circle: radius 145 scaled by the wave clip, centred on the ripple instead
            // of the drop.
            CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, fxRipple.px, fxRipple.py, 145 * mcWave.scaleX, 0, 0);
        }
        else
        {
            // Drop hit box: the colMc size times the view scale of 2, turned by the clip rotation
            // that LogicRotate changes.
            CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, squareColMc.scaleX * renderComponent.animView.scaleX, squareColMc.scaleY * renderComponent.animView.scaleY, renderComponent.animView.anim.rotation);
        }
    }

    public void createDropAndDestroy()
    {
        if (hasToCreateRipple){
            fxRipple = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.ENEMY_WATER_DROP_ANIM, gotoPos.x, gotoPos.y);
            // With a ripple, the actor is destroyed only when AfterRipple runs at the end of the
            // ripple animation.
            fxRipple.renderComponent.animView.addEndCallback(new Callback(AfterRipple));
            fxRipple.CheckNewCollisions(fxRipple.renderComponent.animView.anim);
            rippleCol = true;
        }
        // The drop visual is removed here; with a ripple the actor lives on to run the ripple
        // collision until AfterRipple, otherwise it is destroyed at once.
        this.renderComponent.destroyAndRemoveFromActor();
        if (!hasToCreateRipple) destroy();
    }

    private void AfterRipple() {
        destroy();
    }


    public static CavernWaterDrop create()
    {
        var p = new CavernWaterDrop();
        return p;
    }

    public MovieClip squareColMc {
        get { return (MovieClip)renderComponent.animView.anim.getChildByName("colMc"); }
    }

    /// <summary>
    /// Valid only once fxRipple exists, which is after createDropAndDestroy has made a ripple.
    /// </summary>
    public MovieClip mcWave {
        get { return (MovieClip)fxRipple.renderComponent.animView.anim.getChildByName("mcWave"); }
    }

    public MovieClip waveCol
    {
        get { return (MovieClip)mcWave.getChildByName("waveCol"); }
    }
}
