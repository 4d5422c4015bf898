/// <summary>
/// Plays a laser sweep whose angle is read from the current animation frame. Building it places it
/// at the camera's x, 100 below the top of the view, at scale 1.75, and clears any Eldemex head.
/// During idle time, each update damages heroes within 30 of its position and queues eight
/// explosions at a point 700 out along the beam. When the outro completes, it hands off to a new
/// Eldemex head.
/// </summary>
public class Boss1LazerAnim : Spawn
{
    int numExplosion = 0;
    public Boss1LazerAnim()
    {
        GameScene.instance.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.BOSS_1_LAZER_ANIM_ANIM);
        // Laser sweep animation; its idle phase damages and throws explosions along the beam, and
        // on outro it turns into the Eldemex head.
        LogicSyncRenderWithTimeline.addToActor(this,36, 89, 90);
        setRandomPos();
        renderComponent.animView.setScale(1.75f);
        GameScene.instance.enemyManager.destroyAll( typeof(Boss1HeadEldemex));
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.boundsFOV.top + 100;
    }
    public override void update()
    {
        base.update();
        // Stops all work once the actor is destroyed, for example after the outro handoff.
        if (destroyed) { return; }
        if (timeline.isInIdleTime())
        {
            int curentFrame = renderComponent.animView.getCurrentFrame();
            int curentFrameAsAngle = curentFrame - 45;
            // The angle is (frame - 45) * 4: frame 45 aims at 0, frame 36 at -36 and frame 89 at
            // 176.
            int angle = curentFrameAsAngle * 4;
            // The push is 1200 along the beam angle.
            float damageVx = 20 * 60 * MyMath.myCos(angle);
            float damageVy = 20 * 60 * MyMath.mySin(angle);
            CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, 30, damageVx, damageVy);
            float explosionX = this.px + MyMath.myCos(angle) * 700;
            float explosionY = this.py + MyMath.mySin(angle) * 700;
            // The explosion point is fixed now but fires 100 later on the music timer; each idle
            // update queues another batch.
            TimerBasedOnMusic.addWaitCallbackToActor( this, new Callback<float, float>( lotsOfExplosionCauseItsFuckingCool, explosionX, explosionY), 100);
        }
    }
    void lotsOfExplosionCauseItsFuckingCool (float x , float y) {
        // All eight share one point but get different offsets, because explosion advances
        // numExplosion each time.
        for (int i = 0; i < 8; i++)
        {
            explosion(x, y);
        }
    }

    public override void onOutroTimeComplete()
    {
        base.onOutroTimeComplete();
        // The Eldemex head takes this actor's position and scale and the name "boss1" so later
        // music messages reach it.
        Boss1HeadEldemex b = new Boss1HeadEldemex();
        b.px = px;
        b.py = py;
        b.name = "boss1";
        b.logicListen.name = "boss1";
        b.receiveMessage("Eldemex");
        b.renderComponent.animView.setScale(renderComponent.animView.scaleX);
        EffectFadeOut.addToActor(b, 5, 0xffffff);
        // Destroyed only after the new head has copied this actor's position and scale.
        destroy();
    }

    void explosion(float x, float y)
    {
        numExplosion++;
        GameEffectPlayOnce a = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_DASH_ANIM, x, y);
        // Offsets are drawn from indices numExplosion to numExplosion+3, so consecutive explosions
        // overlap in three of them. For example, values 0.3 and 0.7 give an offset of 30 - 50 +
        // 100 = 80.
        a.renderComponent.xVisualOffset = MyMath.randomFromMetaSpawn(metaSpawn, numExplosion) * 100 - 50 + (MyMath.randomFromMetaSpawn(metaSpawn, 1 + numExplosion) < 0.5 ? -100 : 100);
        a.renderComponent.yVisualOffset = MyMath.randomFromMetaSpawn(metaSpawn, 2 + numExplosion) * 100 - 50 + (MyMath.randomFromMetaSpawn(metaSpawn, 3 + numExplosion) < 0.5 ? -100 : 100);
        a.renderComponent.animView.fps = 30;
    }

    public static Boss1LazerAnim create() {
        Boss1LazerAnim l = new Boss1LazerAnim();
        return l;
    }

    public MovieClip lazerMc {
        get {
            return (MovieClip)renderComponent.animView.anim.getChildByName("lazerMc");
        }
    }

   

}
