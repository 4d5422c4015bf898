/*
 * Pooled damaging square used by the DNA line: it plays a warning animation, hits targets in
 * Hero.allCollisionEnemy within a circle from frame 120, freezes at frame 130, waits outroTime,
 * then plays its outro from frame 150 and returns itself to the pool when the animation ends. Init
 * runs both on construction and on unpooling, re-registering with the enemy manager and rebuilding
 * the render component, while OnPool unregisters it. Callers set size and then call AddCallbacks
 * and InitCol after create, as FxDNALine does.
 */
using Assets.src.com.galdetra.effect;
public class FxDNALineParticle : Actor
{
    private static ActorPool<FxDNALineParticle> m_pool = new ActorPool<FxDNALineParticle>();

    public float warningTime;
    public float outroTime;
    private bool canDamage;
    private float colRadius;
    public bool isFullPowerParticle;
    public float size = 100f;

    public FxDNALineParticle() : base()
    {
        this.Init();
    }

    private void Init()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM);
        this.canDamage = false;
        this.refresh();
    }

    public void InitCol()
    {
        // Must follow setting size: the hit radius is half of size, e.g. 40 gives 20.
        this.colRadius = (this.size * 0.5f);
    }

    public void AddCallbacks()
    {
        this.renderComponent.animView.addEndCallback(new Callback(this.destroy));
        this.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(this.onStrike), 120);
        this.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(this.onIdle), 130);
    }

    public override void destroy()
    {
        // The destroyed guard keeps a second destroy from pooling the same instance twice.
        if (this.destroyed)
        {
            return;
        }
        base.destroy();
        this.canDamage = false;
        m_pool.Pool(this);
    }

    public override void OnPool()
    {
        base.OnPool();
        MainGame.instance.gameSceneManager.gameScene.enemyManager.remove(this);
    }

    public override void OnUnPool()
    {
        base.OnUnPool();
        this.Init();
    }

    private void onIdle()
    {
        this.renderComponent.animView.stop();
        if ((this.outroTime <= 0f))
        {
            this.onPlayOutro();
        }
        else
        {
            CallbackTimerEffect.addWaitCallbackToActor(this, new Callback(this.onPlayOutro), this.outroTime, true);
        }
    }

    private void onPlayOutro()
    {
        this.renderComponent.animView.gotoAndPlay(150);
    }

    private void onStrike()
    {
        // Resets the playback rate that refresh stretched for the warning.
        this.renderComponent.animView.fps = 60f;
        this.canDamage = true;
    }

    public override void update()
    {
        base.update();
        if (this.canDamage)
        {
            if (!this.isFullPowerParticle)
            {
                // Damage is dealt only from onStrike until destroy, and never for full-power
                // particles.
                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, this.px, this.py, this.colRadius, 0f, 0f);
            }
        }
    }

    public override void refresh()
    {
        base.refresh();
        this.renderComponent.animView.setScale((this.size * 0.05f));
        if ((this.warningTime <= 0f))
        {
            if ((this.renderComponent.animView.getCurrentFrame() < 119))
            {
                this.renderComponent.animView.gotoAndPlay(119);
            }
        }
        else
        {
            // fps is scaled so reaching frame 120 takes about warningTime milliseconds: at 60 fps,
            // 120 frames take 2000 ms, so warningTime 1000 gives 120 fps and 4000 gives 30 fps.
            // With no warning time the animation jumps to frame 119, just before the strike.
            this.renderComponent.animView.fps = (60f * (2000f / this.warningTime));
        }
    }

    public static FxDNALineParticle create()
    {
        FxDNALineParticle fxDNALineParticle = m_pool.Unpool();
        if (fxDNALineParticle == null)
        {
            fxDNALineParticle = new FxDNALineParticle();
        }
        return fxDNALineParticle;
    }

    public static int PoolSize()
    {
        return m_pool.Size;
    }
}
