// The game's round spike ball: a spinning ball that flies in a direction and hurts on touch; also the shared projectile that bosses, flame throwers and particle showers throw.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// size is the ball's diameter: 100 draws the art at scale 1 and gives a hit circle of radius 50.
/// With autoUpdateFromWidth the hit circle follows the drawn scale instead, for callers that scale
/// the view themselves.
/// </summary>
public class RoundSpikes : Enemy
{
    public const float BASE_SIZE = 100f;

    public bool hasFxOnStart = true;
    public bool autoUpdateFromWidth = false;
    public float autoUpdateColliderMultiplier = 1f;
    public float speed = 5f;
    public float direction = 0f;
    private float m_size = 50f;

    public RoundSpikes() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_ANIM);
        physicComponent = PhysicComponent.addToActor(this);
        LogicRotate rotate = LogicRotate.addToActor(this);
        rotate.rotateSpeed = 5;
        size = 50f;
        setRandomPos();
        refresh();
    }

    public float size
    {
        get { return m_size; }
        set
        {
            m_size = value;
            renderComponent.animView.setScale(value / BASE_SIZE);
            circleColComponent.circleCol.radius = value * 0.5f;
        }
    }

    public ModelFlashAnimation modelFlashAnim
    {
        get { return renderComponent.animView.modelAnim; }
        set { renderComponent.setAnim(value); }
    }

    public void setScale(float scale)
    {
        renderComponent.animView.setScale(scale);
        circleColComponent.circleCol.radius = scale * BASE_SIZE * 0.5f * autoUpdateColliderMultiplier;
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.boundsFOV.right;
        py = CameraFlash.mainCamera.getRandomYInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        direction = m.getNumber(ModelParamEnum.DIRECTION);
        speed = m.getNumber(ModelParamEnum.SPEED);
        size = m.getNumber(ModelParamEnum.SIZE);
        hasFxOnStart = m.getBool(ModelParamEnum.SHOW_APPEAR_FX);
        if (m.hasParamStr("visual"))
        {
            ModelFlashAnimation anim = m.getFlashAnimStr("visual");
            if (!anim.isNull)
            {
                modelFlashAnim = anim;
            }
        }
        // Direction is in degrees: 0 goes right, 180 left.
        physicComponent.vx = MyMath.myCos(direction) * speed;
        physicComponent.vy = MyMath.mySin(direction) * speed;
        refresh();
    }

    public override void start()
    {
        base.start();
        if (hasFxOnStart)
        {
            createAppearFx();
        }
    }

    /// <summary>
    /// A burst at the ball, sized like it; callers may restyle the returned effect.
    /// </summary>
    public GameEffect createAppearFx()
    {
        GameEffect fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_APPEAR_ROUND_SPIKES_1, px, py);
        fx.renderComponent.animView.setScale(m_size / BASE_SIZE);
        return fx;
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        if (autoUpdateFromWidth)
        {
            circleColComponent.circleCol.radius = renderComponent.animView.scaleX * BASE_SIZE * 0.5f * autoUpdateColliderMultiplier;
        }
    }

    public static RoundSpikes create()
    {
        return new RoundSpikes();
    }
}
