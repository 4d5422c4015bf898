/// <summary>
/// Spawns meteors over the water map.
/// </summary>
public class LogicMapParadiseMeteorRain : ActorComponent
{
	private FxWaterMap fxWater;

	private float rot;

	private int countdown;

	private float angle = 45f;

	private SimpleTimerTimeBased timer = new SimpleTimerTimeBased();

	public LogicMapParadiseMeteorRain(FxWaterMap pFxWater)
	{
		this.fxWater = pFxWater;
		this.timer.waitInMs = 0f;
		// The interval is two beats, but update never calls checkToCreateMeteor.
		this.timer.waitMaxInMs = (float)(LogicMapParadise_MusicBoss.ONE_BEAT_IN_MS * 2);
	}

	public override void update()
	{
		base.update();
	}

	private void checkToCreateMeteor()
	{
		if (!this.timer.isCompleted())
		{
			return;
		}
		this.timer.reset();
		this.createRainDrop();
	}

	public void createRainDropEvery2Shot()
	{
		if (!this.enabled)
		{
			return;
		}
		if (this.destroyed)
		{
			return;
		}
		// Counts down so only every second call spawns a meteor; the first call spawns because countdown
		// starts at 0.
		this.countdown--;
		if (this.countdown > 0)
		{
			return;
		}
		this.countdown = 2;
		this.createRainDrop();
	}

	public void createRainDrop()
	{
		FxParadiseMeteor.createInForeground(this.fxWater, this.angle);
	}
}
