/// <summary>
/// Fires fireworks forever in a cycle of 10, 10, 25 and 75 seconds apart.
/// </summary>
public class LogicMapParadise_Firework : ActorComponent
{
	private LogicMapParadise logicMapParadise;

	private SimpleTimer nextFirework;

	private int fireworkCount;

	public float scaleStart = 1f;

	public DisplayObjectContainer container = CameraFlashContainers.instance.mapBackVisual;

	public LogicMapParadise_Firework(LogicMapParadise pLogicMapParadise)
	{
		this.logicMapParadise = pLogicMapParadise;
		this.nextFirework = new SimpleTimer();
		// The first firework comes after 10; the later waits are set in checkForFirework.
		this.nextFirework.waitMax = 10f;
	}

	public override void update()
	{
		base.update();
		this.nextFirework.update();
		this.checkForFirework();
	}

	private void checkForFirework()
	{
		if (!this.nextFirework.isCompleted())
		{
			return;
		}
		this.createFirework();
		this.nextFirework.reset();
		this.fireworkCount++;
		if (this.fireworkCount == 1)
		{
			this.nextFirework.waitMax = 10f;
		}
		if (this.fireworkCount == 2)
		{
			this.nextFirework.waitMax = 25f;
		}
		if (this.fireworkCount == 3)
		{
			this.nextFirework.waitMax = 75f;
			// After the third firework fireworkCount goes back to 0, so the waits repeat as 10, 25, 75.
			this.fireworkCount = 0;
		}
	}

	public FxParadiseFirework createFirework()
	{
		// Uses fireworkCount as it stands after the update: 1, 2, 0, which maps to false, true, true.
		return new FxParadiseFirework(this.fireworkCount % 2 == 0, this.scaleStart, this.container);
	}
}
