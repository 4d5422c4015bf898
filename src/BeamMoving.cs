// The game's moving beam: a beam that, once struck, slides across its own axis and may thin out.
/// <summary>
/// After the strike the beam moves speed units a frame across its axis (the other way with
/// reverseSpeed), while its size eases toward size - reduceSize at reduceSpeedEase thousandths a
/// frame.
/// </summary>
public class BeamMoving : Beam
{
    public float speed = 0f;
    public bool reverseSpeed = false;
    public float reduceSize = 0f;
    public float reduceSpeedEase = 100f;
    private float m_size = 100f;

    public BeamMoving() : base()
    {
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        m_size = m.getNumber(ModelParamEnum.SIZE);
        speed = m.getNumber(ModelParamEnum.SPEED);
        reverseSpeed = m.getBool(ModelParamEnum.REVERSE_SPEED);
        reduceSize = m.getNumber(ModelParamEnum.REDUCE_SIZE);
        reduceSpeedEase = m.getNumber(ModelParamEnum.REDUCE_SPEED_EASE);
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        if (!timeline.isWarningTimeComplete())
        {
            return;
        }
        float dir = reverseSpeed ? -1f : 1f;
        px += MyMath.myCos(angle + 90) * speed * dir * GameSpeed.getSpeed();
        py += MyMath.mySin(angle + 90) * speed * dir * GameSpeed.getSpeed();
        float targetScale = (m_size - reduceSize) / 100f;
        if (targetScale < 0)
        {
            targetScale = 0;
        }
        scale += (targetScale - scale) * reduceSpeedEase * 0.001f * GameSpeed.getSpeed();
        refresh();
    }

    public static BeamMoving create()
    {
        return new BeamMoving();
    }
}
