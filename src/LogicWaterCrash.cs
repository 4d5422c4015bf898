/*
 * Makes a water map surge. On start it saves the water's revolution width and height and both
 * rotation speeds. It then jumps them to 40, 30, 50 and 30 and records how far each moved from its
 * saved value. Each update removes that difference scaled by the squared timer progress. When the
 * 800 timer completes, the saved values are restored and the component removes itself.
 */
using UnityEngine;

internal class LogicWaterCrash : ActorComponent
{
	private FxWaterMap fxWater;

	private int revolutionHeight;

	private int revolutionWidth;

	private float waterRotateSpeedRotY;

	private float waveRotateSpeedRotY;

	private SimpleTimerTimeBased simpleTimer;

	private float modWaterRotateSpeedRotY;

	private float modWaveRotateSpeedRotY;

	private int modRevolutionHeight;

	private int modRevolutionWidth;

	private Vector4 startV = default(Vector4);

	private float waveRotateyDistance;

	public LogicWaterCrash()
	{
		this.simpleTimer = new SimpleTimerTimeBased();
		this.simpleTimer.waitMaxInMs = 800f;
		// The timer is set to 800 and reset in the constructor. It advances in update.
		this.simpleTimer.reset();
	}

	public override void start()
	{
		base.start();
		this.fxWater = (this.actor as FxWaterMap);
		// On an actor that is not an FxWaterMap the component removes itself before changing
		// anything.
		if (this.fxWater == null)
		{
			base.destroyAndRemoveFromActor();
			return;
		}
		this.revolutionWidth = this.fxWater.revolutionWidth;
		this.revolutionHeight = this.fxWater.revolutionHeight;
		this.waveRotateSpeedRotY = this.fxWater.waveRotate.speedRotY;
		this.waterRotateSpeedRotY = this.fxWater.waterRotate.speedRotY;
		this.startV.x = 40f;
		this.startV.y = 30f;
		this.startV.z = 50f;
		this.startV.w = 30f;
		this.fxWater.revolutionWidth = (int)this.startV.x;
		this.fxWater.revolutionHeight = (int)this.startV.y;
		this.fxWater.waveRotate.speedRotY = this.startV.z;
		this.fxWater.waterRotate.speedRotY = this.startV.w;
		// Each mod value is start minus original, so subtracting it times a progress of 1 lands
		// exactly on the original.
		this.modRevolutionWidth = this.fxWater.revolutionWidth - this.revolutionWidth;
		this.modRevolutionHeight = this.fxWater.revolutionHeight - this.revolutionHeight;
		this.modWaveRotateSpeedRotY = this.fxWater.waveRotate.speedRotY - this.waveRotateSpeedRotY;
		this.modWaterRotateSpeedRotY = this.fxWater.waterRotate.speedRotY - this.waterRotateSpeedRotY;
	}

	public override void destroy()
	{
		base.destroy();
	}

	public override void update()
	{
		base.update();
		this.simpleTimer.update();
		if (this.simpleTimer.isCompleted())
		{
			// The last eased frame may stop just short of the originals, so they are written
			// exactly before the component is removed.
			this.fxWater.revolutionWidth = this.revolutionWidth;
			this.fxWater.revolutionHeight = this.revolutionHeight;
			this.fxWater.waveRotate.speedRotY = this.waveRotateSpeedRotY;
			this.fxWater.waterRotate.speedRotY = this.waterRotateSpeedRotY;
			base.destroyAndRemoveFromActor();
			return;
		}
		float progress = this.simpleTimer.getPrctCompleted();
		// Squaring eases in, so the water stays near the surge values early on. Example: an
		// original width of 20 gives a mod of 20. At half time the progress is 0.25, and the width
		// is 40 - 5 = 35.
		progress *= progress;
		// The cast to int truncates the eased width and height.
		this.fxWater.revolutionWidth = (int)(this.startV.x - (float)this.modRevolutionWidth * progress);
		this.fxWater.revolutionHeight = (int)(this.startV.y - (float)this.modRevolutionHeight * progress);
		this.fxWater.waveRotate.speedRotY = this.startV.z - this.modWaveRotateSpeedRotY * progress;
		this.fxWater.waterRotate.speedRotY = this.startV.w - this.modWaterRotateSpeedRotY * progress;
	}
}
