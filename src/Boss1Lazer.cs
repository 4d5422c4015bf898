    /// <summary>
    /// Runs a laser that waits through its warning phase, then turns from 0 toward 180 degrees.
    /// While turning, it damages heroes within radius 30 of its position, pushing them along its
    /// facing. It destroys itself when its outro ends. initWithMetaspawn sets the tween's ease from
    /// the outro length, so a longer outro gives a smaller ease.
    /// </summary>
    public class Boss1Lazer : Spawn
    {

    TweenNumberComponent tweenNumberRotation;
    public Boss1Lazer()
    {
        GameScene.instance.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.BOSS_1_LASER_ANIM);
        tweenNumberRotation = TweenNumberComponent.addToActor(this);
        tweenNumberRotation.gotoValue = 0;
        tweenNumberRotation.value = 0;
        setRandomPos();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.startingPos.x;
        py = CameraFlash.mainCamera.boundsFOV.top + 100;
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        // The rotation target moves from 0 to 180 only after the warning, so until then the laser
        // holds at 0.
        tweenNumberRotation.gotoValue = 180;
    }

    public override void initWithMetaspawn(MetaSpawn m)
    {
        base.initWithMetaspawn(m);
        tweenNumberRotation.ease = 180 / (m.getTimeline().outroAsNumber() / 30);
    }

    public override void update()
    {
        base.update();
        renderComponent.animView.rotation = tweenNumberRotation.value;
        if (timeline.isWarningTimeComplete())
        {
            // The push is 1200 along the current rotation; for example, rotation 90 pushes
            // entirely along +y.
            float damageVx = 20 * 60 * MyMath.myCos(renderComponent.animView.rotation);
            float damageVy = 20 * 60 * MyMath.mySin(renderComponent.animView.rotation);
            CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, 30, damageVx, damageVy);
        }
 
    }


    public override void onOutroTimeComplete()
    {
        base.onOutroTimeComplete();
        destroy();
    }

    public static Boss1Lazer create() {
        Boss1Lazer b = new Boss1Lazer();
        return b;
    }

}
