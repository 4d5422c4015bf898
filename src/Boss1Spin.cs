// The first boss's spinning form: the boss whirls on its spot and throws squares out in a spiral, hurting on touch, until another of its forms takes over.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// Turns SPIN_SPEED degrees a frame and throws a square along its facing every SHOOT_DELAY frames.
/// Making it clears the boss's other forms, so one boss is on screen.
/// </summary>
public class Boss1Spin : Enemy
{
    public const float SPIN_SPEED = 8f;
    public const int SHOOT_DELAY = 10;
    public const float SHOT_SPEED = 6f;

    private SimpleTimer simpleTimer = new SimpleTimer();

    public Boss1Spin() : base()
    {
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_AROUNDTHEWORLD_ANIM);
        renderComponent.animView.isLooping = true;
        circleColComponent.circleCol.radius = 80;
        logicDestroyOutSideOfCamBounds.enabled = false;
        simpleTimer.waitMax = SHOOT_DELAY;
        simpleTimer.reset();
        GameScene.instance.enemyManager.destroyAll(typeof(Boss1));
        GameScene.instance.enemyManager.destroyAll(typeof(Boss1HeadEldemex));
        GameScene.instance.enemyManager.destroyAll(typeof(Boss1HeadGoingDown));
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.startingPos.x;
        py = CameraFlash.mainCamera.startingPos.y;
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        renderComponent.animView.rotation += SPIN_SPEED * GameSpeed.getSpeed();
        simpleTimer.update();
        if (simpleTimer.isCompleted())
        {
            simpleTimer.reset();
            shoot(renderComponent.animView.rotation);
        }
    }

    private void shoot(float angle)
    {
        Square s = Square.create();
        s.px = px;
        s.py = py;
        s.physicComponent.vx = MyMath.myCos(angle) * SHOT_SPEED;
        s.physicComponent.vy = MyMath.mySin(angle) * SHOT_SPEED;
        s.prctChanceToAim = 0;
        s.showAppearFx = false;
    }

    public static Boss1Spin create()
    {
        return new Boss1Spin();
    }
}
