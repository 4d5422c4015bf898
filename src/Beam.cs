// The game's beam hazard: a long bar through its position at any angle, harmless while it warns, hurting during the idle time after the strike.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// A beam runs through (px, py) along angle, as long as the view is wide; its half thickness is
/// radius times scale. HeroPushedBack pushes heroes away along the beam's angle.
/// </summary>
public class Beam : Spawn
{
    public const float LENGTH = 3000f;

    public float angle = 0f;
    public float radius = 50f;
    public bool autoShakeCam = true;
    public bool shakeOnIdle = false;
    public EffectShakeConstant effectShake;

    private float m_scale = 1f;

    public Beam()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_BEAM_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 61, 70, 71);
        effectShake = EffectShakeConstant.addToActorConstant(this, 3, 3);
        effectShake.enabled = false;
        setRandomPos();
        refresh();
    }

    /// <summary>
    /// The thickness of the drawn beam follows scale at once; the hit band is radius * scale.
    /// </summary>
    public float scale
    {
        get { return m_scale; }
        set
        {
            m_scale = value;
            renderComponent.animView.scaleY = value;
        }
    }

    public ModelFlashAnimation modelAnim
    {
        get { return renderComponent.animView.modelAnim; }
        set { renderComponent.setAnim(value); }
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 0), 100);
        py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 1), 100);
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        angle = m.getNumber(ModelParamEnum.ROTATION_OFFSET);
        applyBeamParams(m);
        refresh();
    }

    /// <summary>
    /// The parameters every beam kind shares: size (100 is scale 1), camera shake and visual.
    /// </summary>
    protected void applyBeamParams(MetaSpawnParamGroup m)
    {
        if (m.hasParam(ModelParamEnum.SIZE))
        {
            scale = m.getNumber(ModelParamEnum.SIZE) / 100f;
        }
        if (m.hasParam(ModelParamEnum.AUTO_SHAKE_CAM))
        {
            autoShakeCam = m.getBool(ModelParamEnum.AUTO_SHAKE_CAM);
        }
        if (m.hasParam(ModelParamEnum.SHAKE_ON_IDLE))
        {
            shakeOnIdle = m.getBool(ModelParamEnum.SHAKE_ON_IDLE);
        }
        if (m.hasParamStr("visual"))
        {
            ModelFlashAnimation anim = m.getFlashAnimStr("visual");
            if (!anim.isNull)
            {
                modelAnim = anim;
            }
        }
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        if (autoShakeCam)
        {
            // The camera is kicked across the beam, away from its axis.
            CameraFlash.mainCamera.kickbackIfNoOtherKickback(angle + 90, 20 * scale);
        }
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        bool isHurting = timeline.isWarningTimeComplete() && !timeline.isIdleTimeComplete();
        effectShake.enabled = shakeOnIdle && isHurting;
        if (isHurting)
        {
            HandleCollision();
        }
    }

    /// <summary>
    /// Hits every hero inside the band; called each update between the strike and the outro.
    /// </summary>
    protected virtual void HandleCollision()
    {
        CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, LENGTH / 50f, radius * 2f * scale / 50f, angle);
    }

    public override void refresh()
    {
        renderComponent.animView.rotation = angle;
        base.refresh();
    }

    public override void drawDangerZone(DangerZone dangerZone)
    {
        base.drawDangerZone(dangerZone);
        if (!timeline.isInWarningTime())
        {
            return;
        }
        Point p1 = new Point(px - MyMath.myCos(angle) * LENGTH * 0.5f - CameraFlash.mainCamera.boundsFOV.left, py - MyMath.mySin(angle) * LENGTH * 0.5f - CameraFlash.mainCamera.boundsFOV.top);
        Point p2 = new Point(px + MyMath.myCos(angle) * LENGTH * 0.5f - CameraFlash.mainCamera.boundsFOV.left, py + MyMath.mySin(angle) * LENGTH * 0.5f - CameraFlash.mainCamera.boundsFOV.top);
        dangerZone.drawLine(p1, p2, radius * 2f * scale);
    }

    public static Beam createBeam()
    {
        return new Beam();
    }
}
