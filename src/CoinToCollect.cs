/*
 * A collectible coin actor that sets up a coin animation, physics, steady spin and a randomized
 * rotation effect, then drifts across the camera view. Each update checks whether the coin has
 * passed the screen by the margin and, if so, moves it just outside a random camera edge, heading
 * back inward. Colliding with it runs the optional collect callback and then destroys the coin.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class CoinToCollect : Item
{
    public ModelCoin modelCoin;
    public ViewBeatCoin viewCoin;
    public Callback callbackOnCollect;

    public CoinToCollect(ModelCoin pModelCoin)
    {
        circleColComponent.circleCol.radius = 30;
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_UI_BP_COIN);
        // Freezing the animation on frame 1 leaves the spin and rotation components to provide all
        // visible motion.
        renderComponent.animView.gotoAndStop(1);
        renderComponent.animView.anim.visible = true;
        // The physics component must exist before setToEdge runs, because that method writes its
        // velocity.
        physicComponent = PhysicComponent.addToActor(this);
        modelCoin = pModelCoin;
        viewCoin = new ViewBeatCoin(this, renderComponent.animView.anim);
        viewCoin.modelCoin = modelCoin;
        viewCoin.refresh();
        LogicRotate.addToActor(this).rotateSpeed = 5;
        EffectRotate effetcRotate = new EffectRotate();
        this.addComponent(effetcRotate);
        // Each value comes from its own MathFlash.random() call inside the given bounds, 30 to 200
        // for distances and 5 to 45 for rotations, so coins differ from each other.
        effetcRotate.xDistance = Utils.pickIntBetween(MathFlash.random(), 30, 200);
        effetcRotate.yDistance = Utils.pickIntBetween(MathFlash.random(), 30, 200);
        effetcRotate.rotX = Utils.pickIntBetween(MathFlash.random(), 5, 45);
        effetcRotate.rotY = Utils.pickIntBetween(MathFlash.random(), 5, 45);
    }

    public override void update()
    {
        base.update();
        // With a 100-unit margin on both axes, the coin is recycled, not destroyed, once it is
        // well past the screen.
        if (LogicDestroyOutsideOfCamBounds.isOutsideOfScreen(this, 100, 100))
        {
            setToEdge();
        }
    }

    public void setToEdge()
    {
        // A random in-bounds position is set first, and setToCamEdge then repositions the coin for
        // the chosen side.
        px = CameraFlash.mainCamera.getRandomXInBounds(MathFlash.random());
        py = CameraFlash.mainCamera.getRandomYInBounds(MathFlash.random());
        ModelSide modelSide;
        modelSide = ModelSideEnum.pickRandomSide(MathFlash.random());
        modelSide.setToCamEdge(this);
        // Pushes the coin 80 units further out past the chosen side, e.g. LEFT subtracts 80 from
        // px.
        if (modelSide.isEquals(ModelSideEnum.LEFT))
            px -= 80;
        if (modelSide.isEquals(ModelSideEnum.RIGHT))
            px += 80;
        if (modelSide.isEquals(ModelSideEnum.UP))
            py -= 80;
        if (modelSide.isEquals(ModelSideEnum.DOWN))
            py += 80;
        // The heading is the opposite side's angle plus random()*30-15, e.g. a random value of 0.5
        // adds nothing and 0 adds -15; speed is 5 plus up to 5 more.
        float angle = modelSide.getOpposite().getAngle();
        angle += MathFlash.random() * 30 - 15;
        float speed = MathFlash.random() * 5 + 5;
        // Cosine and sine of one angle split the speed into x and y, so the velocity's magnitude
        // equals speed.
        physicComponent.vx = MyMath.myCos(angle) * speed;
        physicComponent.vy = MyMath.mySin(angle) * speed;
    }

    /// <summary>
    /// Only disables collision. It returns early once the coin is destroyed or when no collision
    /// component is attached.
    /// </summary>
    internal void fadeOut()
    {
        if (this.destroyed)
        {
            return;
        }
        if (collisionComponent == null)
        {
            return;
        }
        collisionComponent.enabled = false;
    }

    protected override void onCollision()
    {
        // The collect callback runs before destroy, so it sees the coin while it still exists.
        if (callbackOnCollect != null)
        {
            callbackOnCollect.call();
        }
        destroy();
    }

}
