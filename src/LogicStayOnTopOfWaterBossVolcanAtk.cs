/// <summary>
/// Keeps a boss volcano projectile interacting with the substep water surface. Each update it finds
/// the water effect if it has none yet. When the projectile is falling and has reached the surface,
/// it either bounces with a small wave and particles, or makes a splash and destroys itself when
/// destroyOnHit is set. Screen y grows downward here, so a larger y is lower.
/// </summary>
public class LogicStayOnTopOfWaterBossVolcanAtk : ActorComponent
{
    private FxSubstepWater fxWater;

    private Spawn bossVolcanRoundAtk;

    public bool destroyOnHit;

    public LogicStayOnTopOfWaterBossVolcanAtk(Spawn pBossVolcanRoundAtk)
    {
        bossVolcanRoundAtk = pBossVolcanRoundAtk;
    }

    public override void start()
    {
        base.start();
        refreshWater();
    }

    public override void update()
    {
        base.update();
        checkIfLowerThanWater();
    }

    private void checkIfLowerThanWater()
    {
        if (null == fxWater)
        {
            // The water may not exist yet, so the lookup is retried on every update and no surface
            // check happens until it is found.
            refreshWater();
            return;
        }
        checkOnTouchWater();
    }

    private void checkOnTouchWater()
    {
        if (actor.physicComponent.vy < 0f)
        {
            // Rising projectiles are ignored, so after a bounce it cannot trigger again while
            // still below the surface.
            return;
        }
        if (!isLowerThanWater())
        {
            return;
        }
        if (destroyOnHit)
        {
            fxWater.fakeWaveSmall(actor.px);
            animSplash();
            actor.destroy();
        }
        else
        {
            checkToRebound();
        }
    }

    private void checkToRebound()
    {
        // Turning the vertical velocity round sends the projectile back up at the same speed.
        actor.physicComponent.vy *= -1f;
        fxWater.fakeWaveSmall(actor.px);
        LogicBossVolcanParticle.addToSmall(actor);
    }

    private void refreshWater()
    {
        fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxSubstepWater)) as FxSubstepWater;
    }

    private bool isPointLowerThanWater(int x, int y)
    {
        if (null == fxWater)
        {
            return false;
        }
        int yWater = (int)fxWater.getHeightAt(x);
        // The water height is truncated to an int and compared with >, so a point exactly on the
        // surface is not below it.
        return y > yWater;
    }

    public bool isLowerThanWater()
    {
        if (destroyOnHit)
        {
            // Projectiles that are destroyed on contact test a point 50 above their center, so
            // they sink further before splashing. Bouncing ones test 50 below their center and
            // turn round earlier.
            return isPointLowerThanWater((int)actor.px, (int)(actor.py - 50f));
        }
        return isPointLowerThanWater((int)actor.px, (int)(actor.py + 50f));
    }

    public void landInWater()
    {
        if (null == fxWater)
        {
            return;
        }
        fxWater.fakeWaveBig(actor.px);
        animSplash();
    }

    public void animSplash()
    {
        // The splash is drawn 200 below the actor, at 1.5 scale and 60 fps.
        GameEffect particle = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_BOSS_VOLCAN_SPLASH_ANIM, actor.px, actor.py + 200f);
        particle.renderComponent.animView.setScale(1.5f);
        particle.renderComponent.animView.fps = 60f;
    }

    public void fakeWaveMedium()
    {
        if (null == fxWater)
        {
            return;
        }
        fxWater.fakeWaveMedium(actor.px);
    }
}
