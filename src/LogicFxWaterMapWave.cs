/// <summary>
/// Pushes a travelling bump through the water slices of an FxWaterMap. Each update shifts the wave
/// centre by speed, starting from the camera's starting x. It lowers every slice within waveWidth
/// of that centre by a sine-shaped amount scaled by the timer's completion fraction, then
/// multiplies waveHeight by waveEase. The component removes itself once the centre is more than 100
/// units outside the camera's view.
/// </summary>
public class LogicFxWaterMapWave : ActorComponent {

	public float xMiddleWave = 0f;

	public float speed = 10f;
	public float waveWidth = 150f;
	public float waveHeight = 3f;
	public float waveEase = 1f;

	public float offHeight = 3f;

	public SimpleTimer timer;

	private FxWaterMap fxWater;

	public LogicFxWaterMapWave(FxWaterMap fx) {
		fxWater = fx;
		xMiddleWave = CameraFlash.mainCamera.startingPos.x;
	}

	override public void destroy() {
		if (destroyed) return;
		base.destroy();
		if (timer != null) timer.destroyAndRemoveFromActor();
	}

	override public void start() {
		base.start();
		timer = (SimpleTimer) actor.addComponent(new SimpleTimer());
		timer.waitMax = 1f;
		timer.reset();
	}

	override public void update() {
		base.update();
		move();
		adjustFxWater();

		waveHeight *= waveEase;

		checkIfNeedToDestroy();
	}

	void adjustFxWater() {
		for (int i = 0; i < fxWater.waterSlices.length; i++) {
			FxWaterSlice fxWaterSlice = fxWater.waterSlices[i];
			fxWaterSlice.posOnWaveMapVy -= getWaterSliceToAdjust(fxWaterSlice) * timer.getPrctCompleted();
		}
	}

	float getWaterSliceToAdjust(FxWaterSlice fxWaterSlice) {
		float x = fxWaterSlice.px - xMiddleWave;
		if (MathFlash.abs(x) > waveWidth) return 0;
		// A slice at the centre gives prct 0 and degree 90, the peak of the bump; at plus or minus
		// waveWidth, degree is 0 or 180, the bump's ends.
		float prct = x / waveWidth;
		float degree = prct * 90 + 90;
		return MyMath.mySin(degree) * waveHeight * 2;
	}

	void move() {
		xMiddleWave += speed;
	}

	void checkIfNeedToDestroy() {
		if (!shouldDestroy()) return;
		destroyAndRemoveFromActor();
	}

	bool shouldDestroy() {
		if (xMiddleWave + 100 < CameraFlash.mainCamera.boundsFOV.left) return true;
		if (xMiddleWave - 100 > CameraFlash.mainCamera.boundsFOV.right) return true;
		return false;
	}
}
