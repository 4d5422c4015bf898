/*
 * Spawns a blue meteor in the foreground over the water each time its timer completes, resetting
 * the timer after every spawn.
 */
using UnityEngine;

public class LogicMapVolcanoExitMeteorRain : ActorComponent
{
	private FxWaterMap fxWater;

	private float rot;

	private int num;

	private float angle = 45f;

	private SimpleTimerTimeBased timer = new SimpleTimerTimeBased();

	public LogicMapVolcanoExitMeteorRain(FxWaterMap pFxWater)
	{
		this.fxWater = pFxWater;
		this.timer.waitInMs = 0f;
		this.timer.waitMaxInMs = 2000f;
	}

	public override void update()
	{
		base.update();
		this.timer.update();
		this.checkToCreateMeteor();
		// Set after the spawn check, so only a meteor made on the first update uses the initial
		// 45.
		this.angle = 55f;
	}

	private void checkToCreateMeteor()
	{
		if (!this.timer.isCompleted())
		{
			return;
		}
		this.timer.reset();
		this.createMeteor();
	}

	public FxVolcanoBlueMeteor createMeteor()
	{
		return FxVolcanoBlueMeteor.createInForeground(this.fxWater, this.angle);
	}
}
