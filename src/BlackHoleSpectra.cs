// The game's growing black hole: a black hole that swells from its size to its largest size while it is live.
/// <summary>
/// Between the strike and the outro the diameter goes from sizeStart to sizeMax in step with the
/// time gone.
/// </summary>
public class BlackHoleSpectra : BlackHole
{
    public float sizeStart = 180f;
    public float sizeMax = 280f;

    public BlackHoleSpectra() : base()
    {
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        sizeStart = size;
        sizeMax = m.getNumber(ModelParamEnum.SIZE_MAX);
    }

    public override void update()
    {
        if (!destroyed && timeline.isWarningTimeComplete() && metaSpawn.getTimeline().hasOutroTime())
        {
            float prct = 1f - timeline.getTimeLeftOutroPrct();
            size = sizeStart + (sizeMax - sizeStart) * prct;
            refresh();
        }
        base.update();
    }

    public static BlackHoleSpectra create()
    {
        return new BlackHoleSpectra();
    }
}
