// The game's swinging laser: a thin laser through its point that, once struck, swings to and fro within a limit around its starting angle.
/// <summary>
/// size is the laser's thickness in tenths of a beam (4 by default); it swings rotateSpeed degrees
/// a frame and turns back when it is limit degrees from its starting angle.
/// </summary>
public class LazerRotate : Beam
{
    public float rotateSpeed = 3f;
    public float limit = 20f;
    public float angleStart = 0f;

    public LazerRotate() : base()
    {
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        angleStart = angle;
        rotateSpeed = m.getNumber(ModelParamEnum.ROTATE_SPEED);
        limit = m.getNumber(ModelParamEnum.LIMIT);
        scale = m.getNumber(ModelParamEnum.SIZE) / 10f;
    }

    public override void update()
    {
        if (!destroyed && timeline.isWarningTimeComplete())
        {
            angle += rotateSpeed * GameSpeed.getSpeed();
            if ((angle - angleStart >= limit && rotateSpeed > 0) || (angle - angleStart <= -limit && rotateSpeed < 0))
            {
                rotateSpeed *= -1;
            }
            refresh();
        }
        base.update();
    }

    public static LazerRotate create()
    {
        return new LazerRotate();
    }
}
