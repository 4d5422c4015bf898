


/// <summary>
/// Creates a square that appears at a target point, eases back to it whenever it is not moving, and
/// can hurt heroes only after its warning ends. The point is either drawn at random ahead of the
/// camera or taken from the position that applyParams leaves, and the hit box grows with the size
/// setting.
/// </summary>
public class SquareAppearStay : Enemy
{
    private float scale;
    public float size = 10f;
    public Point gotoPoint = new Point();
    public bool canAttack;

    public SquareAppearStay() : base()
    {
        // Puts a non-looping appear animation in the ammo container in place of the default
        // render.
        removeComponent(renderComponent);
        renderComponent.destroy();
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.ammoVisual, ModelFlashAnimationEnum.NULL);
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_ANIM);
        renderComponent.animView.isLooping = false;
        physicComponent = PhysicComponent.addToActor(this);
        setRandomPos();

        refresh();
    }

    public override void setRandomPos()
    {
        // x lies between 100 and 400 ahead of the camera for seeded values from 0 to 1; y stays
        // 100 away from the border.
        this.px = this.gotoPoint.x =  CameraFlash.mainCamera.px + 100 + MyMath.randomFromMetaSpawn(metaSpawn, 0) * 300;
        this.py = this.gotoPoint.y = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 1), 100);
    }


    public override void start()
    {
        base.start();

    }


    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        // Snaps to the target before damage is turned on.
        this.px = this.gotoPoint.x;
        this.py = this.gotoPoint.y;
        this.canAttack = true;

    }



    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);

        this.size = metaParams.getNumber(ModelParamEnum.SIZE);
        this.size = MathFlash.max(10, this.size);
        // Scale is size over 39: a size of 78 gives a scale of 2, and the smallest size of 10
        // gives about 0.26.
        this.scale = this.size / 39;
        this.renderComponent.animView.scaleX = this.scale;
        this.renderComponent.animView.scaleY = this.scale;

        // The target becomes the position after base.applyParams, which includes any explicit
        // position.
        this.gotoPoint.x = px;
        this.gotoPoint.y = py;

        refresh();
    }

    public override void update()
    {
        base.update();

        if (physicComponent.isMoving() == false)
        {
            // Closes 10% of the gap each frame at normal game speed; a gap of 100 becomes 90, then
            // 81.
            px += (gotoPoint.x - px) * 0.1f * GameSpeed.getSpeed();
            py += (gotoPoint.y - py) * 0.1f * GameSpeed.getSpeed();
        }

        if (canAttack)
        {
            // Half-extents of half the scale, turned with the sprite.
            CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, this.scale * 0.5f, this.scale * 0.5f, renderComponent.animView.rotation);
        }
        
    }

    /// <summary>
    /// Empty on purpose, so a hit does not trigger the base response.
    /// </summary>
    protected override void onCollision()
    {
    }

    public static SquareAppearStay create()
    {
        return new SquareAppearStay();
    }
}
